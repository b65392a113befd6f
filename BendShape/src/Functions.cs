/*
 * Static helpers that run a batch file and return its exit code, upload a local file over FTP,
 * replace the <userdocs> token with the Documents folder path, and create or delete a folder named
 * after this program under the temp directory. They share no state and can be called in any order.
 * The one exception is DeleteAppTempFolder, which needs a folder that exists, such as the one
 * CreateAppTempFolder returned.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace BendShape
{
    public class Functions
    {
        /// <summary>
        /// WinSCPによされたBatファイル実行
        /// </summary>
        /// <param name="bat_filename">batファイル名</param>
        /// <returns>rcExitCode</returns>
        public static int WinSCP_Bat_Exec(string bat_filename)
        {
            if (!File.Exists(bat_filename))
            {
                // Returned without starting any process when the batch file is missing.
                return -99999;
            }

            // Running the batch from its own folder lets relative paths inside it resolve against
            // that folder.
            string dirName = Path.GetDirectoryName(bat_filename);
            ProcessStartInfo processStartInfo = new ProcessStartInfo()
            {
                FileName = bat_filename,
                WorkingDirectory = dirName
            };
            using (Process process = Process.Start(processStartInfo))
            {
                // Waits with no timeout, so a batch that never ends blocks the caller.
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        public static bool FtpUpload(string user, string password, string ftpPath, string ftpFile, string localSourceFileName, bool UsePassive = false, bool UseBinary = true)
        {
            var url = Path.Combine(ftpPath, ftpFile);
            Console.WriteLine("ftp接続開始");
            var request = (FtpWebRequest)FtpWebRequest.Create(url);
            request.Credentials = new NetworkCredential(user, password);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            // Closes the FTP connection after this single request instead of keeping it for reuse.
            request.KeepAlive = false;
            request.UsePassive = UsePassive;
            request.UseBinary = UseBinary;
            Console.WriteLine("ファイル書き込み開始");
            // Opening the request stream or the local file fails as the upload does: false, with
            // whatever was opened closed.
            Stream requestStream = null;
            FileStream localFile = null;
            try
            {
                requestStream = request.GetRequestStream();
                localFile = new FileStream(localSourceFileName, FileMode.Open, FileAccess.Read);
                var buffer = new byte[1024];
                while (true)
                {
                    // Read returns 0 only at end of file. Writing exactly readSize bytes keeps the
                    // last partial chunk unpadded; a 2500-byte file goes as 1024, 1024 and 452.
                    var readSize = localFile.Read(buffer, 0, buffer.Length);
                    if (readSize == 0)
                        break;
                    requestStream.Write(buffer, 0, readSize);
                }
                Console.WriteLine("アップロード完了");
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("例外:" + e.Message);
                return false;
            }
            finally
            {
                localFile?.Close();
                requestStream?.Close();
            }
        }

        /// <summary>
        /// フルパスファイル指定で <userdocs> を自分のドキュメントフォルダのパスに変換する
        /// </summary>
        internal static string ApplyFilenameMacro(string aFileName)
        {
            string personalFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Every occurrence is replaced, matching case exactly, so "<userdocs>\a.txt" becomes
            // the Documents path plus "\a.txt" while "<USERDOCS>" is left unchanged.
            return aFileName.Replace("<userdocs>", personalFolder);
        }

        /// <summary>
        /// 自分のプログラムフォルダをテンポラリフォルダに作成する
        /// </summary>
        /// <returns>プログラムのテンポラリフォルダ</returns>
        public static string CreateAppTempFolder()
        {
            string myAppName = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            // For an executable BendShape.exe this gives the BendShape folder inside the user's
            // temp path.
            string tempFolder = Path.Combine(Path.GetTempPath(), myAppName);
            // CreateDirectory does nothing if the folder already exists, so repeated calls return
            // the same existing folder.
            Directory.CreateDirectory(tempFolder);
            return tempFolder;
        }

        /// <summary>
        /// テンポラリフォルダを削除する
        /// </summary>
        /// <param name="tempFolder">削除するテンポラリフォルダ</param>
        public static void DeleteAppTempFolder(string tempFolder)
        {
            // Deletes the folder with all files and subfolders, and throws if the folder does not
            // exist.
            Directory.Delete(tempFolder, true);
        }
    }
}
