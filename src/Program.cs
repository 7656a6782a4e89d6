/*
 * The entry point enables visual styles and runs the main form FHlavni on an STA thread until that
 * form closes.
 */
using System;
using System.Windows.Forms;

namespace Poslani
{
    static class Program
    {
        /// <summary>
        /// Vstupní bod aplikace
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FHlavni());
        }
    }
}
