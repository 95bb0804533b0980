using System;
using System.Windows.Forms;

namespace _2008_10_01_Transparent_Gif_Convertor {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            // Both calls must come before any window is created, or the second throws.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
