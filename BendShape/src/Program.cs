/*
 * Starts the application only when the Windows product name read from the registry contains
 * "Windows 10". In that case it first writes the default registry settings, then runs the main
 * form on an STA thread. Otherwise it shows the detected product name and returns without opening
 * any window.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace BendShape
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            if (CheckExecOS()) {
                // 初回起動時にアプリのレジストリキーを既定値で作成（既存のキーはそのまま）
                BendData.CBendRegistry.AppRegistry_SetDefault();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmMain());
            }
        }

        /// <summary>
        /// レジストリ値取得
        /// </summary>
        /// <param name="keyname">レジストリキー名</param>
        /// <param name="valuename">レジストリ値名</param>
        static string getRegistryValue(string keyname, string valuename)
        {
            // If the value name is absent, the supplied default "" comes back and the check below
            // fails.
            object regValObj = Registry.GetValue(keyname, valuename, "");

            return regValObj.ToString();
        }

        /// <summary>
        /// このプログラムが実行可能なOSか確認する
        /// </summary>
        /// <returns>実行可能な場合はtrue</returns>
        static bool CheckExecOS()
        {
            string productVersionStr = getRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
            // The match is case-sensitive and can appear anywhere in the name, so "Windows 10 Pro"
            // passes and "Windows 8.1 Pro" does not.
            if ( productVersionStr.Contains("Windows 10")) {
                return true;
            }

            MessageBox.Show("このプログラムはWindows 10でのみ動作可能です。プログラムを終了します。" + Environment.NewLine + "現在のバージョン =" + productVersionStr);
            return false;
        }
    }
}
