/*
 * A tree node tied to a NamedData element and labelled with the element's name. The other
 * constructors pass straight through to BaseNode and leave the element null.
 */
using System;
using System.Windows.Forms;
using Cybelio.Depends4Net.Win.Types;

namespace Cybelio.Depends4Net.Win.Nodes
{
    public class NamedNode : BaseNode
    {
        NamedData element;
        public NamedNode()
        {
        }
        public NamedNode(string text)
            : base(text)
        {
        }

        public NamedNode(string text, TreeNode[] children)
            : base(text, children)
        {
        }

        public NamedNode(string text, int imageIndex, int selectedImageIndex)
            : base(text, imageIndex, selectedImageIndex)
        {
        }

        public NamedNode(string text, int imageIndex, int selectedImageIndex, TreeNode[] children)
            : base(text, imageIndex, selectedImageIndex, children)
        {
        }

        public NamedNode(NamedData element)
            : base(element != null ? element.Name : String.Empty)
        {
            this.element = element;
        }


        public NamedData Element
        {
            get
            {
                return element;
            }
            set
            {
                // Compares references, so assigning the same element again changes nothing and
                // raises no notification. Otherwise Name follows the new element's name, or
                // becomes empty for null.
                if (element != value)
                {
                    element = value;
                    if (element != null)
                    {
                        Name = element.Name;
                    }
                    else
                    {
                        Name = string.Empty;
                    }
                    OnPropertyChanged("Element");
                }
            }
        }
    }
}
