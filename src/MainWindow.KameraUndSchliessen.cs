/*
 * Drives the 3D view's perspective camera from mouse, wheel and button input, and decides whether
 * the main window may close. Every camera handler reads and writes the one camera at
 * sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera and keeps CameraRotationX,
 * CameraRotationY and CameraRotationZ on the main view model in step with each turn. The
 * mouse-button handlers record pressed flags and the last pointer position. The preview move
 * handler then decides whether vertical rotation is allowed, and Window_MouseMove pans or rotates
 * from the pointer delta. Some turns are appended to the camera's Transform as extra
 * RotateTransform3D children, while others, such as the vertical drag and rotate_up/rotate_down,
 * rotate Position, LookDirection and UpDirection directly with a matrix.
 */
using AnchorDesign;
using SharedLib;
using AnchorDesign.View;
using SharedLib.SharedViews;
using AnchorDesign.Statics;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Shell;


namespace AnchorDesign {
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Controls.Ribbon.RibbonWindow, SharedLib.IMainWindow, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        /// <summary>
        /// Opens the benchmark report as a modal dialog; ShowDialog blocks this handler until the
        /// dialog is closed.
        /// </summary>
        private void OpenDialogueforBenchmarkReport(object sender, System.Windows.RoutedEventArgs e) {
            SharedLib.SharedViews.BenchmarkReportWindow BenchmarkReportDialogueWindow = new BenchmarkReportWindow();
            BenchmarkReportDialogueWindow.ShowDialog();
        }
        
        /// <summary>
        /// Calls Zeichnung.resetteKamera and zeroes CameraRotationZ. The zero matters because
        /// Window_MouseMove pans along Z instead of Y only while CameraRotationZ is over 10.
        /// </summary>
        private void Button_Reset(object sender, System.Windows.RoutedEventArgs e) {
            Zeichnung.resetteKamera();
            sharedMainWindow.mainViewModel.CameraRotationZ = 0;
        }
        
        /// <summary>
        /// Same as Button_Reset but calls resetToFitKamera; CameraRotationX and CameraRotationY
        /// keep their values.
        /// </summary>
        private void Button_ResettoFit(object sender, System.Windows.RoutedEventArgs e) {
            Zeichnung.resetToFitKamera();
            sharedMainWindow.mainViewModel.CameraRotationZ = 0;
        }
        
