/*
 * Loads the RhBend plug-in into a Rhino document built from text lines and runs its commands with
 * RhinoApp.RunScript. Prompt answers are fed through Console.In and written output is captured
 * from Console.Out. A timer fills each file dialog with the next given path. The tests then check
 * the objects added to the document, the saved material or figure files, and the stored
 * configuration.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BendData;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using RhBend;
using Xunit;
using static BendShape.Tests.BendDataTests;

namespace BendShape.Tests
{
    /// <summary>The plug-in on the Rhino stand-in, loaded as the host loads it (before any test touches its types).</summary>
    public class RhBendTests
    {
        // S字: 左回り R40 を 60、右回り R40 を 60（中心 (0,40) と (2*40*sin1.5, 40-2*40*cos1.5)）
        const string SCurve = "S rl 0,0 0 -40 60 40 60";

        public RhBendTests()
        {
            RhinoDoc.Create(null);
            // The settings key is deleted only while RhBend is not yet loaded in the process, so
            // the reset happens once, before the plug-in first starts.
            if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "RhBend")) Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(CBendRegistry.AppSubKey, false);
            RhinoHost.LoadPlugIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RhBend.rhp"));
        }

        static RhinoDoc Document(params string[] lines)
        {
            File.WriteAllLines(Temp("doc.txt"), lines);
            RhinoHost.ReadDocument(RhinoDoc.ActiveDoc, Temp("doc.txt"));
            return RhinoDoc.ActiveDoc;
        }

        /// <summary>Runs a command with these prompt answers, answering its file dialogs with the paths in turn; returns what it wrote.</summary>
        static string Run(string command, string answers, params string[] files)
        {
            var output = new StringWriter();
            var (stdin, stdout) = (Console.In, Console.Out);
            // Each prompt reads one line of answers, in order.
            Console.SetIn(new StringReader(answers));
            Console.SetOut(output);
            var answered = new System.Collections.Generic.List<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                // File dialogs show as forms of type "DialogForm". A dialog already answered is
                // skipped while it is still visible.
                var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm" && !answered.Contains(f));
                if (dlg == null || answered.Count >= files.Length) return;
                // The path is typed into the dialog's file-name box and its open/save button
                // clicked, both reached through non-public members.
                var fd = Priv.Get<FileDialog>(dlg, "owner");
                Priv.Get<ComboBox>(fd, "fileNameComboBox").Text = files[answered.Count];
                answered.Add(dlg);
                Priv.Get<Button>(fd, "openSaveButton").PerformClick();
            };
            timer.Start();
            // The console streams are restored and the timer disposed even if the script throws.
            try { RhinoApp.RunScript(command, true); }
            finally { timer.Dispose(); Console.SetIn(stdin); Console.SetOut(stdout); }
            return output.ToString();
        }

        /// <summary>
        /// Single throws unless exactly one object has the name.
        /// </summary>
        static ObjRef Named(string name) => new ObjRef(ProfileCut7.SKUtil.GetObjectsByName(RhinoDoc.ActiveDoc, name).Single());

        [Fact]
        public void PlotBendMaterial_PlotsTextPointsAndTwoPolylines()
        {
            var doc = Document();
            Run("PlotBendMaterial", "", WriteMaterialCsv("plot.csv"));
            Assert.Equal("T1", Cmd_PlotBendMaterial.MaterialFromCSV.Desc.D_Title);
            var objs = doc.Objects.ToList();
            Assert.Contains("T1", ((TextEntity)objs[0].Geometry).PlainText);
            Assert.Equal(new[] { (6.0, -10.0), (3, -50) }, objs.Skip(1).Take(2).Select(o => ((Point)o.Geometry).Location).Select(p => (p.X, p.Y)));
            var plus = (Curve)objs[6].Geometry;
            // Plotted with the axis value as X and the radius as Y, so the plus table runs from
            // (−16, 10) to (−13, 50).
            Assert.Equal((-16.0, 10.0, -13.0, 50.0), (plus.PointAtStart.X, plus.PointAtStart.Y, plus.PointAtEnd.X, plus.PointAtEnd.Y));
            Assert.Equal(7, objs.Count);
        }

        [Fact]
        public void ExportBendMaterial_SamplesBothCurvesEveryMillimetre()
        {
            Document("RM polyline 20,-10 20,-13.5", "RP polyline 5,10 8,14");
            // The description comes from this static material, so the exported title is "T1".
            Cmd_PlotBendMaterial.MaterialFromCSV = CBendMaterial.New_LoadFromCSV(WriteMaterialCsv("desc.csv"));
            var fn = Temp("export.mwb_mat");
            File.Delete(fn);
            Run("ExportBendMaterial", "RM\nRP\n", fn);
            // 下から上へ向きがそろえられる
            Assert.Equal(-13.5, Named("RM").Curve().PointAtStart.Y);
            var m = CBendMaterial.New_LoadFromFile(fn);
            Assert.Equal("T1", m.Desc.D_Title);
            // RM is 3.5 mm long and sampled every millimetre from its start at −13.5, plus its end
            // point at −10.
            Assert.Equal(new[] { -13.5, -12.5, -11.5, -10.5, -10 }, m.Table_M.Select(t => Math.Round(t.Radius, 6)));
            Assert.All(m.Table_M, t => Assert.Equal(20, t.AxisValue, 6));
            // RP runs from (5, 10) to (8, 14), a length of 5, so 1 mm steps raise Y by 0.8 each,
            // giving six samples. X, the axis value, ends at 8.
            Assert.Equal(new[] { 10, 10.8, 11.6, 12.4, 13.2, 14 }, m.Table_P.Select(t => Math.Round(t.Radius, 6)));
            Assert.Equal(8, m.Table_P.Last().AxisValue, 6);
        }

        [Fact]
        public void SetPointToFigure_GivesPinCentresOnTheOffsetArcs()
        {
            var doc = Document(SCurve);
            var pcurve = Named("S").Curve().ToArcsAndLines(0.01, 1, 0.1, 0);
            var fig = new CFigure();
            fig.MDim.CopyFrom(CBendMaterial.New_LoadFromCSV(WriteMaterialCsv("s.csv")));
            new Cmd_ExportBendData().SetPointToFigure_AndPlot(doc, new ObjRef(doc, doc.Objects.Add(pcurve)), pcurve, new CConfigRhBend(), fig);

            // スクリプトのオフセット曲線は名前で探される: P 側の曲線は M 側の前に名前を外されている
            Assert.Single(ProfileCut7.SKUtil.GetObjectsByName(doc, "bend_offset_name"));
            // 60 / 0.8 = 75 pieces per arc, twice, plus the start segment: n = 151.
            int n = 2 * (int)Math.Ceiling(60 / 0.8) + 1;
            Assert.Equal(n, fig.Segments.Count);
            var centres = new[] { new Point3d(0, 40, 0), new Point3d(80 * Math.Sin(1.5), 40 - 80 * Math.Cos(1.5), 0) };
            foreach (var s in fig.Segments.Skip(1))
            {
                // The first arc (IdxCad 0) has CAD radius −40 and the second 40.
                Assert.Equal(s.IdxCad == 0 ? -40 : 40, s.Radius_CAD, 6);
                var pin = Utils.ToPoint3d(s.BendPinCenterPos);
                // Integer n / 2 is 75, so along = (Idx − offset) × 0.8 mm from the start of the
                // segment's own arc.
                double along = (s.Idx - (s.IdxCad == 0 ? 0 : n / 2)) * 60.0 / (n / 2);
                // 外側へ 2.5 + 材料高さ 1.15 / 2 のオフセット曲線上
                if (along > 10) Assert.Equal(43.075, pin.DistanceTo(centres[s.IdxCad]), 6);
            }
            // One "Line:" and one "Point:" object is plotted per segment.
            Assert.Equal(new[] { n, n }, new[] { "Line:", "Point:" }.Select(k => doc.Objects.Count(o => o.Attributes.Name.StartsWith(k))));
        }

        [Fact]
        public void ExportBendData_RetriesAndSavesAFigureBendShapeImports()
        {
            Document("A rl 0,0 90 30 40");
            var fn = Temp("rh.mwb_fig");
            File.Delete(fn);
            // Answers P=1, M=−1 and division length 2, then picks curve A. The two file dialogs
            // get the material CSV and the output path.
            var log = Run("ExportBendData", "法線延長P=1\n法線延長M=-1\n曲線分割長=2\nA\n", WriteMaterialCsv("rh.csv"), fn);
            Assert.Contains("再計算発生", log);
            Assert.Contains("最終計算成功パラメータ　法線延長P=12 法線延長M=-12", log);
            Assert.Contains("ExportBendData: Success", log);
            var cnf = new CConfigRhBend();
            cnf.LoadFromRegistry();
            // The registry keeps the values typed in, not the retried 12 and −12.
            Assert.Equal((2, 1, -1), (cnf.DivideLen, cnf.HousenExtendP, cnf.HousenExtendM));
            Assert.False(RhinoDoc.ActiveDoc.Layers[RhinoDoc.ActiveDoc.Layers.FindByFullPath("ExportBendData", -1)].IsVisible);

            var p = new CBendProject();
            p.ImportFigure(fn);
            // A 40 mm arc cut every 2 mm gives 20 pieces plus the start segment: 21.
            Assert.Equal(21, p.Figure.Segments.Count);
            Assert.All(p.Figure.Segments, s => Assert.Equal(30, s.Radius_CAD, 2));
            Assert.Equal(40, p.Figure.Segments.Sum(s => s.Length_CAD), 2);
        }

        [Fact]
        public void EndCurve_ByLength_AlignToStartPoint_EndsTangentAtTheStart()
        {
            var doc = Document(SCurve);
            var s = Named("S").Curve();
            // Asks for the last 11 mm of the curve, moved so that it ends at the curve's start
            // point.
            var tail = Cmd_ExportBendData.EndCurve_ByLength_AlignToStartPoint(doc, s, 11);
            Assert.Equal(11, tail.GetLength(), 9);
            Assert.Equal(0, tail.PointAtEnd.DistanceTo(s.PointAtStart), 9);
            // The tail's end tangent equals the curve's start tangent, so the two join smoothly.
            Assert.Equal(0, (tail.TangentAt(tail.Domain.T1) - s.TangentAt(s.Domain.T0)).Length, 9);
            // 末端の右回りの円弧の形のまま
            Assert.Equal(1 / 40.0, tail.CurvatureAt(tail.Domain.T0).Length, 9);
        }
    }
}
