/*
 * One marked anchor of the anchor group editor (DuebelEditor): its id, its position in mm and the
 * size of its drawn shape, shown as an item of the list of marked anchors.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AnchorDesign.View.ViewModels
{
    public class AnkerViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private double x;
        public double X { get => x; set { x = value; OnPropertyChanged(); } }
        private double y;
        public double Y { get => y; set { y = value; OnPropertyChanged(); } }
        private double width;
        public double Width { get => width; set { width = value; OnPropertyChanged(); } }
        private double height;
        public double Height { get => height; set { height = value; OnPropertyChanged(); } }
        private int id;
        public int ID { get => id; set { id = value; OnPropertyChanged(); } }

        public AnkerViewModel()
        {
        }

        public AnkerViewModel(double x, double y, double width, double height, int id)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.id = id;
        }
    }
}
