using System;
using System.Windows.Forms;

namespace MiriVia
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée : ouvre l'éditeur sur le niveau nommé par le premier argument, sinon sur
        /// un nouveau niveau.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args.Length > 0 ? args[0] : null));
        }
    }
}
