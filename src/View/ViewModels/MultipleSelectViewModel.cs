/*
 * The anchors marked together in the anchor group editor (DuebelEditor), moved as one.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace AnchorDesign.View.ViewModels
{
    public class MultipleSelectViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<AnkerViewModel> SelectedAnker { get; } = new ObservableCollection<AnkerViewModel>();
    }
}
