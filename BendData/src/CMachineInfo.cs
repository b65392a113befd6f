/*
 * Machine settings stored as XML: connection and transfer fields, the code snippets, and the loop
 * and feed values read by GenerateGCode. FileName holds only the file's name without its folder,
 * and it is set both when saving and when loading.
 */
using System.IO;
using System.Xml.Serialization;

namespace BendData
{
    /// <summary>
    /// 加工機情報 (.mwb_mci)
    /// </summary>
    public class CMachineInfo
    {
        public string FileName = "";
        public string MachineName = "";
        public string IpAddr = "";
        public string FTPUser = "";
        public string FTPPass = "";
        public string SendFileName = "";
        public string StartCode = "";
        public string EndCode = "";
        public string PlusCode = "";
        public string MinusCode = "";
        public string Memo = "";
        public int LoopCount = 1;
        public int FeedSpeedBase = 0;
        public int FeedAMove = 0;
        public int GCodeStyle = 1;
        public string TransMethod = "1";
        public string TransScript = "";

        public void SaveToFile(string fn)
        {
            // Set before serializing, so the saved XML records its own file name.
            FileName = Path.GetFileName(fn);
            var xs = new XmlSerializer(typeof(CMachineInfo));
            using (var writer = new FileStream(fn, FileMode.Create))
            {
                xs.Serialize(writer, this);
            }
        }

        public static CMachineInfo New_FromFile(string fn)
        {
            var xs = new XmlSerializer(typeof(CMachineInfo));
            using (var reader = new FileStream(fn, FileMode.Open))
            {
                var m = (CMachineInfo)xs.Deserialize(reader);
                // Replaces whatever name the XML held, so a renamed file reports its current name.
                m.FileName = Path.GetFileName(fn);
                return m;
            }
        }
    }
}
