namespace Cybelio.Depends4Net.Win
{
    partial class MainForm
    {
        void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.assemblyTreeView = new System.Windows.Forms.TreeView();
            this.assemblyDataGridView = new System.Windows.Forms.DataGridView();
            this.assemblyDataList = new Cybelio.Depends4Net.Win.Types.AssemblyDataList();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem});
            this.fileToolStripMenuItem.Text = "&File";
            this.openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openToolStripMenuItem.Text = "&Open…";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Panel1.Controls.Add(this.assemblyTreeView);
            this.splitContainer.Panel2.Controls.Add(this.assemblyDataGridView);
            this.splitContainer.Size = new System.Drawing.Size(1000, 576);
            this.splitContainer.SplitterDistance = 300;
            this.assemblyTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assemblyTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.assemblyTreeView_BeforeExpand);
            this.assemblyDataGridView.AllowUserToAddRows = false;
            this.assemblyDataGridView.DataSource = this.assemblyDataList;
            this.assemblyDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assemblyDataGridView.ReadOnly = true;
            this.openFileDialog.Filter = "Assemblies (*.dll;*.exe)|*.dll;*.exe";
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Text = "Depends4Net";
        }

        System.Windows.Forms.MenuStrip menuStrip;
        System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        System.Windows.Forms.SplitContainer splitContainer;
        internal System.Windows.Forms.TreeView assemblyTreeView;
        internal System.Windows.Forms.DataGridView assemblyDataGridView;
        internal Cybelio.Depends4Net.Win.Types.AssemblyDataList assemblyDataList;
        System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
