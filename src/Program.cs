// GameManager
// Program.cs
// 程序入口

using System;
using System.Windows.Forms;

using GameManager.View;

namespace GameManager
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Run blocks until the main form closes.
            Application.Run(new MainForm());
        }
    }
}
