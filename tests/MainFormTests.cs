/*
 * Compiles a small set of linked assemblies into a fresh temp folder once, when the type is
 * initialized. The tests then drive MainForm and AssemblyDataList against them. They check the
 * window layout, loading of references with each assembly kept once, refusal of a non-assembly,
 * the tree's child groups after expansion, and the grid's binding to the list.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cybelio.Depends4Net.Win;
using Cybelio.Depends4Net.Win.Types;
using Microsoft.CSharp;
using Xunit;

namespace Cybelio.Depends4Net.Tests
{
    public class MainFormTests
    {
        // App.dll references Lib.dll and Tool.exe, beside it, and Missing.dll, which is neither beside it nor in the GAC.
        static readonly string folder = Path.Combine(Path.GetTempPath(), "Depends4Net.Tests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The reference arguments compile first, so Lib, Tool and Missing exist before App is
        /// built. Missing.dll sits in a subfolder, so it cannot be found beside App.
        /// </summary>
        static readonly string appPath = compile("App.dll", "namespace App { public class Dog : Lib.Animal { } public class Box : Missing.Thing { } public class Runner : Tool.Program { } }",
            compile("Lib.dll", "namespace Lib { public class Animal { } }"),
            compile("Tool.exe", "namespace Tool { public class Program { static void Main() { } } }"),
            compile("missing/Missing.dll", "namespace Missing { public class Thing { } }"));

        static string compile(string fileName, string source, params string[] references)
        {
            CompilerParameters parameters = new CompilerParameters(references, Path.Combine(folder, fileName));
            // Tool.exe must build as an executable, which is why its source has a Main.
            parameters.GenerateExecutable = fileName.EndsWith(".exe");
            // This also creates the "missing" subfolder for Missing.dll.
            Directory.CreateDirectory(Path.GetDirectoryName(parameters.OutputAssembly));
            // Any compile error fails during type setup, before a test body runs.
            Assert.False(new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source).Errors.HasErrors);
            return parameters.OutputAssembly;
        }

        static MainForm open(string fileName)
        {
            MainForm mainForm = new MainForm();
            // Showing the form first gives the tree and grid their window handles before the
            // assembly is added.
            mainForm.Show();
            mainForm.OpenAssembly(fileName);
            return mainForm;
        }

        static AssemblyData find(MainForm mainForm, string name)
        {
            return mainForm.assemblyDataList.Items.Single(assemblyData => assemblyData.Name == name);
        }

        static string[] texts(TreeNodeCollection nodes)
        {
            // Ordinal sorting makes assertions independent of node order. Uppercase sorts before
            // lowercase, which puts "mscorlib" last.
            return nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(text => text, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void StartShowsMainWindowWithFileOpen()
        {
            using (MainForm mainForm = new MainForm())
            {
                mainForm.Show();
                Assert.Equal("Depends4Net", mainForm.Text);
                Assert.True(mainForm.assemblyTreeView.Visible && mainForm.assemblyDataGridView.Visible);
                Assert.Equal("&Open…", ((ToolStripMenuItem)mainForm.MainMenuStrip.Items[0]).DropDownItems[0].Text);
            }
        }

        [Fact]
        public void OpenLoadsAssemblyAndAllItReferencesOnce()
        {
            using (MainForm mainForm = open(appPath))
            {
                AssemblyData app = mainForm.assemblyDataList.Items[0];
                // Both App and Lib reference mscorlib, yet it appears once, so the list holds five
                // entries rather than six.
                Assert.Equal(new[] { "App", "Lib", "Missing", "Tool", "mscorlib" }, mainForm.assemblyDataList.Items.Select(assemblyData => assemblyData.Name).OrderBy(name => name, StringComparer.Ordinal));
                Assert.Equal(new[] { "App" }, texts(mainForm.assemblyTreeView.Nodes));
                Assert.True(app.Found);
                Assert.Null(app.FirstLoadedBy);
                Assert.Same(app, find(mainForm, "Lib").FirstLoadedBy);
                // Lib's only reference is the same object as the list's mscorlib entry, so
                // references share entries instead of copying them.
                Assert.Same(find(mainForm, "mscorlib"), find(mainForm, "Lib").ReferencedAssemblies.Single());
                // Tool is found beside App under its .exe extension.
                Assert.Equal(Path.Combine(folder, "Tool.exe"), find(mainForm, "Tool").Location);
                Assert.False(find(mainForm, "Missing").Found);

                // Opening a second file replaces the list contents. The assertion below is
                // unsorted, so it also fixes the order, with Lib first and its reference after.
                mainForm.OpenAssembly(Path.Combine(folder, "Lib.dll"));
                Assert.Equal(new[] { "Lib", "mscorlib" }, mainForm.assemblyDataList.Items.Select(assemblyData => assemblyData.Name));
                Assert.Equal(new[] { "Lib" }, texts(mainForm.assemblyTreeView.Nodes));
            }
        }

        [Fact]
        public void OpenRefusesFileThatIsNotAnAssembly()
        {
            string textFile = Path.Combine(folder, "notes.dll");
            File.WriteAllText(textFile, "not an assembly");
            AssemblyDataList assemblyDataList = new AssemblyDataList();
            assemblyDataList.Open(appPath);
            // The failed open must leave the earlier contents intact, with App still first.
            Assert.Throws<BadImageFormatException>(() => assemblyDataList.Open(textFile));
            Assert.Equal("App", ((AssemblyData)assemblyDataList[0]).Name);
        }

        [Fact]
        public void ExpandingAssemblyNodeShowsReferencedAssemblies()
        {
            using (MainForm mainForm = open(appPath))
            {
                mainForm.assemblyTreeView.Nodes[0].Expand();
                // Nodes[0] is the referenced-assemblies group; Nodes[1] is the types group.
                TreeNode referencedAssemblies = mainForm.assemblyTreeView.Nodes[0].Nodes[0];
                Assert.Equal("Referenced Assemblies", referencedAssemblies.Text);
                Assert.Equal(new[] { "Lib", "Missing", "Tool", "mscorlib" }, texts(referencedAssemblies.Nodes));
                TreeNode lib = referencedAssemblies.Nodes.Cast<TreeNode>().Single(node => node.Text == "Lib");
                lib.Expand();
                // Lib's own group lists only its single reference, mscorlib.
                Assert.Equal(new[] { "mscorlib" }, texts(lib.Nodes[0].Nodes));
            }
        }

        [Fact]
        public void ExpandingAssemblyNodeShowsTypes()
        {
            using (MainForm mainForm = open(appPath))
            {
                mainForm.assemblyTreeView.Nodes[0].Expand();
                TreeNode types = mainForm.assemblyTreeView.Nodes[0].Nodes[1];
                Assert.Equal("Types", types.Text);
                // Only Dog and Runner are required. Box's base type lives in Missing.dll and may
                // fail to load, and unloaded types are dropped.
                Assert.Subset(texts(types.Nodes).ToHashSet(), new[] { "App.Dog", "App.Runner" }.ToHashSet());
            }
        }

        [Fact]
        public void GridFollowsAssemblyDataList()
        {
            using (MainForm mainForm = new MainForm())
            {
                mainForm.Show();
                AssemblyData lib = new AssemblyData();
                AssemblyData app = new AssemblyData();
                app.Name = "App";
                mainForm.assemblyDataList.Add(lib);
                DataGridView grid = mainForm.assemblyDataGridView;
                // The grid's columns must include at least these five bound properties.
                Assert.Subset(grid.Columns.Cast<DataGridViewColumn>().Select(column => column.DataPropertyName).ToHashSet(), new[] { "Name", "DisplayName", "Location", "Found", "FirstLoadedBy" }.ToHashSet());
                // Reset is only a starting value distinct from the expected ItemChanged.
                ListChangedType changed = ListChangedType.Reset;
                mainForm.assemblyDataList.ListChanged += (sender, e) => changed = e.ListChangedType;
                // Editing a property of an item already in the list must surface as ItemChanged.
                // The grid cell then shows the referenced item as its name, "App".
                lib.FirstLoadedBy = app;
                Assert.Equal(ListChangedType.ItemChanged, changed);
                Assert.Equal("App", grid.Rows[0].Cells["FirstLoadedBy"].FormattedValue);
            }
        }
    }
}
