/*
 * Checks G-code generation on a five-segment project against the material tables and the machine
 * settings. It also checks feed-per interpolation and the script and FTP send paths. Send goes
 * through the main window's send handler and fails the test if any dialog or message box appears.
 * The send tests rely on /bin/sh, chmod and a python3 with pyftpdlib.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BendData;
using Xunit;
using static BendShape.Tests.BendDataTests;

namespace BendShape.Tests
{
    public class GCodeTests
    {
        /// <summary>Start, a 10 mm line, R20 to the right, R-30 to the left, a 5 mm line; cut at 0.</summary>
        static CBendProject SProject()
        {
            var p = new CBendProject();
            p.Figure.AddSegment_RadiusLen(0, 0);
            p.Figure.AddSegment_RadiusLen(0, 10);
            // The comment of segment 2 is written as "(N2 memo)".
            p.Figure.AddSegment_RadiusLen(20, 15).Comment = "memo";
            p.Figure.AddSegment_RadiusLen(-30, 12);
            p.Figure.AddSegment_RadiusLen(0, 5);
            // A cut length of 0 keeps every segment whole for the first checks.
            p.FixtureParams.GetParam(CFixtureParams.DefLine.CutLength).DVal = 0;
            p.Material = CBendMaterial.New_LoadFromCSV(WriteMaterialCsv("g.csv"));
            // Codes separated by ';' come out one per line, e.g. M54 then M57.
            p.Machine.PlusCode = "M54;M57";
            p.Machine.MinusCode = "M55;M56";
            p.Machine.StartCode = "G54";
            p.Machine.EndCode = "M05";
            p.Machine.FeedSpeedBase = 1000;
            // Becomes the "F500" on every A-axis move.
            p.Machine.FeedAMove = 500;
            return p;
        }

        [Fact]
        public void Generate_FollowsMaterialAndMachine()
        {
            var p = SProject();
            p.Machine.LoopCount = 2;
            var fn = Temp("g.ncd");
            p.GenerateGCode(fn, false, false);
            var g = File.ReadAllLines(fn);
            // LoopCount 2 writes two "(LOOP" markers; the first follows the start code.
            Assert.Equal(new[] { "%", "O0010", "G54", "(LOOP 1/2)" }, g.Take(4));
            Assert.Equal(new[] { "M05", "M30", "%" }, g.Skip(g.Length - 3));
            Assert.Equal(2, g.Count(l => l.StartsWith("(LOOP")));
            var m = p.Material;
            string A(double v) => "G90 G01 A" + v.ToString("F3") + " F500";
            int plus = Array.IndexOf(g, "M54"), minus = Array.IndexOf(g, "M55");
            Assert.True(plus > 0 && g[plus + 1] == "M57" && minus > plus && g[minus + 1] == "M56");
            // The A move three lines before the plus code is the straight segment's contact
            // position.
            Assert.Equal(A(m.PContactPosition), g[plus - 3]);                                   // 直線
            Assert.Equal(A(m.GetBendAxis_ContinuousProcess_FromRadius(20)), g[plus + 2]);      // 表の値
            Assert.Equal(A(m.GetBendAxis_FromRadiusChangePoint(20, -30)), g[minus + 2]);         // 側の切替
            // The X feed for the R20 segment is FeedSpeedBase × FeedPer(20) / 100, formatted F3.
            Assert.Equal("G91 G01 X15.000 F" + (1000 * m.FeedPerCalc.GetFeedPer(20) / 100).ToString("F3"), g[plus + 3]);
            Assert.Contains("(N2 memo)", g);
            Assert.DoesNotContain(g, l => l.StartsWith("(CAD#"));

            // The second argument adds a "(CAD#" comment for each segment; the first run above had
            // none.
            p.GenerateGCode(fn, true, false);
            Assert.Contains("(CAD#-1 CAD R=20.000 L=15.000 / CAL R=20.000 L=15.000 / FIX R=0.000 L=0.000 A=0.000)", File.ReadAllLines(fn));
            // 切断位置(20)が R20 の途中: その FIX L は分割後もX送りの合計に一度だけ入る
            p.FixtureParams.GetParam(CFixtureParams.DefLine.CutLength).DVal = 20;
            p.Figure.Segments[2].Length_Fix = 0.2;
            p.Machine.LoopCount = 1;
            p.GenerateGCode(fn, false, false);
            // The X moves add up to 10 + 15 + 12 + 5 + 0.2 = 42.2, so the 0.2 FIX length is
            // counted exactly once.
            Assert.Equal(42.2, File.ReadAllLines(fn).Where(l => l.StartsWith("G91 G01 X")).Sum(l => double.Parse(l.Split(' ')[2].Substring(1))), 6);
            p.Machine.GCodeStyle = 2;
            // Only GCodeStyle 1 is accepted; other values throw an Exception whose message
            // contains "1に設定".
            Assert.Contains("1に設定", Assert.Throws<Exception>(() => p.GenerateGCode(fn, false, false)).Message);
        }

        [Fact]
        public void FeedPer_AtAndBetweenItsRadii()
        {
            var f = new CFeedPerCalc(30, 40, 60, 100);
            // Traced from the expected values: for |r| ≤ 30 the result is 40 (10 and −30 alike).
            // For r = 45 it is 40 + (45 − 30) / (60 − 30) × (100 − 40) = 70. For r ≥ 60 it is 100,
            // and r = 0 also gives 100.
            Assert.Equal(new[] { 40.0, 40, 70, 100, 100, 100 }, new[] { 10, -30, 45, 60, 200, 0 }.Select(r => f.GetFeedPer(r)));
        }

        static void Send(CBendProject p, string gcode)
        {
            using (var frm = BendShapeTests.NewMainForm(p))
            {
                // Copies the machine settings into the form's controls, which the send handler
                // reads.
                Priv.Call(frm, "SetUI_FromMachineInfo");
                Priv.Get<TextBox>(frm, "TxtGCode").Text = gcode;
                // 失敗時のメッセージボックスは閉じて、失敗として報告する
                bool boxed = false;
                using (BendShapeTests.AnswerDialog<Form>(f => { boxed = true; f.Close(); }))
                    Priv.Call(frm, "GUI_SendGCode", null, EventArgs.Empty);
                Assert.False(boxed);
            }
        }

        [Fact]
        public void SendMethod2_ScriptExitZeroIsSuccess()
        {
            var p = SProject();
            var script = Temp("upload.sh");
            // The script uses relative names, so sent.nc appears in the temporary directory only
            // if it runs there, beside the send file "10".
            File.WriteAllText(script, "#!/bin/sh\ncp 10 sent.nc\nexit 0\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            p.Machine.TransMethod = "2";
            p.Machine.TransScript = script;
            p.Machine.SendFileName = Temp("10");
            // Removes a sent.nc left by an earlier run, so the assertion sees only this send.
            File.Delete(Temp("sent.nc"));
            Send(p, "G01 X1");
            Assert.Equal("G01 X1", File.ReadAllText(Temp("sent.nc")));
        }

        [Fact]
        public void SendMethod3_UploadsToFtp()
        {
            // Binding to port 0 gets a free port; the listener is stopped at once so the FTP
            // server can take it.
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            var root = Temp("ftp"); Directory.CreateDirectory(root); File.Delete(Path.Combine(root, "10"));
            var log = Temp("ftp.log");
            // pyftpdlib serves root with write permission (-w) for user u / pw, and its stderr log
            // goes to log.
            var srv = Process.Start(new ProcessStartInfo("/bin/sh", $"-c \"exec /usr/bin/python3 -m pyftpdlib -D -i 127.0.0.1 -p {port} -w -d {root} -u u -P pw 2>{log}\"") { UseShellExecute = false });
            try
            {
                // Gives the server time to start listening before the upload.
                Thread.Sleep(1500);
                var fn = Temp("ftp.nc");
                File.WriteAllText(fn, "G01 X2");
                Assert.True(Functions.FtpUpload("u", "pw", $"ftp://127.0.0.1:{port}/", "10", fn));
                Assert.Equal("G01 X2", File.ReadAllText(Path.Combine(root, "10")));
                Assert.Contains("<- PORT", File.ReadAllText(log));   // 既定はアクティブモード
            }
            finally { srv.Kill(); }
        }
    }
}
