/*
 * Entry point of the material editor: it prepares the registry, sets up WinForms rendering and
 * runs MaterialEditForm until that form closes.
 */
using System;
using System.Windows.Forms;

namespace MaterialEdit
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // ダイアログが参照するアプリのレジストリキーを既定値で作成（既存のキーはそのまま）
            BendData.CBendRegistry.AppRegistry_SetDefault();
            // These two calls must come before any window is created;
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MaterialEditForm());
        }
    }
}
