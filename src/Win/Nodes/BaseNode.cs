/*
 * A TreeNode with property-change notification and an overridable BeforeExpand hook, which
 * MainForm calls from the tree's BeforeExpand event before the node's children are shown. Its
 * constructors pass straight through to TreeNode's.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cybelio.Depends4Net.Win.Nodes
{
    public class BaseNode : TreeNode, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public BaseNode()
        {
        }

        public BaseNode(string text)
            : base(text)
        {
        }

        public BaseNode(string text, TreeNode[] children)
            : base(text, children)
        {
        }

        public BaseNode(string text, int imageIndex, int selectedImageIndex)
            : base(text, imageIndex, selectedImageIndex)
        {
        }

        public BaseNode(string text, int imageIndex, int selectedImageIndex, TreeNode[] children)
            : base(text, imageIndex, selectedImageIndex, children)
        {
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Empty by default, so a plain node expands with the children it already has.
        /// </summary>
        public virtual void BeforeExpand()
        {
        }
    }
}
