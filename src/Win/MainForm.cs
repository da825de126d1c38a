/*
 * Opens an assembly through the form's shared AssemblyDataList and shows it as the single root of
 * the tree. Expansion is handed to the node's own BeforeExpand hook. Open runs before the tree is
 * cleared, so any exception leaves the previous tree in place and is shown in an error box.
 */
using System;
using System.Windows.Forms;
using Cybelio.Depends4Net.Win.Nodes;
using Cybelio.Depends4Net.Win.Types;

namespace Cybelio.Depends4Net.Win
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        public void OpenAssembly(string fileName)
        {
            AssemblyData assemblyData;
            try
            {
                assemblyData = assemblyDataList.Open(fileName);
            }
            catch (Exception e)
            {
                // Every exception type is reported here, not only bad image format.
                MessageBox.Show(this, fileName + " is not a .NET assembly that can be opened:\n" + e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            assemblyTreeView.Nodes.Clear();
            assemblyTreeView.Nodes.Add(new AssemblyNode(assemblyData));
        }

        void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                OpenAssembly(openFileDialog.FileName);
            }
        }

        void assemblyTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Nodes that do not derive from BaseNode expand without the hook.
            BaseNode node = e.Node as BaseNode;
            if (node != null)
            {
                node.BeforeExpand();
            }
        }
    }
}
