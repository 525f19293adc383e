/*
 * Turns on visual styles before any control is created, then runs Form_main's message loop until
 * that form closes.
 */
using System;
using System.Windows.Forms;

namespace ByeNow_Csharp
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form_main());
        }
    }
}
