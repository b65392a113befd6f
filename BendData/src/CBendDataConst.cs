/*
 * Reads the executing assembly's name and version once, at construction, and formats them three
 * ways: a four-part display string, a beta flag for revision zero and a major_minor string.
 */
using System.Reflection;

namespace BendData
{
    public class CBendDataConst
    {
        public AssemblyName AsmName;
        public System.Version AsmVer;

        public CBendDataConst()
        {
            AsmName = Assembly.GetExecutingAssembly().GetName();
            AsmVer = AsmName.Version;
        }

        public string GetStrVersion()
        {
            string ret = $"{AsmName.Name} {AsmVer.Major}.{AsmVer.Minor}.{AsmVer.Build}.{AsmVer.Revision}";
            if (IsBeta())
            {
                ret += " 製作中のバージョン ";
            }
            return ret;
        }

        public bool IsBeta()
        {
            return AsmVer.Revision == 0;
        }
        public string GetFileVerStr()
        {
            return AsmVer.Major.ToString() + "_" + AsmVer.Minor.ToString();
        }
    }
}
