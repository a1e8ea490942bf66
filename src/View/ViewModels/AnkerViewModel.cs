/*
 * One marked anchor of the anchor group editor (DuebelEditor): its id, its position in mm and the
 * size of its drawn shape, kept in the list of marked anchors.
 */
using System.ComponentModel;

namespace AnchorDesign.View.ViewModels
{
    public class AnkerViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public int ID { get; set; }

        public AnkerViewModel()
        {
        }

        public AnkerViewModel(double x, double y, double width, double height, int id)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            ID = id;
        }
    }
}
