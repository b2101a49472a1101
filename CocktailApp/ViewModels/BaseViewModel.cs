/*
 * Gives view models a PropertyChanged event and a helper that raises it for one named property, so
 * bound views refresh.
 */
using System.ComponentModel;

namespace CocktailApp.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
