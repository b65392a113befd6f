/*
 * Tests of the bend data library and the shared-memory link. They read a material CSV written by
 * WriteMaterialCsv and round-trip it through CSV and XML. They interpolate radius-to-axis tables
 * and round-trip a figure built by MakeFigure. They also run the compute steps with fixture
 * parameters, cut and rotate a figure, and run one request and answer through shared memory. Files
 * that need a path go through Temp, and two of the tests save and load under a comma-decimal
 * culture.
 */
using System;
using System.IO;
using BendData;
using IPC_SharedMem;
using MathNet.Spatial.Euclidean;
using Xunit;

namespace BendShape.Tests
{
    public class BendDataTests
    {
        /// <summary>
        /// All test files go into one folder under the system temp path. CreateDirectory does
        /// nothing when the folder exists, and a file with the same name is overwritten on the next
        /// run.
        /// </summary>
        internal static string Temp(string name)
        {
            var dir = Path.Combine(Path.GetTempPath(), "bendshape-tests");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// Each DATA row holds the axis value and then the radius: ",DATA,6,-10" loads as AxisValue
        /// 6 and Radius -10. The tests expect the load to succeed even with the unknown line after
        /// END-R.
        /// </summary>
        internal static string WriteMaterialCsv(string name, bool withStart = true, bool withPlus = true)
        {
            var lines = new System.Collections.Generic.List<string> {
                "Export Material File", "", "タイトル,TITLE,T1", "素材名称,NAME,\"Steel\"", "素材サイズ,SIZE,23.8", "メモ,MEMO,m",
                "", "", "", "", "", "" };
            // Leaving out START-R makes the loader throw with "N/未定義のマーカー", and leaving out the
            // R-P block makes it throw with "正のデータ数が0", as the asserts further down check.
            if (withStart) lines.Add("素材Rデータ開始,START-R");
            lines.AddRange(new[] { ",THICK,0.71", ",R-M", ",CONTACT-POS,0", ",#,POS,R", ",DATA,6,-10", ",DATA,3,-50" });
            if (withPlus) lines.AddRange(new[] { ",R-P", ",CONTACT-POS,-9.85", ",DATA,-16,10", ",DATA,-13,50" });
            lines.Add(",END-R");
            lines.Add(",GARBAGE-AFTER-END");
            var fn = Temp(name);
            File.WriteAllLines(fn, lines);
            return fn;
        }

        /// <summary>小数点がカンマのカルチャで実行する</summary>
        static void InCommaCulture(Action a)
        {
            var old = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE writes 12.5 as "12,5". The finally block restores the caller's culture even
            // when an assert inside fails.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { a(); }
            finally { System.Globalization.CultureInfo.CurrentCulture = old; }
        }

        [Fact]
        public void MaterialCsv_ReadsDescriptionMarkersAndBothTables()
        {
            var m = CBendMaterial.New_LoadFromCSV(WriteMaterialCsv("mat.csv"));
            Assert.Equal("T1", m.Desc.D_Title);
            Assert.Equal("Steel", m.Desc.D_Material);
            Assert.Equal("m", m.Desc.D_Memo);
            Assert.Equal(0.71, m.Thick, 6);
            Assert.Equal(-9.85, m.PContactPosition, 6);
            Assert.Equal(2, m.Table_M.Count);
            Assert.Equal(-10, m.Table_M[0].Radius, 6);
            Assert.Equal(6, m.Table_M[0].AxisValue, 6);
            Assert.Equal(50, m.Table_P[1].Radius, 6);
            Assert.Equal(-13, m.Table_P[1].AxisValue, 6);

            // 小数点がカンマのカルチャで保存して読み戻す。ピンギャップも残る。
            m.BendPinGap = 12.5;
            var de = Temp("mat-de.csv");
            // BendPinGap is not in the source CSV, so IsEqual passing shows that the value
            // survives the CSV save and reload.
            InCommaCulture(() => { m.SaveToCSV(de); Assert.True(m.IsEqual(CBendMaterial.New_LoadFromCSV(de))); });

            Assert.Contains("N/未定義のマーカー", Assert.Throws<Exception>(() => CBendMaterial.New_LoadFromCSV(WriteMaterialCsv("nostart.csv", withStart: false))).Message);
            Assert.Contains("正のデータ数が0", Assert.Throws<Exception>(() => CBendMaterial.New_LoadFromCSV(WriteMaterialCsv("noplus.csv", withPlus: false))).Message);
        }

        [Fact]
        public void Material_XmlRoundTrip_IsEqual()
        {
            var m = CBendMaterial.New_LoadFromCSV(WriteMaterialCsv("mat2.csv"));
            // Changing a feed table entry that the CSV never set checks that the XML file carries
            // it too.
            m.FeedPerCalc.RadiusFeedPerTable[1].Set(80, 90);
            var fn = Temp("mat.mwb_mat");
            m.SaveToFile(fn);
            var back = CBendMaterial.New_LoadFromFile(fn);
            Assert.True(m.IsEqual(back));
            // Changing a single axis value is enough to make IsEqual false.
            back.Table_P[0].AxisValue += 1;
            Assert.False(m.IsEqual(back));
        }

        [Fact]
        public void CalcAxisValueFromRadius_InterpolatesInsideAndRunsToContactPast()
        {
            var t = new CRadiusAxisTable("プラス側") { new CRadiusAxis(10, -16), new CRadiusAxis(50, -13) };
            // 30 lies halfway between the radii 10 and 50, so the result is halfway between -16
            // and -13: -16 + 0.5 × 3 = -14.5, linear in the radius.
            Assert.Equal(-14.5, t.CalcAxisValueFromRadius(30, -9.85), 6);
            // A radius below the smallest entry gives that entry's axis value.
            Assert.Equal(-16, t.CalcAxisValueFromRadius(5, -9.85), 6);
            // 100 is twice the largest radius: halfway in 1/R from -13 toward the contact position
            Assert.Equal(-9.85 + (-13 + 9.85) / 2, t.CalcAxisValueFromRadius(100, -9.85), 6);
            // A radius of 0 returns the contact position itself.
            Assert.Equal(-9.85, t.CalcAxisValueFromRadius(0, -9.85), 6);
            var m = new CRadiusAxisTable("マイナス側") { new CRadiusAxis(-10, 6), new CRadiusAxis(-50, 3) };
            // The minus side works the same with negative radii: -30 lies halfway between -10 and
            // -50, giving halfway between 6 and 3.
            Assert.Equal(4.5, m.CalcAxisValueFromRadius(-30, 0), 6);
            // An empty table throws instead of returning a value.
            Assert.Throws<Exception>(() => new CRadiusAxisTable("空").CalcAxisValueFromRadius(10, 0));
        }

        /// <summary>A 10 mm line, a right turn of R 20 over 90 degrees, then a 20 mm line.</summary>
        internal static CFigure MakeFigure()
        {
            var fig = new CFigure();
            // IdxCad is Count/2 at the time of adding, so the four points get CAD indices 0, 0, 1
            // and 1. A CrvVec x of -1/20 is read back as a radius of 20.
            void Add(double x, double y, Vector3D crv) => fig.Segments.Add(new CCurveSegment { EndPos = new Vector3D(x, y, 0), CrvVec = crv, IdxCad = fig.Segments.Count / 2 });
            Add(0, 0, new Vector3D(0, 0, 0));
            Add(10, 0, new Vector3D(0, 0, 0));
            Add(30, -20, new Vector3D(-1.0 / 20, 0, 0));
            Add(30, -40, new Vector3D(0, 0, 0));
            // Idx is set only after all points are added. Radius_CAD and Length_CAD, checked
            // below, hold their values after CalcPoints.
            for (int i = 0; i < fig.Segments.Count; i++) fig.Segments[i].Idx = i;
            fig.CalcPoints();
            return fig;
        }

        [Fact]
        public void Figure_XmlRoundTrip_KeepsGeometry()
        {
            var fig = MakeFigure();
            Assert.Equal(20, fig.Segments[2].Radius_CAD, 6);
            // The arc from (10,0) to (30,-20) with R 20 is a quarter turn: 2π × 20 / 4 = 10π.
            Assert.Equal(Math.PI * 10, fig.Segments[2].Length_CAD, 6);
            var fn = Temp("f.mwb_fig");
            CFigure back = null;
            InCommaCulture(() => { fig.SaveToFile(fn); back = CFigure.New_FromFile(fn); });
            Assert.Equal(4, back.Segments.Count);
            Assert.Equal(20, back.Segments[2].Radius_CAD, 4);
            Assert.Equal(30, back.Segments[2].EndPos.X, 4);
            // The total is 10 + 10π + 20 ≈ 61.416, compared to three decimals after the
            // comma-culture round trip.
            Assert.Equal(fig.CalcTotalLength(), back.CalcTotalLength(), 3);
        }

        [Fact]
        public void Compute_UsesFixtureThresholdsPercentagesAndFixes()
        {
            var fig = new CFigure();
            fig.AddSegment_RadiusLen(0, 0);
            fig.AddSegment_RadiusLen(10, 5);     // 鋭角 (<= 30)
            fig.AddSegment_RadiusLen(50, 5);     // 巻込
            var d = fig.AddSegment_RadiusLen(-200, 5);    // 鈍角 (>= 100)
            d.Radius_Fix = 1; d.Length_Fix = 2;
            var fp = new CFixtureParams();
            fp.Init();
            // The results below fit these values as percentage reductions. R 10 by 10 % gives 9, R
            // 50 by 20 % gives 40, and R -200 by 50 % gives -100, which Radius_Fix 1 turns into
            // -99. The lengths 5 + 5 + 5 plus Length_Fix 2 give 17.
            fp.GetParam(CFixtureParams.DefLine.PEikaku).DVal = 10;
            fp.GetParam(CFixtureParams.DefLine.PMakikomi).DVal = 20;
            fp.GetParam(CFixtureParams.DefLine.MDonkaku).DVal = 50;
            var adj = new CBendAdjustParam();
            fp.ToBendAdjust(adj);
            // The calls run in this order. Once Compute_End has run, Compute_With_RL_Fix throws,
            // as the last assert checks.
            fig.Compute_Begin();
            fig.Compute_Radius_ByAdjustParam(adj);
            fig.Compute_With_RL_Fix();
            fig.Compute_End();
            Assert.Equal(9, fig.Segments[1].Radius_Computed, 6);
            Assert.Equal(40, fig.Segments[2].Radius_Computed, 6);
            Assert.Equal(-99, fig.Segments[3].Radius_Computed, 6);
            Assert.Equal(17, fig.CalcTotalLength_Computed(), 6);
            Assert.Throws<Exception>(() => fig.Compute_With_RL_Fix());
        }

        [Fact]
        public void NewFromCutLength_SplitsAndRotates()
        {
            var fig = new CFigure();
            fig.AddSegment_RadiusLen(0, 0);
            fig.AddSegment_RadiusLen(0, 10);
            fig.AddSegment_RadiusLen(5, 20);
            // The lengths are 0, 10 and 20, so the total is 30. Cutting at 25 falls 15 into the
            // arc. The result starts with the arc's remaining 5, then a zero-length start point,
            // the 10 line and the arc's first 15, and the total stays 30.
            var cut = CFigure.New_FromCutLength(fig, 25);
            Assert.Equal(new[] { 0.0, 5, 0, 10, 15 }, cut.Segments.ConvertAll(s => Math.Round(s.Length_CAD, 6)));
            Assert.Equal(30, cut.CalcTotalLength(), 6);
            // A cut length past the total of 30 throws.
            Assert.Throws<Exception>(() => CFigure.New_FromCutLength(fig, 31));
        }

        [Fact]
        public void GetLengthPoint_MeasuresFromStart()
        {
            var fig = new CFigure();
            // No CalcPoints call is made: only EndPos and Length_CAD are set. Three along the line
            // from (0,0) to (10,0) gives (3,0), and dir is not checked.
            fig.Segments.Add(new CCurveSegment { EndPos = new Vector3D(0, 0, 0) });
            fig.Segments.Add(new CCurveSegment { EndPos = new Vector3D(10, 0, 0), Length_CAD = 10 });
            fig.GetLengthPoint(3, out var pos, out var dir);
            Assert.Equal(3, pos.X, 6);
            Assert.Equal(0, pos.Y, 6);
        }

        [Fact]
        public void SharedMemory_RequestAnswerHandshake()
        {
            using (var srv = new IPC_ShMemServer())
            using (var cli = new IPC_ShMemClient())
            {
                // Opening a name that no server has created returns false instead of throwing.
                Assert.False(new IPC_ShMemClient().Open("TEST_NONE"));
                Assert.True(srv.Open("TEST_SHM"));
                Assert.True(cli.Open("TEST_SHM"));
                Assert.False(srv.IsArrivedNewReq());
                cli.SetReq("SEL:1,2");
                Assert.True(srv.IsArrivedNewReq());
                // The first request gets id 1. Reading it with GetReq clears the new-request flag,
                // as the next assert shows.
                srv.GetReq(out int id, out string req);
                Assert.Equal(1, id);
                Assert.Equal("SEL:1,2", req);
                Assert.False(srv.IsArrivedNewReq());
                srv.SetAns("ACK:SEL:OK");
                Assert.True(cli.IsArrivedNewAns());
                cli.GetAns(out int aid, out string ans);
                // The answer comes back with the id of the request it answers.
                Assert.Equal((1, "ACK:SEL:OK"), (aid, ans));
                // A request of 129 characters is rejected with an exception.
                Assert.Throws<Exception>(() => cli.SetReq(new string('x', 129)));
                // 版数の異なるサーバには繋がらない
                var acc = System.IO.MemoryMappedFiles.MemoryMappedFile.OpenExisting("TEST_SHM").CreateViewAccessor();
                // Writing the int 2 at offset 528 of the shared mapping makes a new client's Open
                // throw with a message containing "バージョン".
                acc.Write(528, 2);
                Assert.Contains("バージョン", Assert.Throws<Exception>(() => new IPC_ShMemClient().Open("TEST_SHM")).Message);
            }
        }
    }
}
