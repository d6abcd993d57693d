using System;
using System.Windows.Forms;

namespace Prima_Nota_Updater
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            // Under Mono, a message box's form finalized after Environment.Exit lays this form out again
            // once GDI+ is shut down, and the process would end with 255 instead of its exit code.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => form.SuspendLayout();
            Application.Run(form);
        }
    }
}
