/*
 * Base for bindable data types, raising PropertyChanged so bindings can see edits to a single
 * item's properties.
 */
using System.ComponentModel;

namespace Cybelio.Depends4Net.Win.Types
{
    public class Base : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
