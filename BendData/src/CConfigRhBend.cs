/*
 * Keeps four lengths, with defaults from the constructor, and stores them as three-decimal text
 * under a fixed key in the current user's registry. LoadFromRegistry overwrites only values that
 * are present, so absent ones keep their current values.
 */
using Microsoft.Win32;

namespace BendData
{
    public class CConfigRhBend
    {
        public double DivideLen { get; set; }
        public double ContactPos_TailLen { get; set; }
        public double HousenExtendP { get; set; }
        public double HousenExtendM { get; set; }

        static private string RegBase = @"Software\RhBend";
        public void SaveToRegistry()
        {
            void SetRegValue(RegistryKey reg_key, string ValueName, double val)
            {
                // Formats with the current culture, as double.Parse in LoadFromRegistry also does,
                // so values read back match only under the same culture; 0.81234 is stored as
                // 0.812.
                string s1 = string.Format("{0:f3}", val);
                reg_key.SetValue(ValueName, s1);
            }
            // The key is opened writable, and created if it does not exist.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RegBase, true);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(RegBase, true);
            }
            SetRegValue(key, "DivideLen", DivideLen);
            SetRegValue(key, "ContactPos_TailLen", ContactPos_TailLen);
            SetRegValue(key, "HousenExtendP", HousenExtendP);
            SetRegValue(key, "HousenExtendM", HousenExtendM);
            key.Close();
        }

        public bool LoadFromRegistry()
        {
            string GetRegValue(RegistryKey reg_key, string ValueName)
            {
                object s = reg_key.GetValue(ValueName);
                if (s != null)
                {
                    return s.ToString();
                }
                return "";
            }
            bool ret;
            // A missing key returns false and leaves all properties unchanged.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RegBase);
            if (key != null)
            {
                // A parse failure returns false, but any values parsed before it stay set.
                try
                {
                    string s;
                    s = GetRegValue(key, "DivideLen");
                    if (s != "") DivideLen = double.Parse(s);
                    s = GetRegValue(key, "ContactPos_TailLen");
                    if (s != "") ContactPos_TailLen = double.Parse(s);

                    s = GetRegValue(key, "HousenExtendP");
                    if (s != "") HousenExtendP = double.Parse(s);

                    s = GetRegValue(key, "HousenExtendM");
                    if (s != "") HousenExtendM = double.Parse(s);
                    ret = true;
                }
                catch
                {
                    ret = false;
                }
                key.Close();
            }
            else
            {
                return false;
            }
            return ret;
        }

        public CConfigRhBend()
        {
            DivideLen = 0.8;
            ContactPos_TailLen = 15;
            HousenExtendP = 20.0;
            HousenExtendM = -10.0;
        }
    }
}
