/*
 * Base for data items that carry a name. It raises change notification on Name and uses the name
 * as its text.
 */
using System.ComponentModel;

namespace Cybelio.Depends4Net.Win.Types
{
    public class NamedData : Base
    {
        string name;

        [Bindable(true),Browsable(true)]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public override string ToString()
        {
            // Null until a name is set.
            return name;
        }
    }
}
