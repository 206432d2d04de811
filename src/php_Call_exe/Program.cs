using System;
using System.Windows.Forms;

namespace php_Call_exe
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: a PHP page starts it with the file's path in hex and the new name.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args[0], args[1]));
        }
    }
}
