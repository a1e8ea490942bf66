/*
 * Renders the main window's 3D view, or a single 2D outline, into PNG images for printing. The
 * three 3D methods all follow the same sequence on the shared main view model. They back up the
 * current load values, write in the print loads from printingEinwirkung and raise the print flags.
 * They then force a redraw, optionally fit the camera, render the viewport at 3000 by 1875 pixels
 * and encode it as PNG. Afterwards they restore values, flags and camera and redraw again.
 * getPictureFlaechen instead draws the last geometry of a list on its own Canvas and writes the
 * PNG to a file in the temp folder.
 */
using AnchorDesign.Backend;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Returns the PNG bytes of the 3D viewport showing the static print loads; the view model
        /// is shared with the live window, so every property changed here is put back before
        /// returning.
        /// </summary>
        public static byte[] getPicture(double width, double height)
        {
            // The six design values and the checkbox state are saved first, because the print
            // loads overwrite the same view model properties the user is editing.
            double nzd = MainWindow.mainViewModel.NzdText;
            double vxd = MainWindow.mainViewModel.VxdText;
            double vyd = MainWindow.mainViewModel.VydText;
            double mzd = MainWindow.mainViewModel.MzdText;
            double mxd = MainWindow.mainViewModel.MxdText;
            double myd = MainWindow.mainViewModel.MydText;
            bool biegungChecked = MainWindow.mainViewModel.AnsLastenChecked;

            // DruckvorgangAktiv stays true from here until the restore below, so anything reading
            // it sees the print state during both redraws and the render.
            MainWindow.mainViewModel.DruckvorgangAktiv = true;
            MainWindow.mainViewModel.DrucktDynamic = false;

            // Writing 99999 first means the assignment of the real value is always a change of
            // value, even when the print Nzd equals the value already shown.
            double tempNzd = printingEinwirkung.Nzd;
            MainWindow.mainViewModel.NzdText = 99999;
            MainWindow.mainViewModel.NzdText = tempNzd;

            MainWindow.mainViewModel.VxdText = printingEinwirkung.Vxd;
            MainWindow.mainViewModel.VydText = printingEinwirkung.Vyd;
            MainWindow.mainViewModel.MzdText = printingEinwirkung.Mzd;
            MainWindow.mainViewModel.MxdText = printingEinwirkung.Mxd;
            MainWindow.mainViewModel.MydText = printingEinwirkung.Myd;
            // When the selected anchor load option has Id 2, the AnsLasten checkbox is switched
            // off for the picture; its saved state is written back after rendering.
            if (printingEinwirkung.SelectedEinwirkungAnker.Id == 2)
            {
                MainWindow.mainViewModel.AnsLastenChecked = false;
            }
            // Both flags are flipped rather than set, so each flip is a change of value; the
            // second pair of flips at the end returns them to their starting values.
            MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
            MainWindow.mainViewModel.MassketteZeichnen = !MainWindow.mainViewModel.MassketteZeichnen;
            // The layout passes run before rendering so the viewport already reflects the new load
            // values when it is captured.
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.UpdateLayout();
            System.Windows.Application.Current.MainWindow.UpdateLayout();

            // Kamera setzen

            Point3D tempPosition = new Point3D();
            // These temporaries only receive real values when OptimierteGrafikChecked is true, and
            // they are only read back under the same condition.
            Vector3D tempLookDirection = new Vector3D();
            Vector3D tempUpDirection = new Vector3D();
            double tempFieldOfView = 0.0;
            double tempCameraRotationX = 0.0;
            double tempCameraRotationY = 0.0;

            // The current perspective camera and the view model's rotation angles are saved before
            // resetToFitKamera moves the camera, so resetToLastKamera can later return the user's
            // view.
            if (MainWindow.mainViewModel.OptimierteGrafikChecked == true)
            {
                tempPosition = MainWindow.mainViewModel.GetMainWindow().myPCamera.Position;
                tempLookDirection = MainWindow.mainViewModel.GetMainWindow().myPCamera.LookDirection;
                tempUpDirection = MainWindow.mainViewModel.GetMainWindow().myPCamera.UpDirection;
                tempFieldOfView = MainWindow.mainViewModel.GetMainWindow().myPCamera.FieldOfView;

                tempCameraRotationX = MainWindow.mainViewModel.CameraRotationX;
                tempCameraRotationY = MainWindow.mainViewModel.CameraRotationY;
                Zeichnung.resetToFitKamera();
            }

            // ende Kamera setzen

            Size size = MainWindow.mainViewModel.GetMainWindow().myViewport3D.RenderSize;
            // 3000 by 1875 pixels at 400 by 320 DPI cover 3000*96/400 = 720 by 1875*96/320 = 562.5
            // device-independent units, each unit becoming about 4.17 by 3.33 pixels.
            var renderBitmap = new RenderTargetBitmap(3000, 1875, 400d, 320d, PixelFormats.Pbgra32);
            // The viewport is measured and arranged at its own current RenderSize, so the render
            // uses that layout box.
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.Measure(size);
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.Arrange(new Rect(size));
            renderBitmap.Render(MainWindow.mainViewModel.GetMainWindow().myViewport3D);

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(renderBitmap));

            // The 1024-byte array is replaced by the stream contents below, so its size does not
            // limit the image.
            byte[] bitmapBytes = new Byte[1024];
            // um Bitmap zu versenden
            using (System.IO.MemoryStream localBitmap = new System.IO.MemoryStream())
            {
                // encoder.Save writes the whole PNG into the memory stream, and ToArray copies the
                // stream contents out before the stream is disposed.
                encoder.Save(localBitmap);
                bitmapBytes = localBitmap.ToArray();

            }
            // The PNG bytes already hold the image, so clearing the bitmap's pixels afterwards
            // does not affect the returned result.
            renderBitmap.Clear();
            renderBitmap = null;


            // Restoring the user's values happens before the final redraw, so the window is
            // redrawn with the user's loads rather than the print loads.
            MainWindow.mainViewModel.NzdText = nzd;
            MainWindow.mainViewModel.VxdText = vxd;
            MainWindow.mainViewModel.VydText = vyd;
            MainWindow.mainViewModel.MzdText = mzd;

            MainWindow.mainViewModel.MxdText = mxd;
            MainWindow.mainViewModel.MydText = myd;

            MainWindow.mainViewModel.DruckvorgangAktiv = false;
            // DrucktDynamic is not touched here because it was set to false at the start.
            MainWindow.mainViewModel.AnsLastenChecked = biegungChecked;
            // Kamera zurücksetzen
            if (MainWindow.mainViewModel.OptimierteGrafikChecked == true)
            {
                // The rotation angles are written back before resetToLastKamera so the saved
                // camera position, direction and field of view are applied together with them.
                MainWindow.mainViewModel.CameraRotationX = tempCameraRotationX;
                MainWindow.mainViewModel.CameraRotationY = tempCameraRotationY;
                Zeichnung.resetToLastKamera(tempPosition, tempLookDirection, tempUpDirection, tempFieldOfView);
            }
            // ende Kamera zurücksetzen

            MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
            // This second flip of both flags, followed by the layout passes, redraws the live
            // window in its restored state.
            MainWindow.mainViewModel.MassketteZeichnen = !MainWindow.mainViewModel.MassketteZeichnen;
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.UpdateLayout();
            System.Windows.Application.Current.MainWindow.UpdateLayout();

            // The caller receives a complete PNG byte stream.
            return bitmapBytes;
        }

        /// <summary>
        /// Same sequence as getPicture, but for the dynamic case. DrucktDynamic is true during the
        /// render, and the twelve Min/Max load properties are swapped in instead of the six single
        /// values.
        /// </summary>
        public static byte[] getPictureDynamic(double width, double height)
        {
            // backup
            double nzdMin = MainWindow.mainViewModel.NzdMinText;
            // All Min and Max values are saved here and written back after rendering in the same
            // grouping.
            double vxdMin = MainWindow.mainViewModel.VxdMinText;
            double vydMin = MainWindow.mainViewModel.VydMinText;
            double mzdMin = MainWindow.mainViewModel.MzdMinText;
            double mxdMin = MainWindow.mainViewModel.MxdMinText;
            double mydMin = MainWindow.mainViewModel.MydMinText;

            double nzdMax = MainWindow.mainViewModel.NzdMaxText;
            double vxdMax = MainWindow.mainViewModel.VxdMaxText;
            double vydMax = MainWindow.mainViewModel.VydMaxText;
            double mzdMax = MainWindow.mainViewModel.MzdMaxText;
            double mxdMax = MainWindow.mainViewModel.MxdMaxText;
            double mydMax = MainWindow.mainViewModel.MydMaxText;

            bool biegungChecked = MainWindow.mainViewModel.AnsLastenChecked;
            // ende backup

            MainWindow.mainViewModel.DruckvorgangAktiv = true;
            // DrucktDynamic is reset to false at the end together with DruckvorgangAktiv.
            MainWindow.mainViewModel.DrucktDynamic = true;

            // Here Nzd is not taken from the print loads. The current value is written back after
            // 99999, so NzdText only passes through a change and ends unchanged.
            double tempNzd = MainWindow.mainViewModel.NzdText;
            MainWindow.mainViewModel.NzdText = 99999;
            MainWindow.mainViewModel.NzdText = tempNzd;

            // NzdMin gets the same 99999-then-real-value step, so the assignment is always a
            // change of value even if the print value equals the current one.
            double tempNzdMin = printingEinwirkung.NzdMin;
            MainWindow.mainViewModel.NzdMinText = 99999;
            MainWindow.mainViewModel.NzdMinText = tempNzdMin;
            MainWindow.mainViewModel.VxdMinText = printingEinwirkung.VxdMin;
            MainWindow.mainViewModel.VydMinText = printingEinwirkung.VydMin;
            MainWindow.mainViewModel.MzdMinText = printingEinwirkung.MzdMin;
            MainWindow.mainViewModel.MxdMinText = printingEinwirkung.MxdMin;
            MainWindow.mainViewModel.MydMinText = printingEinwirkung.MydMin;
            // The Max values are assigned directly, without the intermediate 99999 step.
            MainWindow.mainViewModel.NzdMaxText = printingEinwirkung.NzdMax;
            MainWindow.mainViewModel.VxdMaxText = printingEinwirkung.VxdMax;
            MainWindow.mainViewModel.VydMaxText = printingEinwirkung.VydMax;
            MainWindow.mainViewModel.MzdMaxText = printingEinwirkung.MzdMax;
            MainWindow.mainViewModel.MxdMaxText = printingEinwirkung.MxdMax;
            MainWindow.mainViewModel.MydMaxText = printingEinwirkung.MydMax;
            // As in the static case, the AnsLasten checkbox is off for the picture when the
            // selected anchor load option has Id 2.
            if (printingEinwirkung.SelectedEinwirkungAnker.Id == 2)
            {
                MainWindow.mainViewModel.AnsLastenChecked = false;
            }
            // The first flip of the two redraw flags; the flip near the end returns both to their
            // starting values.
            MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
            MainWindow.mainViewModel.MassketteZeichnen = !MainWindow.mainViewModel.MassketteZeichnen;
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.UpdateLayout();
            System.Windows.Application.Current.MainWindow.UpdateLayout();

            // Kamera setzen

            Point3D tempPosition = new Point3D();
            Vector3D tempLookDirection = new Vector3D();
            Vector3D tempUpDirection = new Vector3D();
            double tempFieldOfView = 0.0;
            double tempCameraRotationX = 0.0;
            double tempCameraRotationY = 0.0;

            // The camera save and fit step matches getPicture and is undone below under the same
            // condition.
            if (MainWindow.mainViewModel.OptimierteGrafikChecked == true)
            {
                tempPosition = MainWindow.mainViewModel.GetMainWindow().myPCamera.Position;
                tempLookDirection = MainWindow.mainViewModel.GetMainWindow().myPCamera.LookDirection;
                tempUpDirection = MainWindow.mainViewModel.GetMainWindow().myPCamera.UpDirection;
                tempFieldOfView = MainWindow.mainViewModel.GetMainWindow().myPCamera.FieldOfView;

                tempCameraRotationX = MainWindow.mainViewModel.CameraRotationX;
                tempCameraRotationY = MainWindow.mainViewModel.CameraRotationY;
                Zeichnung.resetToFitKamera();
            }

            // ende Kamera setzen

            Size size = MainWindow.mainViewModel.GetMainWindow().myViewport3D.RenderSize;
            // Same pixel size and DPI as the static picture, so both images cover 720 by 562.5
            // units of the viewport.
            RenderTargetBitmap bitmap = new RenderTargetBitmap(3000, 1875, 400d, 320d, System.Windows.Media.PixelFormats.Pbgra32);
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.Measure(size);
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.Arrange(new Rect(size));
            // The render uses the layout just set by Measure and Arrange at the viewport's current
            // RenderSize.
            bitmap.Render(MainWindow.mainViewModel.GetMainWindow().myViewport3D);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));

            byte[] bitmapBytes = new Byte[1024];
            // um Bitmap zu versenden
            using (System.IO.MemoryStream localBitmap = new System.IO.MemoryStream())
            {
                encoder.Save(localBitmap);
                bitmapBytes = localBitmap.ToArray();

            }
            // The PNG is already copied into bitmapBytes, so clearing the pixels here does not
            // affect the return value.
            bitmap.Clear();
            bitmap = null;


            // Restoring the user's Min/Max values before the final redraw makes the live view show
            // them again, not the print loads.
            MainWindow.mainViewModel.NzdMinText = nzdMin;
            MainWindow.mainViewModel.VxdMinText = vxdMin;
            MainWindow.mainViewModel.VydMinText = vydMin;
            MainWindow.mainViewModel.MzdMinText = mzdMin;
            
            MainWindow.mainViewModel.MxdMinText = mxdMin;
            MainWindow.mainViewModel.MydMinText = mydMin;

            MainWindow.mainViewModel.NzdMaxText = nzdMax;
            MainWindow.mainViewModel.VxdMaxText = vxdMax;
            MainWindow.mainViewModel.VydMaxText = vydMax;
            MainWindow.mainViewModel.MzdMaxText = mzdMax;
            MainWindow.mainViewModel.MxdMaxText = mxdMax;
            MainWindow.mainViewModel.MydMaxText = mydMax;

            // Both print flags go back to false before the camera and the final redraw are
            // restored.
            MainWindow.mainViewModel.DruckvorgangAktiv = false;
            MainWindow.mainViewModel.DrucktDynamic = false;
            MainWindow.mainViewModel.AnsLastenChecked = biegungChecked;
            // Kamera zurücksetzen
            if (MainWindow.mainViewModel.OptimierteGrafikChecked == true)
            {
                // The angles are restored first, then the saved camera is applied through
                // resetToLastKamera.
                MainWindow.mainViewModel.CameraRotationX = tempCameraRotationX;
                MainWindow.mainViewModel.CameraRotationY = tempCameraRotationY;
                Zeichnung.resetToLastKamera(tempPosition, tempLookDirection, tempUpDirection, tempFieldOfView);
            }
            // ende Kamera zurücksetzen

            MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
            // The second flip returns both redraw flags to their values from before the call.
            MainWindow.mainViewModel.MassketteZeichnen = !MainWindow.mainViewModel.MassketteZeichnen;
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.UpdateLayout();
            System.Windows.Application.Current.MainWindow.UpdateLayout();

            // Returns the PNG bytes of the dynamic picture.
            return bitmapBytes;
        }

        /// <summary>
        /// Overview picture, using the single load values like getPicture. DrucktUebersicht is true
        /// during the render, and DrucktDynamic is chosen from the selected load type. The viewport
        /// is laid out at a fixed 800 by 600 instead of its current size.
        /// </summary>
        public static byte[] getPictureUebersicht(double width, double height)
        {
            // backup
            double nzd = MainWindow.mainViewModel.NzdText;
            // Only the single values and the checkbox are backed up, because only these are
            // overwritten here.
            double vxd = MainWindow.mainViewModel.VxdText;
            double vyd = MainWindow.mainViewModel.VydText;
            double mzd = MainWindow.mainViewModel.MzdText;
            double mxd = MainWindow.mainViewModel.MxdText;
            double myd = MainWindow.mainViewModel.MydText;
            bool biegungChecked = MainWindow.mainViewModel.AnsLastenChecked;
            // ende backup

            MainWindow.mainViewModel.DruckvorgangAktiv = true;
            // DrucktDynamic is true only when the selected load option has Id 3; with any other Id
            // it is false.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                MainWindow.mainViewModel.DrucktDynamic = true;
            }
            else
            {
                MainWindow.mainViewModel.DrucktDynamic = false;
            }

            // The intermediate 99999 makes the assignment of the print Nzd always a change of
            // value.
            double tempNzd = printingEinwirkung.Nzd;
            MainWindow.mainViewModel.NzdText = 99999;
            MainWindow.mainViewModel.NzdText = tempNzd;
                  
            MainWindow.mainViewModel.VxdText = printingEinwirkung.Vxd;
            MainWindow.mainViewModel.VydText = printingEinwirkung.Vyd;
            MainWindow.mainViewModel.MzdText = printingEinwirkung.Mzd;
            MainWindow.mainViewModel.MxdText = printingEinwirkung.Mxd;
            MainWindow.mainViewModel.MydText = printingEinwirkung.Myd;
            if (printingEinwirkung.SelectedEinwirkungAnker.Id == 2)
            {
                MainWindow.mainViewModel.AnsLastenChecked = false;
            }
            // DrucktUebersicht is raised before the redraw flags flip, so the redraw already sees
            // it; it is reset after rendering.
            MainWindow.mainViewModel.DrucktUebersicht = true;
            MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
            MainWindow.mainViewModel.MassketteZeichnen = !MainWindow.mainViewModel.MassketteZeichnen;
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.UpdateLayout();
            System.Windows.Application.Current.MainWindow.UpdateLayout();

            // Kamera setzen

            Point3D tempPosition = new Point3D();
            Vector3D tempLookDirection = new Vector3D();
            Vector3D tempUpDirection = new Vector3D();
            double tempFieldOfView = 0.0;
            double tempCameraRotationX = 0.0;
            double tempCameraRotationY = 0.0;

            // The camera is saved and fitted only when OptimierteGrafikChecked is true, matching
            // the restore below.
            if (MainWindow.mainViewModel.OptimierteGrafikChecked == true)
            {
                tempPosition = MainWindow.mainViewModel.GetMainWindow().myPCamera.Position;
                tempLookDirection = MainWindow.mainViewModel.GetMainWindow().myPCamera.LookDirection;
                tempUpDirection = MainWindow.mainViewModel.GetMainWindow().myPCamera.UpDirection;
                tempFieldOfView = MainWindow.mainViewModel.GetMainWindow().myPCamera.FieldOfView;

                tempCameraRotationX = MainWindow.mainViewModel.CameraRotationX;
                tempCameraRotationY = MainWindow.mainViewModel.CameraRotationY;
                Zeichnung.resetToFitKamera();
            }

            // ende Kamera setzen

            Size size = new Size(800, 600);
            // The bitmap covers 720 by 562.5 units, so of the 800 by 600 layout only the top-left
            // 720 by 562.5 units appear in the image.
            RenderTargetBitmap bitmap = new RenderTargetBitmap(3000, 1875, 400d, 320d, System.Windows.Media.PixelFormats.Pbgra32);
            // A fixed 800 by 600 layout box makes the overview independent of the window's current
            // size.
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.Measure(size);
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.Arrange(new Rect(size));
            bitmap.Render(MainWindow.mainViewModel.GetMainWindow().myViewport3D);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));

            byte[] bitmapBytes = new Byte[1024];
            // um Bitmap zu versenden
            using (System.IO.MemoryStream localBitmap = new System.IO.MemoryStream())
            {
                encoder.Save(localBitmap);
                bitmapBytes = localBitmap.ToArray();

            }
            bitmap.Clear();
            bitmap = null;


            MainWindow.mainViewModel.NzdText = nzd;
            MainWindow.mainViewModel.VxdText = vxd;
            MainWindow.mainViewModel.VydText = vyd;
            MainWindow.mainViewModel.MzdText = mzd;

            MainWindow.mainViewModel.MxdText = mxd;
            MainWindow.mainViewModel.MydText = myd;

            // DrucktUebersicht is cleared together with the other print flags, before the camera
            // restore and final redraw.
            MainWindow.mainViewModel.DrucktUebersicht = false;

            MainWindow.mainViewModel.DruckvorgangAktiv = false;
            MainWindow.mainViewModel.DrucktDynamic = false;
            MainWindow.mainViewModel.AnsLastenChecked = biegungChecked;
            // Kamera zurücksetzen
            if (MainWindow.mainViewModel.OptimierteGrafikChecked == true)
            {
                // Restored under the same OptimierteGrafikChecked condition used when saving, so
                // the temporaries are only used when they hold real values.
                MainWindow.mainViewModel.CameraRotationX = tempCameraRotationX;
                MainWindow.mainViewModel.CameraRotationY = tempCameraRotationY;
                Zeichnung.resetToLastKamera(tempPosition, tempLookDirection, tempUpDirection, tempFieldOfView);
            }
            // ende Kamera zurücksetzen

            MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
            // The second flip returns both redraw flags to their starting values and redraws the
            // window with the user's loads.
            MainWindow.mainViewModel.MassketteZeichnen = !MainWindow.mainViewModel.MassketteZeichnen;
            MainWindow.mainViewModel.GetMainWindow().myViewport3D.UpdateLayout();
            System.Windows.Application.Current.MainWindow.UpdateLayout();
            return bitmapBytes;
        }

        /// <summary>
        /// Draws only the last geometry of flaechen as a blue outline with white fill on a new
        /// Canvas, and saves it as a PNG file named after nr. An empty list makes Last() throw
        /// InvalidOperationException.
        /// </summary>
        public static byte[] getPictureFlaechen(System.Collections.Generic.List<PathGeometry> flaechen, int nr)
        {
            // The Canvas is created here and never attached to a window, so this render does not
            // touch the main view.
            Canvas canvas = new Canvas();
            double aBoundLineW = 0.5;
            double aZoom = 1;
            // speicherEnum is fixed at 1, so the file branch below runs and the memory-stream
            // branch does not.
            int speicherEnum = 1; // 0 = in Bytes, 1 = als Datei
            
            Path myPath = new Path
            {      
                Stroke = Brushes.Blue,
                Fill = Brushes.White,
                StrokeThickness = aBoundLineW
            };

            if (aZoom > 0)
            {
                // With aZoom at 1 the stroke stays 0.5 * 1 = 0.5 units wide.
                myPath.StrokeThickness = aBoundLineW * aZoom;
            }

            myPath.HorizontalAlignment = HorizontalAlignment.Right;
            myPath.VerticalAlignment = VerticalAlignment.Bottom;
            // Only the last element is drawn; any earlier geometries in the list are ignored.
            myPath.Data = flaechen.Last();


            canvas.Children.Add(myPath);

            // Adding 10 to the bounds leaves room around the outline; bounds of 200 by 150 give a
            // 210 by 160 image.
            double drawingWidth = flaechen.Last().Bounds.Width + 10;
            double drawingHeight = flaechen.Last().Bounds.Height + 10;
            Size size = new Size(drawingWidth, drawingHeight);

            // At 96 DPI one unit is one pixel, and the int cast truncates, so a width of 210.7
            // becomes 210 pixels.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96, PixelFormats.Pbgra32);
            canvas.Measure(size);
            canvas.Arrange(new Rect(size));
            bitmap.Render(canvas);


            byte[] bitmapBytes = new Byte[1024];
            // create out encoder
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            // push the rendered bitmap to it
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            // Any speicherEnum other than 0 saves to disk.
            if (speicherEnum != 0)
            {
                // The file goes into TempDateiPfad with nr in its name, for example Ausbruch3.bmp
                // for nr 3; File.Create overwrites an existing file of that name.
                using (var fileStream = System.IO.File.Create(MainWindow.mainViewModel.TempDateiPfad + @"\Ausbruch"+ nr.ToString() +".bmp"))
                {
                    encoder.Save(fileStream);
                }
            }
            else
            {
                // This branch returns the PNG bytes in memory instead of writing a file.
                using (System.IO.MemoryStream localBitmap = new System.IO.MemoryStream())
                {
                    encoder.Save(localBitmap);
                    bitmapBytes = localBitmap.ToArray();

                }
            }
            // The encoder has already written its output, so clearing the bitmap does not change
            // the file or the bytes.
            bitmap.Clear();
            bitmap = null;
            // In the file branch the returned array is the 1024-byte one allocated above, not the
            // image; the image is only in the file.
            return bitmapBytes;
        }
    }
}
