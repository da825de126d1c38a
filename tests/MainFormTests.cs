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
        // App.dll references Lib.dll, Tool.exe (both beside it) and Missing.dll (not beside it, nor in the GAC).
        static readonly string folder = Path.Combine(Path.GetTempPath(), "Depends4Net.Tests." + Guid.NewGuid().ToString("N"));
        static readonly string appPath = makeAssemblies();

        static string makeAssemblies()
        {
            Directory.CreateDirectory(Path.Combine(folder, "missing"));
            string lib = compile("Lib.dll", "namespace Lib { public class Animal { } }");
            string tool = compile("Tool.exe", "namespace Tool { public class Program { static void Main() { } } }");
            string missing = compile(Path.Combine("missing", "Missing.dll"), "namespace Missing { public class Thing { } }");
            return compile("App.dll", "namespace App { public class Dog : Lib.Animal { } public class Box : Missing.Thing { } public class Runner : Tool.Program { } }", lib, tool, missing);
        }

        static string compile(string fileName, string source, params string[] references)
        {
            CompilerParameters parameters = new CompilerParameters(references, Path.Combine(folder, fileName));
            parameters.GenerateExecutable = fileName.EndsWith(".exe");
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
            Assert.False(results.Errors.HasErrors);
            return parameters.OutputAssembly;
        }

        static MainForm openMainForm(string fileName)
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();
            mainForm.OpenAssembly(fileName);
            return mainForm;
        }

        static AssemblyData find(MainForm mainForm, string name)
        {
            return mainForm.assemblyDataList.Items.Single(assemblyData => assemblyData.Name == name);
        }

        [Fact]
        public void StartShowsMainWindowWithFileOpen()
        {
            using (MainForm mainForm = new MainForm())
            {
                mainForm.Show();
                Assert.Equal("Depends4Net", mainForm.Text);
                Assert.True(mainForm.assemblyTreeView.Visible && mainForm.assemblyDataGridView.Visible);
                ToolStripMenuItem file = (ToolStripMenuItem)mainForm.MainMenuStrip.Items[0];
                Assert.Equal("&Open…", file.DropDownItems[0].Text);
            }
        }

        [Fact]
        public void OpenLoadsAssemblyAndAllItReferencesOnce()
        {
            using (MainForm mainForm = openMainForm(appPath))
            {
                AssemblyData app = find(mainForm, "App");
                Assert.Same(app, mainForm.assemblyDataList[0]);
                Assert.Equal(new[] { "App", "Lib", "Tool", "Missing", "mscorlib" }.OrderBy(name => name), mainForm.assemblyDataList.Items.Select(assemblyData => assemblyData.Name).OrderBy(name => name));
                Assert.True(app.Found);
                Assert.Null(app.FirstLoadedBy);
                Assert.Equal(Path.Combine(folder, "Tool.exe"), find(mainForm, "Tool").Location);
                Assert.Same(app, find(mainForm, "Lib").FirstLoadedBy);
                Assert.False(find(mainForm, "Missing").Found);
                Assert.Same(find(mainForm, "mscorlib"), find(mainForm, "Lib").ReferencedAssemblies.Single());
                Assert.Equal("App", mainForm.assemblyTreeView.Nodes.Cast<TreeNode>().Single().Text);

                mainForm.OpenAssembly(Path.Combine(folder, "Lib.dll"));
                Assert.Equal(new[] { "Lib", "mscorlib" }, mainForm.assemblyDataList.Items.Select(assemblyData => assemblyData.Name));
                Assert.Equal("Lib", mainForm.assemblyTreeView.Nodes.Cast<TreeNode>().Single().Text);
            }
        }

        [Fact]
        public void OpenRefusesFileThatIsNotAnAssembly()
        {
            string textFile = Path.Combine(folder, "notes.dll");
            File.WriteAllText(textFile, "not an assembly");
            AssemblyDataList assemblyDataList = new AssemblyDataList();
            assemblyDataList.Open(appPath);
            Assert.Throws<BadImageFormatException>(() => assemblyDataList.Open(textFile));
            Assert.Equal("App", ((AssemblyData)assemblyDataList[0]).Name);
        }

        [Fact]
        public void ExpandingAssemblyNodeShowsReferencedAssemblies()
        {
            using (MainForm mainForm = openMainForm(appPath))
            {
                TreeNode root = mainForm.assemblyTreeView.Nodes[0];
                root.Expand();
                TreeNode referencedAssemblies = root.Nodes[0];
                Assert.Equal("Referenced Assemblies", referencedAssemblies.Text);
                Assert.Equal(new[] { "Lib", "Missing", "Tool", "mscorlib" }, referencedAssemblies.Nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(name => name, StringComparer.Ordinal));
                TreeNode lib = referencedAssemblies.Nodes.Cast<TreeNode>().Single(node => node.Text == "Lib");
                lib.Expand();
                Assert.Equal("mscorlib", lib.Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
            }
        }

        [Fact]
        public void ExpandingAssemblyNodeShowsTypes()
        {
            using (MainForm mainForm = openMainForm(appPath))
            {
                TreeNode root = mainForm.assemblyTreeView.Nodes[0];
                root.Expand();
                TreeNode types = root.Nodes[1];
                Assert.Equal("Types", types.Text);
                Assert.Contains("App.Dog", types.Nodes.Cast<TreeNode>().Select(node => node.Text));
                Assert.Contains("App.Runner", types.Nodes.Cast<TreeNode>().Select(node => node.Text));
            }
        }

        [Fact]
        public void GridFollowsAssemblyDataList()
        {
            using (MainForm mainForm = new MainForm())
            {
                mainForm.Show();
                AssemblyData lib = new AssemblyData();
                lib.Name = "Lib";
                AssemblyData app = new AssemblyData();
                app.Name = "App";
                mainForm.assemblyDataList.Add(lib);
                DataGridView grid = mainForm.assemblyDataGridView;
                Assert.Subset(grid.Columns.Cast<DataGridViewColumn>().Select(column => column.DataPropertyName).ToHashSet(), new[] { "Name", "DisplayName", "Location", "Found", "FirstLoadedBy" }.ToHashSet());
                ListChangedType changed = ListChangedType.Reset;
                mainForm.assemblyDataList.ListChanged += (sender, e) => changed = e.ListChangedType;
                lib.FirstLoadedBy = app;
                Assert.Equal(ListChangedType.ItemChanged, changed);
                Assert.Equal("App", grid.Rows[0].Cells["FirstLoadedBy"].FormattedValue);
            }
        }
    }
}
