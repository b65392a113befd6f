/*
 * Keeps a bending project's shape, fixture corrections, material, machine settings and G-code
 * lines together, saves and loads them as one XML file, and writes G-code from them. Fields marked
 * XmlIgnore are not in the file and are rebuilt after loading: the material grid source, the dirty
 * flag and the filename. The figure needs AfterReadSerialize after loading and
 * BeforeWriteSerialize before saving. MaterialDataSource must be refreshed from Material whenever
 * Material is replaced, as Init, New_FromFile and both material imports do.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace BendData
{
    /// <summary>
    /// 曲げ加工編集 (.mwb_prj): 形状・全体修正・素材・加工機・Gコードをまとめて保存する
    /// </summary>
    public class CBendProject
    {
        public CFigure Figure;
        public CFixtureParams FixtureParams;
        public CBendMaterial Material;
        public CMachineInfo Machine;
        /// <summary>
        /// Never null after Init or New_FromFile, because a null array read from a file is replaced
        /// by an empty one.
        /// </summary>
        public string[] GCode;

        //素材グリッド用(保存しない)
        [XmlIgnore]
        public CMaterialDataSource MaterialDataSource = new CMaterialDataSource();
        [XmlIgnore]
        public bool IsDirty;
        [XmlIgnore]
        public string CurrentFilename = "";

        /// <summary>
        /// XmlSerializer in New_FromFile also creates the object through this parameterless
        /// constructor before reading the file into it.
        /// </summary>
        public CBendProject()
        {
            Init();
        }

        public void Init()
        {
            // Each saved part is replaced by a new object; FixtureParams needs its own Init call
            // after construction.
            Figure = new CFigure();
            FixtureParams = new CFixtureParams();
            FixtureParams.Init();
            Material = new CBendMaterial();
            MaterialDataSource.GetFromMaterial(Material);
            Machine = new CMachineInfo();
            GCode = new string[0];
            IsDirty = false;
            CurrentFilename = "";
        }

        /// <summary>
        /// FileMode.Open throws if the file does not exist; the project is marked clean under this
        /// name only after the figure and grid source are rebuilt.
        /// </summary>
        public static CBendProject New_FromFile(string fn)
        {
            var xs = new XmlSerializer(typeof(CBendProject));
            CBendProject p;
            using (var reader = new FileStream(fn, FileMode.Open))
            {
                p = (CBendProject)xs.Deserialize(reader);
            }
            p.Figure.AfterReadSerialize();
            p.MaterialDataSource.GetFromMaterial(p.Material);
            p.GCode = p.GCode ?? new string[0];
            p.CurrentFilename = fn;
            p.IsDirty = false;
            return p;
        }

        public void SaveToFile(string fn)
        {
            // Must run before Serialize so the figure is prepared for writing; FileMode.Create
            // overwrites an existing file.
            Figure.BeforeWriteSerialize();
            var xs = new XmlSerializer(typeof(CBendProject));
            using (var writer = new FileStream(fn, FileMode.Create))
            {
                xs.Serialize(writer, this);
            }
            CurrentFilename = fn;
            IsDirty = false;
        }

        public void ImportFigure(string fn)
        {
            Figure = CFigure.New_FromFile(fn);
            IsDirty = true;
        }

        public void ImportMaterial(string fn)
        {
            Material = CBendMaterial.New_LoadFromFile(fn);
            MaterialDataSource.GetFromMaterial(Material);
            IsDirty = true;
        }

        public void ImportCSVMaterial(string fn)
        {
            Material = CBendMaterial.New_LoadFromCSV(fn);
            MaterialDataSource.GetFromMaterial(Material);
            IsDirty = true;
        }

        public void ExportMaterial(string fn)
        {
            // Writes the material out without touching IsDirty or CurrentFilename.
            Material.SaveToFile(fn);
        }

        public void ImportMachine(string fn)
        {
            Machine = CMachineInfo.New_FromFile(fn);
            IsDirty = true;
        }

        public void ExportMachine(string fn)
        {
            Machine.SaveToFile(fn);
        }
        /// <summary>
        /// Formats with three decimals and an invariant culture, so the decimal mark is always '.',
        /// e.g. 12.3456 gives "12.346".
        /// </summary>
        static string F3(double v) { return v.ToString("F3", CultureInfo.InvariantCulture); }

        /// <summary>
        /// Splits on ';', CR and LF, trims each piece and drops pieces that are blank, e.g. "G00
        /// X0; M03\r\n " yields "G00 X0" and "M03".
        /// </summary>
        static IEnumerable<string> CodeLines(string codes)
        {
            foreach (var s in codes.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                if (s.Trim() != "") yield return s.Trim();
        }

        /// <summary>
        /// Gコードを生成してfileNameに書き出す。形状は切断位置で切り直し、再計算と同じ手順で補正する。
        /// 1セグメント1ブロック: A軸(G90, A軸移動速度)を位置決めしてから、送り(G91 X)を
        /// 基本加工速度×素材の速度％で行う。
        /// </summary>
        /// <param name="bComment">素材パラ補正の分析コメントを各ブロックに付ける</param>
        /// <param name="bMirror">切断時に形状を終端で反転複製する(CFigure.New_FromCutLength の is_mirror)</param>
        public void GenerateGCode(string fileName, bool bComment, bool bMirror)
        {
            // Any style other than 1 throws before a file is written.
            if (Machine.GCodeStyle != 1)
            {
                throw new Exception("Gコードスタイル(" + Machine.GCodeStyle + ")には対応していません。1に設定してください。");
            }
            var fig = CFigure.New_FromCutLength(Figure, FixtureParams.GetCutLength(), bMirror);
            var adj = new CBendAdjustParam();
            FixtureParams.ToBendAdjust(adj);
            // Compute_Begin and Compute_End enclose both compute steps, and finally runs
            // Compute_End even when a step throws.
            fig.Compute_Begin();
            try
            {
                fig.Compute_Radius_ByAdjustParam(adj);
                fig.Compute_With_RL_Fix();
            }
            finally
            {
                fig.Compute_End();
            }

            // Output order: program start "%" and number, the memo lines as comments, the start
            // code, LoopCount passes over the segments, then the end code, M30 and "%".
            var g = new List<string> { "%", "O0010" };
            foreach (var m in CodeLines(Machine.Memo)) g.Add("(" + m + ")");
            g.AddRange(CodeLines(Machine.StartCode));
            // LoopCount 0 or less writes no segment blocks.
            for (int loop = 1; loop <= Machine.LoopCount; loop++)
            {
                g.Add("(LOOP " + loop + "/" + Machine.LoopCount + ")");
                // Sign of the last arc's radius, 0 before the first arc; it is reset on each pass,
                // so the first arc of every pass emits its side code again.
                int side = 0;
                double prev_r = 0;
                // Starts at 1, so segment 0 never gets a block.
                for (int i = 1; i < fig.Segments.Count; i++)
                {
                    var s = fig.Segments[i];
                    double r = s.Radius_Computed;
                    // A zero-length segment is skipped without changing side or prev_r, so the
                    // block numbers N have gaps there.
                    if (Torelance.IsZero_InEps(s.Length_Computed)) continue;
                    g.Add("(N" + i + (string.IsNullOrEmpty(s.Comment) ? "" : " " + s.Comment) + ")");
                    if (bComment)
                    {
                        g.Add("(CAD#" + s.IdxCad + " CAD R=" + F3(s.Radius_CAD) + " L=" + F3(s.Length_CAD)
                            + " / CAL R=" + F3(r) + " L=" + F3(s.Length_Computed)
                            + " / FIX R=" + F3(s.Radius_Fix) + " L=" + F3(s.Length_Fix) + " A=" + F3(s.Bend_Add) + ")");
                    }
                    double a;
                    // A straight before any arc (side 0) uses the plus contact position, and a
                    // straight never changes side.
                    if (Torelance.IsZero_InEps(r))
                    {
                        //直線は現在の側の接触位置
                        a = side < 0 ? Material.MContactPosition : Material.PContactPosition;
                    }
                    else
                    {
                        int new_side = Math.Sign(r);
                        // With radii 50, 0, -30 the code emits PlusCode before 50, nothing for the
                        // straight, and MinusCode before -30.
                        if (new_side != side)
                        {
                            g.AddRange(CodeLines(new_side > 0 ? Machine.PlusCode : Machine.MinusCode));
                        }
                        // After a straight or at the start of a pass, the pair is (r, r);
                        // otherwise it is (previous radius, r), e.g. 40 then -20 gives (40, -20).
                        a = Material.GetBendAxis_FromRadiusChangePoint(Torelance.IsZero_InEps(prev_r) ? r : prev_r, r);
                        side = new_side;
                    }
                    s.Axis_Bend = a + s.Bend_Add;
                    // For example, a base of 1000 and a material percentage of 80 give a feed of
                    // 800; a straight uses the large-radius percentage.
                    s.Axis_Feed = Machine.FeedSpeedBase * Material.FeedPerCalc.GetFeedPer(r) / 100.0;
                    // Each block restates G90 or G91, so A is positioned absolutely and X is fed
                    // by the segment length from where it stands.
                    g.Add("G90 G01 A" + F3(s.Axis_Bend) + " F" + Machine.FeedAMove);
                    g.Add("G91 G01 X" + F3(s.Length_Computed) + " F" + F3(s.Axis_Feed));
                    prev_r = r;
                }
            }
            g.AddRange(CodeLines(Machine.EndCode));
            g.Add("M30");
            g.Add("%");
            File.WriteAllLines(fileName, g);
        }
    }
}
