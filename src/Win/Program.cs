/*
 * Entry point; an optional first argument is opened before the message loop starts, so a bad file
 * reports its error before the window appears.
 */
using System;
using System.Windows.Forms;

namespace Cybelio.Depends4Net.Win
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm = new MainForm();
            if (args.Length > 0)
            {
                mainForm.OpenAssembly(args[0]);
            }
            Application.Run(mainForm);
        }
    }
}