        /// <summary>
        /// Zooms by moving the camera along its look direction, one step per wheel event. With Ctrl
        /// held it returns at once, so the wheel only changes the UI scale through
        /// MyMainWindow_PreviewMouseWheel. Unlike ScrollViewer_PreviewMouseWheel it never sets
        /// e.Handled, so the event keeps routing.
        /// </summary>
        private void Window_MouseWheel(object sender, MouseWheelEventArgs e) {
            if ((Keyboard.Modifiers.HasFlag(ModifierKeys.Control))) {
                return;
            }
            // Only a Viewbox sender moves the camera; any other sender is ignored.
            if (sender is Viewbox) {
                // The step is 0.4 times the largest of the position's X, Y and Z, so a camera at
                // (100, 2000, 3000) moves 1200 units per notch. The step is also multiplied by the
                // length of LookDirection. If all three coordinates are negative, the step is
                // negative and the travel flips.
                double maxposition = Math.Max(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.X, sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y);
                maxposition = Math.Max(maxposition, sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z);
                maxposition = maxposition * 0.4;
                if (e.Delta > 0) {
                    // No further step in is taken once Y + Z is 100 or less, although a single
                    // step can still end below 100.
                    if ((sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y + sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z) > 100) {
                        sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position += sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection * maxposition;
                    }
                }
                // The zoom-out limit is at least 5000, otherwise 2.5 times the diagonal of
                // DimxText by DimyText. For 3000 by 4000 the diagonal is 5000, which gives 12500.
                double distanceToTarget_max = Math.Max(5000, 2.5 * Math.Sqrt(Math.Pow(sharedMainWindow.mainViewModel.InputViewModel.DimxText, 2) + Math.Pow(sharedMainWindow.mainViewModel.InputViewModel.DimyText, 2)));
                if (e.Delta < 0) {
                    // Zooming out moves against LookDirection and stops once Y + Z reaches that
                    // limit; as when zooming in, the last step can overshoot it.
                    if ((sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y + sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z) < distanceToTarget_max) {
                        sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position += sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection * -maxposition;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same zoom as Window_MouseWheel, but for a ScrollViewer sender. It marks the event
        /// handled so the ScrollViewer does not also scroll its content, and leaves the event
        /// unhandled for any other sender.
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e) {
            // With Ctrl held the handler returns without touching e.Handled, leaving the wheel to
            // the scaling handler.
            if ((Keyboard.Modifiers.HasFlag(ModifierKeys.Control))) {
                return;
            }
            if (sender is ScrollViewer) {
                double maxposition = Math.Max(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.X, sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y);
                maxposition = Math.Max(maxposition, sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z);
                maxposition = maxposition * 0.4;
                if (e.Delta > 0) {
                    if ((sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y + sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z) > 100) {
                        sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position += sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection * maxposition;
                    }
                }
                double distanceToTarget_max = Math.Max(5000, 2.5 * Math.Sqrt(Math.Pow(sharedMainWindow.mainViewModel.InputViewModel.DimxText, 2) + Math.Pow(sharedMainWindow.mainViewModel.InputViewModel.DimyText, 2)));
                if (e.Delta < 0) {
                    if ((sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y + sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Z) < distanceToTarget_max) {
                        sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position += sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection * -maxposition;
                    }
                }
                // Handling the preview event stops the ScrollViewer from scrolling while the wheel
                // zooms the camera.
                e.Handled = true;
            } else {
                e.Handled = false;
            }
        }
        
        /// <summary>
        /// Attached to Closing in the constructor and also called from the ApplicationClosingEvent
        /// subscription. The steps run in a fixed order: refuse while drawing is paused, ask about
        /// saving, stop jobs, save, write settings, delete job files, then optionally launch the
        /// updater.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // While ZeichenPause is true the close is refused silently, without any dialog.
            if (sharedMainWindow.mainViewModel.ZeichenPause == true) {
                e.Cancel = true;
                return;
            }
            // The question text comes from the application resources; FindResource throws if the
            // key is missing.
            string message = System.Windows.Application.Current.FindResource("Wollen_Sie_die_Eingabe_speichern?").ToString();
            string title = sharedMainWindow.mainViewModel.AppTitle;
            MessageBoxResult messageBoxResult = View.Views.CustomMessageBox.CustomMessageBox.Show(message, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            // Cancel keeps the window open and skips everything below, so jobs keep running and
            // nothing is saved or deleted.
            if (messageBoxResult == MessageBoxResult.Cancel) {
                e.Cancel = true;
                return;
            }
            // For Yes and No alike, UserCancel is raised and the job handler stopped, so
            // calculations are asked to stop before the save and clean-up below.
            sharedMainWindow.mainViewModel.UserCancel = true;
            SharedLib.Backend.JobHandler.Stop();
            // Only Yes saves the input, under the current file name SLDateiName.
            if (messageBoxResult == MessageBoxResult.Yes) {
                Actions.DateiSpeichernAction DateiSpeichernAction = new Actions.DateiSpeichernAction();
                DateiSpeichernAction.Execute(sharedMainWindow.mainViewModel.SLDateiName);
            }
            // User settings are written on every close that gets this far, whether Yes or No was
            // chosen.
            int value = 1;
            Backend.SaveLoad.Save_BenutzerUmgebung(AppStatics.settingsFile, value);
            // Job files are deleted, then OrphanFileCleaner runs on the data folder before the
            // window goes away.
            SharedLib.Backend.JobHandler.DeleteJobFiles();
            SharedLib.Backend.ExternalProcessing.OrphanFileCleaner.CleanupOrphanFiles(AppStatics.dateispeichernpfad, 4);
            // OnceUpdateClose defers an update to exit; the updater window is opened only after
            // all clean-up above.
            if (sharedMainWindow.mainViewModel.OnceUpdateClose) {
                // install on exit: the Updater, the last window, downloads as "Install now" does and its installer ends the program
                System.Windows.Application.Current.ShutdownMode = ShutdownMode.OnLastWindowClose;
                View.Views.Updater updater = new View.Views.Updater();
                updater.Show();
                updater.StartUpdater_Click(updater, null);
            }
            // Clears any earlier cancel so the window closes.
            e.Cancel = false;
        }
        
        /// <summary>
        /// Starts a rotation drag. Window_PreviewMouseMove and Window_MouseMove read the flag, and
        /// oldMousePosition, in window coordinates, is the reference for the first delta.
        /// </summary>
        private void Window_MouseRightButtonDown(object sender, MouseButtonEventArgs e) {
            sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed = true;
            sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = e.GetPosition(this);
        }
        
        /// <summary>
        /// Ends the rotation drag. ViewDockRegion_MouseLeave also clears this flag, because a
        /// release outside the view may not reach this handler.
        /// </summary>
        private void Window_MouseRightButtonUp(object sender, MouseButtonEventArgs e) {
            sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed = false;
        }
        
        /// <summary>
        /// Runs before Window_MouseMove for the same movement and sets rotateWindowX, which decides
        /// whether a right-drag may tilt the camera about X. The flag starts true on every move and
        /// is cleared in only two cases during a right-drag, which limits how far the tilt can go.
        /// </summary>
        private void Window_PreviewMouseMove(object sender, MouseEventArgs e) {
            sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX = true;
            System.Windows.Point newMousePosition = e.GetPosition(this);
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed) {
                // Dragging down (screen Y growing) is blocked once the camera looks with a
                // positive Z component.
                if (newMousePosition.Y > sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y) {
                    if (sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection.Z > 0) {
                        sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX = false;
                    }
                }
                // Dragging up is blocked when the camera looks along non-negative Y while it sits
                // below Y = 0.
                if (newMousePosition.Y < sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y) {
                    if (sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection.Y >= 0) {
                        if (sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position.Y < 0) {
                            sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX = false;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Starts a pan drag, storing the pointer position as the reference for Window_MouseMove.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            sharedMainWindow.mainViewModel.UIControlsViewModel.leftmousepressed = true;
            sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = e.GetPosition(this);
        }
        
        /// <summary>
        /// Ends the pan drag.
        /// </summary>
        private void Window_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            sharedMainWindow.mainViewModel.UIControlsViewModel.leftmousepressed = false;
        }
        
        /// <summary>
        /// Pans on a left drag and rotates on a right drag, both from the pointer delta against
        /// oldMousePosition, which is then replaced so the next event measures from here. With both
        /// buttons down the rotation block sees no movement, because the pan block has already
        /// stored the new position.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e) {
            // With Ctrl held the stored position is updated first, so both drag blocks below see a
            // zero delta and the camera stays put.
            if ((Keyboard.Modifiers.HasFlag(ModifierKeys.Control))) {
                System.Windows.Point newMousePosition = e.GetPosition(this);
                double zoomrate = newMousePosition.Y - sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y;
                sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = newMousePosition;
            }
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.leftmousepressed) {
                System.Windows.Point newMousePosition = e.GetPosition(this);
                Point3D oldCameraPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
                // The pan moves the position one unit per pixel. X moves against the horizontal
                // delta, and Y moves with the vertical delta unless CameraRotationZ is over 10, in
                // which case Z moves against it instead. Dragging 15 px right and 5 px down from
                // (0, 0, 2000) gives (-15, 5, 2000).
                oldCameraPosition.X = oldCameraPosition.X - (newMousePosition.X - sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.X);
                if (sharedMainWindow.mainViewModel.CameraRotationZ > 10) {
                    oldCameraPosition.Z = oldCameraPosition.Z - (newMousePosition.Y - sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y);
                } else {
                    oldCameraPosition.Y = oldCameraPosition.Y + (newMousePosition.Y - sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y);
                }
                sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = oldCameraPosition;
                sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = newMousePosition;
            }
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed) {
                System.Windows.Point newMousePosition = e.GetPosition(this);
                Point3D oldCameraPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
                Vector3D oldCameraLookDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
                Vector3D oldCameraUpDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection;
                // Vertical tilts collect in this matrix. It stays the identity when the pointer
                // moved only sideways, so the three transforms below then leave the camera
                // unchanged.
                Matrix3D rotationMatrix = Matrix3D.Identity;
                // Each horizontal move turns the camera by a fixed 2 degrees about the Y axis,
                // whatever the pixel distance. The current Transform becomes the first child of a
                // new group and the rotation is added after it, so the groups nest one level
                // deeper on every step. Moving left adds 2 to CameraRotationX.
                if (newMousePosition.X < sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.X) {
                    Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
                    myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
                    RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 2) };
                    sharedMainWindow.mainViewModel.CameraRotationX += 2;
                    myTransform3DGroup.Children.Add(myRotateTransform3D);
                    sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
                }
                // Moving right turns by -2 degrees and subtracts 2 from CameraRotationX.
                if (newMousePosition.X > sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.X) {
                    Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
                    myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
                    RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), -2) };
                    sharedMainWindow.mainViewModel.CameraRotationX += -2;
                    myTransform3DGroup.Children.Add(myRotateTransform3D);
                    sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
                }
                // A vertical move tilts by 2 degrees about X through the matrix, but only while
                // rotateWindowX allows it. Moving up lowers both CameraRotationY and
                // CameraRotationZ by 2.
                if (newMousePosition.Y < sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y && sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX) {
                    Quaternion myQuaternion = new Quaternion(new Vector3D(1, 0, 0), 2);
                    sharedMainWindow.mainViewModel.CameraRotationY -= 2;
                    sharedMainWindow.mainViewModel.CameraRotationZ -= 2;
                    rotationMatrix.Rotate(myQuaternion);
                }
                // Moving down raises both counters by 2. Starting from zero, six downward steps
                // take CameraRotationZ to 12, past 10, which switches vertical panning to the Z
                // axis.
                if (newMousePosition.Y > sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition.Y && sharedMainWindow.mainViewModel.UIControlsViewModel.rotateWindowX) {
                    Quaternion myQuaternion = new Quaternion(new Vector3D(1, 0, 0), -2);
                    sharedMainWindow.mainViewModel.CameraRotationY += 2;
                    sharedMainWindow.mainViewModel.CameraRotationZ += 2;
                    rotationMatrix.Rotate(myQuaternion);
                }
                // Position, LookDirection and UpDirection are rotated by the same matrix from
                // values read before any change, so the three stay consistent.
                sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = rotationMatrix.Transform(oldCameraPosition);
                sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = rotationMatrix.Transform(oldCameraLookDirection);
                sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = rotationMatrix.Transform(oldCameraUpDirection);
                sharedMainWindow.mainViewModel.UIControlsViewModel.oldMousePosition = newMousePosition;
            }
        }
        
        /// <summary>
        /// The four arrow buttons shift the camera by a tenth of its Z coordinate, so steps shrink
        /// as the camera zooms in; at Z = 2000 a step is 200 units. This one lowers Y, and a
        /// negative Z reverses the shift.
        /// </summary>
        private void up_Click(object sender, System.Windows.RoutedEventArgs e) {
            Point3D oldCameraPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            oldCameraPosition.Y = oldCameraPosition.Y - (oldCameraPosition.Z) * 0.1;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = oldCameraPosition;
        }
        
        /// <summary>
        /// Raises X by a tenth of Z.
        /// </summary>
        private void left_Click(object sender, System.Windows.RoutedEventArgs e) {
            Point3D oldCameraPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            oldCameraPosition.X = oldCameraPosition.X + (oldCameraPosition.Z) * 0.1;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = oldCameraPosition;
        }
        
        /// <summary>
        /// Lowers X by a tenth of Z.
        /// </summary>
        private void right_Click(object sender, System.Windows.RoutedEventArgs e) {
            Point3D oldCameraPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            Vector3D look_direction = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
            oldCameraPosition.X = oldCameraPosition.X - (oldCameraPosition.Z) * 0.1;
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = oldCameraPosition;
        }
        
        /// <summary>
        /// Raises Y by a tenth of Z.
        /// </summary>
        private void down_Click(object sender, System.Windows.RoutedEventArgs e) {
            Point3D oldCameraPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            oldCameraPosition.Y = oldCameraPosition.Y + (oldCameraPosition.Z) * 0.1;
            
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = oldCameraPosition;
        }
        
        /// <summary>
        /// Turns by -30 degrees about the Y axis by appending a rotation to the camera Transform,
        /// and subtracts 30 from CameraRotationX.
        /// </summary>
        private void rotate_right(object sender, System.Windows.RoutedEventArgs e) {
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), -30) };
            sharedMainWindow.mainViewModel.CameraRotationX -= 30;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
        
        /// <summary>
        /// Turns by 30 degrees about the Y axis in the same way and adds 30 to CameraRotationX.
        /// </summary>
        private void rotate_left(object sender, System.Windows.RoutedEventArgs e) {
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 30) };
            sharedMainWindow.mainViewModel.CameraRotationX += 30;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
        
        /// <summary>
        /// Tilts by -30 degrees about X by rotating Position, LookDirection and UpDirection
        /// directly rather than the Transform. It adds 30 to CameraRotationY, the same sign pairing
        /// as a downward right-drag.
        /// </summary>
        private void rotate_down(object sender, System.Windows.RoutedEventArgs e) {
            Point3D oldCameraPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            Vector3D oldCameraLookDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
            Vector3D oldCameraUpDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection;
            Matrix3D rotationMatrix = Matrix3D.Identity;
            Quaternion quaternion = new Quaternion(new Vector3D(1, 0, 0), -30);
            sharedMainWindow.mainViewModel.CameraRotationY += 30;
            rotationMatrix.Rotate(quaternion);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = rotationMatrix.Transform(oldCameraPosition);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = rotationMatrix.Transform(oldCameraLookDirection);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = rotationMatrix.Transform(oldCameraUpDirection);
        }
        
        /// <summary>
        /// Tilts by 30 degrees about X in the same way and subtracts 30 from CameraRotationY.
        /// </summary>
        private void rotate_up(object sender, System.Windows.RoutedEventArgs e) {
            Point3D oldCameraPosition = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position;
            Vector3D oldCameraLookDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection;
            Vector3D oldCameraUpDirection = sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection;
            Matrix3D rotationMatrix = Matrix3D.Identity;
            Quaternion quaternion = new Quaternion(new Vector3D(1, 0, 0), 30);
            sharedMainWindow.mainViewModel.CameraRotationY -= 30;
            rotationMatrix.Rotate(quaternion);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Position = rotationMatrix.Transform(oldCameraPosition);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.LookDirection = rotationMatrix.Transform(oldCameraLookDirection);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.UpDirection = rotationMatrix.Transform(oldCameraUpDirection);
        }
        
        /// <summary>
        /// Appends a 15 degree rotation about the X axis to the Transform and subtracts 15 from
        /// CameraRotationY.
        /// </summary>
        private void rotate_Xminus(object sender, System.Windows.RoutedEventArgs e) {
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(1, 0, 0), 15) };
            sharedMainWindow.mainViewModel.CameraRotationY -= 15;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
        
        /// <summary>
        /// Appends -15 degrees about the X axis and adds 15 to CameraRotationY.
        /// </summary>
        private void rotate_Xplus(object sender, System.Windows.RoutedEventArgs e) {
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(1, 0, 0), -15) };
            sharedMainWindow.mainViewModel.CameraRotationY += 15;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
        
        /// <summary>
        /// Preset view: after resetToFitKamera and zeroing CameraRotationZ, it appends 30 degrees
        /// about Y and then -60 degrees about X to the existing Transform. The group applies its
        /// children in order, so the turn about Y comes first. The counters are added to rather
        /// than set, so CameraRotationX and CameraRotationY gain 30 and 60 on top of their previous
        /// values.
        /// </summary>
        private void reset_Z(object sender, System.Windows.RoutedEventArgs e) {
            Zeichnung.resetToFitKamera();
            sharedMainWindow.mainViewModel.CameraRotationZ = 0;
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 30) };
            RotateTransform3D myRotateTransform3D2 = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(1, 0, 0), -60) };
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            myTransform3DGroup.Children.Add(myRotateTransform3D2);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
            sharedMainWindow.mainViewModel.CameraRotationX += 30;
            sharedMainWindow.mainViewModel.CameraRotationY += 60;
        }
        
        /// <summary>
        /// Same pattern with 30 degrees about Y, then 30 degrees about X; CameraRotationX gains 30
        /// and CameraRotationY loses 30.
        /// </summary>
        private void reset_Y(object sender, System.Windows.RoutedEventArgs e) {
            Zeichnung.resetToFitKamera();
            sharedMainWindow.mainViewModel.CameraRotationZ = 0;
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 30) };
            RotateTransform3D myRotateTransform3D2 = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(1, 0, 0), 30) };
            sharedMainWindow.mainViewModel.CameraRotationX += 30;
            sharedMainWindow.mainViewModel.CameraRotationY -= 30;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            myTransform3DGroup.Children.Add(myRotateTransform3D2);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
        
        /// <summary>
        /// Same pattern with 120 degrees about Y, then -30 degrees about Z. Only CameraRotationX is
        /// counted, so CameraRotationZ stays 0 after this preset.
        /// </summary>
        private void reset_X(object sender, System.Windows.RoutedEventArgs e) {
            Zeichnung.resetToFitKamera(); ;
            sharedMainWindow.mainViewModel.CameraRotationZ = 0;
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 120) };
            RotateTransform3D myRotateTransform3D2 = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 0, 1), -30) };
            sharedMainWindow.mainViewModel.CameraRotationX += 120;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            myTransform3DGroup.Children.Add(myRotateTransform3D2);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
        
        /// <summary>
        /// Appends 15 degrees about the Z axis to the Transform and adds 15 to CameraRotationZ, the
        /// counter that also drives the pan-axis switch in Window_MouseMove.
        /// </summary>
        private void rotate_Yplus(object sender, System.Windows.RoutedEventArgs e) {
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 0, 1), 15) };
            sharedMainWindow.mainViewModel.CameraRotationZ += 15;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
        
        /// <summary>
        /// Appends -15 degrees about the Z axis and subtracts 15 from CameraRotationZ.
        /// </summary>
        private void rotate_Yminus(object sender, System.Windows.RoutedEventArgs e) {
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 0, 1), -15) };
            sharedMainWindow.mainViewModel.CameraRotationZ -= 15;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
        
        /// <summary>
        /// Appends 15 degrees about the Y axis, half the turn of rotate_left, and adds 15 to
        /// CameraRotationX.
        /// </summary>
        private void rotate_Zplus(object sender, System.Windows.RoutedEventArgs e) {
            Transform3DGroup myTransform3DGroup = new Transform3DGroup { };
            myTransform3DGroup.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D { Rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 15) };
            sharedMainWindow.mainViewModel.CameraRotationX += 15;
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = myTransform3DGroup;
        }
    }
}
