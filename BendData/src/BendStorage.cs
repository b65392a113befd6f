/*
 * Resolves the application's document, config and data folders and stores its settings under one
 * HKCU registry key. Nearly every lookup goes through IsDevMode, which reads that key. Dev mode
 * swaps the user's Documents folder for a development checkout, and GetAppRegistryStr throws when
 * the key does not exist, so a default-writing call must create the key before the folder getters
 * are used. CBendFolder and ExtDesc wrap these static lookups for callers and file dialogs.
 */
using System;
using System.IO;

using Microsoft.Win32;

namespace BendData
{
    public class CBendRegistry {
        /// <summary>
        /// Every read and write in this class goes under HKEY_CURRENT_USER, so settings are per
        /// Windows user.
        /// </summary>
        public const string AppSubKey = @"SOFTWARE\BendShape";



        static private readonly string dev_base_debug_ws1 = @"N:\ALNEDOR\GitHub\MW_HB_BDEV";
        static private readonly string dev_base_debug_home = @"C:\Users\devuser\Documents\GitHub\MW_HB_BDEV";

        /// <summary>
        /// Allowed only in dev mode, otherwise it throws. The first candidate folder that exists
        /// wins. A non-empty s is appended after a backslash, so "X" gives base + "\X".
        /// </summary>
        static public string GetDevBaseFolder(string s="") {
            if (IsDevMode()) {
                string path;

                if (Directory.Exists(dev_base_debug_ws1))
                {
                    path= dev_base_debug_ws1;
                }
                else if(Directory.Exists(dev_base_debug_home))
                {
                    path= dev_base_debug_home;
                }
                else
                {
                    throw new Exception("開発フォルダが設定できません。");
                }

                if (s == "") { return path; }
                return path + "\\" + s;
            }
            throw new Exception("開発者用フォルダにアクセスしようとしました。");
        }

        /// <summary>
        /// Recomputed on each call from the current IsDevMode value, so it follows a mode change at
        /// once. Outside dev mode it is Documents\BendShape.
        /// </summary>
        static public string GetDocAppFolder() {
            if(IsDevMode())
                return GetDevBaseFolder() + "\\" + "DocumentFiles-BendShape";

            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\BendShape";
        }
        
        static public void AppRegistry_Delete()
        {
            Registry.CurrentUser.DeleteSubKeyTree(AppSubKey);
        }

        /// <summary>
        /// Returns without writing when the key already exists, unless bForce is set. When it
        /// writes, it stores dev mode plus folders derived from it.
        /// </summary>
        static public void AppRegistry_SetDefault_ForDebug(bool bForce = false) {
            RegistryKey a = Registry.CurrentUser.OpenSubKey(AppSubKey, true);
            if ((a != null) && (!bForce))
            {
                return;
            }

            if (a == null)
            {
                a = Registry.CurrentUser.CreateSubKey(AppSubKey, true);
            }

            // This must be written before the folder values: GetDocAppFolder reads IsDevMode, so
            // the folders then resolve under the development base. That resolution throws if
            // neither candidate folder exists.
            a.SetValue("IsDevMode", "true");
            a.SetValue("ConfigFolder", GetDocAppFolder() + @"\Config", RegistryValueKind.ExpandString);
            a.SetValue("DataFolder", GetDocAppFolder() + @"\Data", RegistryValueKind.ExpandString);
        }

        static public void AppRegistry_SetDefault(bool bForce = false)
        {
            RegistryKey a = Registry.CurrentUser.OpenSubKey(AppSubKey, true);
            if ((a != null) && (!bForce))
            {
                return;
            }

            if (a == null)
            {
                a = Registry.CurrentUser.CreateSubKey(AppSubKey, true);
            }

            // Writing false first makes GetDocAppFolder below resolve to Documents\BendShape.
            a.SetValue("IsDevMode", "false");
            a.SetValue("ConfigFolder", GetDocAppFolder() +@"\Config", RegistryValueKind.ExpandString);
            a.SetValue("DataFolder", GetDocAppFolder() + @"\Data", RegistryValueKind.ExpandString);

        }

        static public RegistryKey GetAppRegistryKey()
        {
            return Registry.CurrentUser.OpenSubKey(AppSubKey, true);
        }


        /// <summary>
        /// The default is expanded here because values of kind ExpandString come back from GetValue
        /// already expanded, so both paths return expanded text. A missing key throws instead of
        /// falling back to the default.
        /// </summary>
        static public string GetAppRegistryStr(string subkey, string default_value)
        {
            default_value = Environment.ExpandEnvironmentVariables(default_value);
            RegistryKey k = GetAppRegistryKey();

            if (k != null)
            {
                return (string)k.GetValue(subkey, default_value);
            }
            else
            {
                throw new Exception("GetAppRegistryStr() レジストリ異常");
            }
        }

        static public string DefaultConfigFolder() { return GetDocAppFolder() + "\\Config"; }
        static public string GetConfigFolder()
        {
            return GetAppRegistryStr("ConfigFolder", DefaultConfigFolder());
        }

        static public string DefaultDataFolder() { return GetDocAppFolder() + "\\Data"; }

        static public string GetDataFolder()
        {
            return GetAppRegistryStr("DataFolder", DefaultDataFolder());
        }

