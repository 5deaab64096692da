/*
 * Entry point: enables visual styles and runs FormMain on an STA thread until the window closes.
 */
using System;
using System.Windows.Forms;

namespace LcdClockControler
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