        /// <summary>
        /// Any casing or surrounding spaces of "true" count as dev mode. A missing value means
        /// false, but a missing key throws from GetAppRegistryStr.
        /// </summary>
        static public bool IsDevMode()
        {
            string isdevmode = GetAppRegistryStr("IsDevMode", "false");

            return (isdevmode.Trim().ToLower() == "true");
        }

        /// <summary>
        /// Opens the key writable and throws if it is missing. Values are stored as ExpandString so
        /// that environment variables in them expand on read.
        /// </summary>
        static public void SetAppRegistryStr(string subkey, string Value)
        {
            RegistryKey k = GetAppRegistryKey();

            if (k != null)
            {
                k.SetValue(subkey, Value, RegistryValueKind.ExpandString);
            }
            else
            {
                throw new Exception("SetAppRegistryStr() レジストリ異常");
            }
        }

        /// <summary>
        /// The non-forcing default call only creates the key, with defaults, when it is absent. The
        /// write below then cannot throw on a missing key, and existing values are left as they
        /// are.
        /// </summary>
        static public void SetConfigFolder(string Value)
        {
            AppRegistry_SetDefault();
            SetAppRegistryStr("ConfigFolder", Value);
        }

        static public void SetDataFolder(string Value)
        {
            AppRegistry_SetDefault();
            SetAppRegistryStr("DataFolder", Value);
        }

        static public void SetDevMode(bool isDevMode)
        {
            AppRegistry_SetDefault();
            // bool.ToString gives "True" or "False", so lowering it gives exactly the text
            // IsDevMode tests for.
            SetAppRegistryStr("IsDevMode", isDevMode.ToString().ToLower());
        }
    }

    public class CBendFolder
    {
        public CBendFolder() { }

        public string DocAppFolder { get { return CBendRegistry.GetDocAppFolder(); } }

        public string DocConfigFolder(string s="")
        {
            string path = CBendRegistry.GetConfigFolder();

            if (s == "") { return path; }
            return path + "\\" + s;
        }

       public string DevBaseFolder(string s = "") {
            string path = CBendRegistry.GetDevBaseFolder();

            if (s == "") { return path; }
            return path + "\\" + s;
        }

        /// <summary>
        /// In dev mode the path points into the development build output. Otherwise it is resolved
        /// next to the running executable.
        /// </summary>
        public string UnityAppFileName()
        {
            if (CBendRegistry.IsDevMode())
            {
                return DevBaseFolder("UniBendDraw\\Build\\UniBendDraw.exe");
            }
            else
            {
                return FilePathName_FromExecFile(@".\Graphics\UniBendDraw.exe");
            }
        }

        public string FilePathName_FromExecFile(string relative_pathname)
        {
            // Argument 0 is the program's own path, so the relative path is resolved against the
            // executable's folder, not the current directory.
            FileInfo binFile = new FileInfo(Environment.GetCommandLineArgs()[0]);

            DirectoryInfo binFolder = binFile.Directory;

            return Path.Combine(binFolder.FullName, relative_pathname);

        }
        /// <summary>
        /// Built from DocAppFolder, not from the DataFolder registry value, so a folder set with
        /// SetDataFolder does not change this result.
        /// </summary>
        public string DocDataFile(string filename){
            return DocAppFolder + @"\Data\" + filename;
        }

        /// <summary>
        /// InitialFolder holds the method itself rather than its result, so the folder is read from
        /// the registry when the delegate is invoked and reflects any later change.
        /// </summary>
        public ExtDesc ExtMaterial() {
            ExtDesc a;

            a.Ext = "mwb_mat";
            a.Desc = "素材曲げ特性";
            a.InitialFolder = CBendRegistry.GetConfigFolder;
            return a;
        }
        
        public ExtDesc ExtMachine() {
            ExtDesc a;

            a.Ext = "mwb_mci";
            a.Desc = "加工機情報";
            a.InitialFolder = CBendRegistry.GetConfigFolder;
            return a;
        }

        public ExtDesc ExtCSV() {
            ExtDesc a;

            a.Ext = "csv";
            a.Desc = "素材データCSV";
            a.InitialFolder = CBendRegistry.GetConfigFolder;
            return a;
        }


        public ExtDesc ExtFigure() {
            ExtDesc a;

            a.Ext = "mwb_fig";
            a.Desc = "曲げ形状";
            a.InitialFolder = CBendRegistry.GetDataFolder;
            return a;
    }

        public ExtDesc ExtProject() {
            ExtDesc a;

            a.Ext = "mwb_prj";
            a.Desc = "曲げ加工編集";
            a.InitialFolder = CBendRegistry.GetDataFolder;
            return a;
        }

        public ExtDesc ExtGCode()
        {
            ExtDesc a;
            a.Ext = "ncd";
            a.Desc = "NCデータ";
            a.InitialFolder = CBendRegistry.GetDataFolder;
            return a;
        }
    }

    /// <summary>
    /// Signature matched by CBendRegistry.GetConfigFolder and GetDataFolder. ExtDesc stores one of
    /// these to supply a folder on demand.
    /// </summary>
    public delegate string GetFolder();

    public struct ExtDesc
    {
        public string Ext;
        public string Desc;
        public GetFolder InitialFolder;
    }
}
