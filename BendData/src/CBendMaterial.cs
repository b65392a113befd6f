/*
 * Models one bending material: safe and contact positions, thickness, pin radii, pin-to-support
 * center distances, and two radius-to-axis tables (Table_M for negative radii, Table_P for
 * positive). The constructor runs Init, so a new object has every field set to a default. Data
 * comes in three ways: from XML through XmlSerializer, from a marker-driven CSV whose layout
 * SaveToCSV writes and New_LoadFromCSV reads, or pair by pair through AddTable. The geometry
 * methods choose minus- or plus-side parameters by the sign of the radius. They turn a radius into
 * a bend-axis position either from the measured tables or from pin-and-circle contact geometry,
 * and GetBendAxis_PushValue returns the difference of the two.
 */
using System;
using System.Text;
using System.Globalization;
using System.Xml.Serialization;
using System.IO;


namespace BendData
{
    public class CBendMaterial
    {
        #region public ref

        //安全位置
        public double SafePosition;

        //接触位置
        public double PContactPosition;
        /// <summary>
        /// Minus-side counterpart of PContactPosition. The CSV CONTACT-POS marker under R-M sets
        /// it, and GetBendAxis_FromRadiusChangePoint requires it to be at least PContactPosition.
        /// </summary>
        public double MContactPosition;

        //速度決定の参照値
        public CFeedPerCalc FeedPerCalc ;
        //半径-位置テーブル
        public CRadiusAxisTable Table_M;
        /// <summary>
        /// Table_P is the positive-radius table: AddTable routes Radius &gt; 0 here and the CSV R-P
        /// marker selects it. GetBendAxis_ContinuousProcess_FromRadius uses it for radius 0 as well
        /// as for positive radii.
        /// </summary>
        public CRadiusAxisTable Table_P;

        /// <summary>
        /// 中立板厚
        /// </summary>
        public double Thick;
        /// <summary>
        /// BendPinGap is set by Init, by the CSV PIN-GAP marker and by XML.
        /// </summary>
        public double BendPinGap;


        //素材名称
        public MaterialDesc Desc = new MaterialDesc();
        /// <summary>
        /// Index 0 is the minus side and index 1 the plus side, for both this array and
        /// BendPinRadius. The CSV loader fills them under R-M and R-P, and the geometry methods
        /// index them by the sign of the radius.
        /// </summary>
        public double[] BendSupportCenterDist=new double[2];
        public double[] BendPinRadius = new double[2];
        #endregion

        //テーブルアクセス用
        [XmlIgnore]
        public CRadiusAxisTable []Table = new CRadiusAxisTable[2];

       
        #region コンストラクタ
        /// <summary>
        /// XmlSerializer also creates objects through this constructor, so elements missing from an
        /// XML file keep their Init defaults.
        /// </summary>
        public CBendMaterial()
        {
            Init();
        }

        /// <summary>
        /// Resets every field and replaces both tables with new empty ones, so any reference to an
        /// old table taken earlier no longer points at this material's data. With these defaults,
        /// Thick/2 plus the pin radius is 0.85 + 2.5 = 3.35 on each side.
        /// </summary>
        public void Init()
        {
            Desc.Init();
            this.SafePosition = 0;
            this.MContactPosition = 0;

            // With these defaults MContactPosition minus PContactPosition is 9.85, which meets the
            // non-negative span GetBendAxis_FromRadiusChangePoint requires.
            this.PContactPosition = -9.85;

            Table_M = new CRadiusAxisTable("マイナス側");
            Table_P = new CRadiusAxisTable("プラス側");

            // Table is marked XmlIgnore, so it is not saved. It must be rebuilt from Table_M and
            // Table_P whenever those fields are replaced. The XML serializer fills the tables created
            // here in place, so Table still holds the loaded data after XML load.
            Table[0] = Table_M;
            Table[1] = Table_P;


            //速度設定参照位置情報
            FeedPerCalc=
                new CFeedPerCalc(30.0, 40.0, 60.0, 100.0);

            Thick = 1.7;
            BendPinRadius[0]=2.5;
            BendPinRadius[1] = 2.5;

            BendPinGap = 16.0;

            BendSupportCenterDist[0]=8.07;
            BendSupportCenterDist[1]=8.02;
        }
        #endregion

        #region 等価比較

        /// <summary>
        /// Compares field by field and stops at the first difference. Doubles are compared within
        /// Torelance's epsilon and description strings after trimming. test must not be null. The
        /// Table array is not compared, since it only refers to Table_M and Table_P.
        /// </summary>
        public bool IsEqual(CBendMaterial test)
        {

            //素材の基本的記述部分
            if (!Desc.IsEqual(test.Desc)) return false;


            if (!Torelance.AreEquals_InEps(this.SafePosition,test.SafePosition))
                return false;

            if (!Torelance.AreEquals_InEps(this.MContactPosition,test.MContactPosition))
                return false;

            if (!Torelance.AreEquals_InEps(this.PContactPosition,test.PContactPosition))
                return false;

            if (!Table_M.IsEqual(test.Table_M)) return false;

            if (!Table_P.IsEqual(test.Table_P)) return false;

            if (!FeedPerCalc.IsEqual(test.FeedPerCalc)) return false;


            if (!Torelance.AreEquals_InEps(Thick, test.Thick))
                return false;

            if (!Torelance.AreEquals_InEps(BendPinGap, test.BendPinGap))
                return false;

            if (!Torelance.AreEquals_InEps(BendPinRadius[0], test.BendPinRadius[0]))
                return false;

            if (!Torelance.AreEquals_InEps(BendPinRadius[1], test.BendPinRadius[1]))
                return false;

            if (!Torelance.AreEquals_InEps(BendSupportCenterDist[0], test.BendSupportCenterDist[0]))
                return false;

            if (!Torelance.AreEquals_InEps(BendSupportCenterDist[1],test.BendSupportCenterDist[1]))
                return false;

            return true;
        }

        #endregion

        #region テーブル操作
        /// <summary>
        /// プラスとマイナスの登録位置に仕分けしてペアデータを登録
        /// </summary>
        /// <param name="Radius"></param>
        /// <param name="Axis"></param>
        public void AddTable(double Radius, double Axis)
        {
            // The pair is built as (Radius, Axis), as the CSV DATA branch builds it.
            var p = new CRadiusAxis(Radius, Axis); ;

            // The sign of Radius picks the table: (-12, 3.1) goes to Table_M and (12, -4.0) to
            // Table_P. Zero belongs to neither side and throws. Entries are appended in call order
            // until SortTable_ByRadius reorders them.
            if (Radius > 0)
            {
                Table_P.Add(p);
            }
            else if (Radius < 0)
            {
                Table_M.Add(p);
            }
            else
            {
                throw new Exception("Radius=0のデータは設定できません。");
            }
        }

        /// <summary>
        /// 固有の情報以外をクリア
        /// </summary>
        public void ClearTable()
        {
            // Only the two tables are emptied; positions, thickness, pin data and Desc are kept.
            Table_P.Clear();
            Table_M.Clear();        
        }

        public void SortTable_ByRadius()
        {
            Table_P.SortRadius();
            Table_M.SortRadius();
        }
        #endregion

        #region ファイル操作
        /// <summary>
        /// Desc.FileName is set before serializing, so the written XML holds the bare file name.
        /// FileMode.Create overwrites an existing file. The XmlIgnore Table array is not written.
        /// </summary>
        public void SaveToFile(string fn)
        {
            Desc.FileName = System.IO.Path.GetFileName(fn);
            var xs = new XmlSerializer(typeof(CBendMaterial));
            var writer = new System.IO.FileStream(fn, FileMode.Create);
            xs.Serialize(writer, this);

            writer.Close();
        }

        /// <summary>
        /// FileName is overwritten with the name the file was actually opened under, so a renamed
        /// file reports its new name rather than the stored one.
        /// </summary>
        public static CBendMaterial New_LoadFromFile(string fn)
        {
            CBendMaterial bm;
            var xs = new XmlSerializer(typeof(CBendMaterial));
            using (var reader = new System.IO.FileStream(fn, FileMode.Open))
            {
                bm = (CBendMaterial)xs.Deserialize(reader);
            }

            bm.Desc.FileName = System.IO.Path.GetFileName(fn);
            return bm;
        }



        /// <summary>
        /// Rows 1-2 are skipped, rows 3-6 take the description from the third column on, and rows 7-12
        /// are ignored. From row 13, the second column is a marker that drives a state machine: N
        /// waits for START-R, R reads markers until END-R, and after END-R further rows are
        /// ignored. Both tables must end up non-empty.
        /// </summary>
        public static CBendMaterial New_LoadFromCSV(string fn)
        {
            // Starting from a new CBendMaterial means every value the CSV does not set keeps its
            // Init default; this includes FeedPerCalc, which the CSV never carries.
            var ret = new CBendMaterial();

            ret.Desc.FileName = System.IO.Path.GetFileName(fn);

            // t is the table chosen by the last R-M or R-P marker. It stays null until one
            // appears, and START-R and END-R reset it. The scalar markers check it to tell
            // side-wide values from side-specific ones.
            CRadiusAxisTable t=null;

            // mode is 'N' before START-R, 'R' inside the data block, and '\0' after END-R; in '\0'
            // no branch matches, so later marker rows are skipped.
            char mode='N';
            //Nの間データ取得

            using (var rd=new StreamReader(fn))
            {
                // i counts physical lines from 1, blank ones included, so the row rules match the
                // row numbers SaveToCSV writes.
                int i=1;
                for (; !rd.EndOfStream; i++)
                {
                    var line = rd.ReadLine();
                    // Whitespace-only lines become empty and are skipped by the check below.
                    line = line.Trim();
                    //最低限のチェック
                    if (i > 2 && line != "")
                    {
                        // A plain comma split: a quoted field that contains a comma is not kept
                        // together, and quotes are stripped from each column afterwards.
                        var ss = line.Split(new char[] { ',' } );
                        if (ss.Length == 0) continue;

                        //',"A",でトリムされるのダブルコーテ－ションを除去する。
                        for (int j = 0; j < ss.Length; j++) ss[j] = ss[j].Trim(new char[] { '"' });

                        
                        // Only rows with at least three columns set the description. A shorter row
                        // 3-6 leaves that field empty. A comma in the text splits it, so the columns
                        // from the third on are joined again.
                        if (ss.Length >= 3 && i<=6)
                        {
                            // Example: 'x,TITLE,A,B,,' gives columns A, B, empty and empty, joined
                            // as 'A,B,,' and trimmed to 'A,B'. Trailing empty columns vanish, but
                            // a comma inside the text survives.
                            var val = string.Join(",", ss, 2, ss.Length - 2).TrimEnd(',');
                            if (i == 3) ret.Desc.D_Title = val;
                            else if (i == 4) ret.Desc.D_Material = val;
                            else if (i == 5) ret.Desc.D_Size = val;
                            else if (i == 6) ret.Desc.D_Memo = val;
                        }
                            //それなりの行数
                           else if (i>=13 && ss.Length >= 2)
                        {
                            //大文字にしてから見る
                            var type = ss[1].ToUpper();
                            // Rows whose marker column is empty or starts with # are comments;
                            // SaveToCSV's '#,POS,R' header row is skipped this way.
                            if (type == "" || type.StartsWith("#")) continue;

                            var t1 = "";
                            var t2 = "";

                            // t1 and t2 are the third and fourth columns upper-cased, or empty
                            // when absent. An empty string fails double.Parse, so a marker missing
                            // its value throws with the line number.
                            if (ss.Length >= 3 )
                            {
                                t1= ss[2].ToUpper();
                            }
                            if (ss.Length >= 4 )
                            {
                                t2 = ss[3].ToUpper();
                            }

                              
                            // In mode N, the first marker row from row 13 on must be START-R; any
                            // other marker aborts the load.
                            if (mode == 'N')
                            {
                                //モードがNの時は　"素材Rデータ開始"で始まっていること。   "素材Rデータ開始,START-R"
                                if (type == "START-R")
                                {
                                    mode = 'R';
                                    t = null;//
                                }
                                else
                                {
                                    throw new Exception(
                                      string.Format("Line{0}:N/未定義のマーカー:{1}", i, line));
                                }

                            }
                            else if (mode == 'R')
                            {
                                //半径-位置モードのとき
                                //テーブル指定
                                if (type == "R-M") t = ret.Table_M;
                                else if (type == "R-P") t = ret.Table_P;

                                else if (type == "END-R")
                                {
                                    // END-R clears t and ends mode R. Inside mode R, marker rows
                                    // that match no branch are ignored without error.
                                    mode = '\0'; t = null;

                                    //  "測定Rデータ終了,END-R"
                                }
                                else if (type == "THICK")
                                {
                                    //  "素材厚み,THICK," 
                                    try
                                    {
                                        // The value is parsed before the table check, and that
                                        // check throws inside the try, so a bad number and a THICK
                                        // after R-M or R-P end up as the same wrapped error.
                                        // Side-wide markers (THICK, PIN-GAP, SAFE-POS) must
                                        // therefore come before the first table marker, as
                                        // SaveToCSV writes them.
                                        var val = double.Parse(t1, CultureInfo.InvariantCulture);
                                        if (t != null)
                                        {
                                            throw new Exception("テーブルは指定できません");
                                        }
                                        ret.Thick = val;
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception(
                                          string.Format("Line{0}:R/THICK 異常:{1}:{2}",
                                          i, line, ex.Message));
                                    }

                                }
                                else if (type == "PIN-GAP")
                                {
                                    try
                                    {
                                        var val = double.Parse(t1, CultureInfo.InvariantCulture);
                                        if (t != null)
                                        {
                                            throw new Exception("テーブルは指定できません");
                                        }
                                        ret.BendPinGap = val;
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception(
                                          string.Format("Line{0}:PIN-GAP 異常:{1}:{2}",
                                          i, line, ex.Message));
                                    }

                                }
                                else if (type=="SAFE-POS")
                                {
                                    try
                                    {
                                        var val = double.Parse(t1, CultureInfo.InvariantCulture);
                                        if (t != null) throw new Exception("テーブルの指定が異常です。");
                                        ret.SafePosition = val;
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception(
                                          string.Format("Line{0}:SAFE-POS 異常:{1}:{2}",
                                          i, t1, ex.Message));
                                    }
                                    
                                }
                                else if (type=="BENDPIN-R")
                                {
                                    try{
                                        var val=double.Parse(t1, CultureInfo.InvariantCulture);
                                        // Side-specific values need a selected table: under R-P
                                        // they set index 1, under R-M index 0, and with no table
                                        // they throw. The bare catch rewraps any failure with only
                                        // the line number and value.
                                        if (t == ret.Table_P) ret.BendPinRadius[1] = val;
                                        else if (t == ret.Table_M) ret.BendPinRadius[0] = val;
                                        else throw new Exception("テーブルの指定が異常です。");

                                    }
                                    catch
                                    {
                                        throw new Exception(
                                          string.Format("Line{0}:BENDPIN-R 異常:{1}",
                                          i, t1));

                                    }

                                    //ベンドの接触半径指定
                                }
                                else if (type=="DIST")
                                {
                                    try
                                    {
                                        var val = double.Parse(t1, CultureInfo.InvariantCulture);
                                        // Same rule as BENDPIN-R: R-P writes index 1, R-M writes
                                        // index 0, and no selected table is an error.
                                        if (t==ret.Table_P) ret.BendSupportCenterDist[1]=val;
                                        else if (t==ret.Table_M) ret.BendSupportCenterDist[0]=val;
                                        else throw new Exception("テーブルの指定が異常です。");

                                    }
                                    catch
                                    {
                                        throw new Exception(
                                          string.Format("Line{0}:DIST 数値異常:{1}",
                                          i, t1));

                                    }

                                }
                                else if (type == "CONTACT-POS")
                                {

                                    //ベンドの接触位置指定
                                    try
                                    {
                                        var val = double.Parse(t1, CultureInfo.InvariantCulture);
                                        // Contact positions map R-P to PContactPosition and R-M to
                                        // MContactPosition.
                                        if (t==ret.Table_P) ret.PContactPosition=val;
                                        else if (t==ret.Table_M) ret.MContactPosition=val;
                                        else throw new Exception("テーブルの指定が異常です。");

                                    }
                                    catch
                                    {
                                        throw new Exception(
                                          string.Format("Line{0}:CONTACT-POS 数値異常:{1}",
                                          i, t1));
                                    }

                                }
                                else if (type=="DATA")
                                {

                                    // A DATA row before any R-M or R-P marker fails here, and the
                                    // error includes the whole line.
                                    if (t==null)
                                        throw new Exception(
                                          string.Format("Line{0}:DATA テーブル指定なし:{1}",
                                          i, line));

                                    try
                                    {
                                        // Example: ',DATA,5.2,-30' gives axis 5.2 and radius -30,
                                        // appended to whichever table t names.
                                        var axis = double.Parse(t1, CultureInfo.InvariantCulture);
                                        var radius = double.Parse(t2, CultureInfo.InvariantCulture);
                                        // The CSV column order is POS,R, as SaveToCSV writes it.
                                        var r = new CRadiusAxis(radius, axis);
                                        t.Add(r);

                                    }
                                    catch
                                    {
                                        throw new Exception(
                                          string.Format("Line{0}:DATA 数値形式が正しくありません。:{1}",
                                          i, line));

                                    }
                                }
                                //これ以降は予約

                            }

                        }
                    }
                } //End of for

                //決められた要素でインポート出来なければエラー
                if (ret.Table_M.Count == 0)
                {
                    // Both sides need at least one DATA row; a file without data under R-M or R-P
                    // is rejected even if every other marker parsed.
                    throw new Exception("読みだした Rの負のデータ数が0です。");
                }
                if (ret.Table_P.Count == 0)
                {
                    throw new Exception("読みだした Rの正のデータ数が0です。");
                }
                return ret;
            }//End of using
        }



        /// <summary>
        /// Writes the layout New_LoadFromCSV expects: a header row, a blank row, description rows
        /// 3-6, six blank rows 7-12, then the marker block from row 13. Side-wide values come
        /// before the R-M block because the loader rejects them once a table is selected.
        /// FeedPerCalc and FileName are not written.
        /// </summary>
        public void SaveToCSV(string fn)
        {            
            // The file is written in UTF-8, and numbers use the invariant culture, so a culture
            // with a comma decimal separator does not split the values.
            string F(double v) { return v.ToString(CultureInfo.InvariantCulture); }
            using (var sw=new StreamWriter(fn, false, Encoding.UTF8))
            {
                sw.WriteLine("Export Material File");
                sw.WriteLine("");

                // These four lines land on rows 3-6, where New_LoadFromCSV reads the third column.
                // Each description is written without quoting; the loader joins the columns from
                // the third on again.
                sw.WriteLine("タイトル,TITLE,"+Desc.D_Title);
                sw.WriteLine("素材名称,NAME," + Desc.D_Material);
                sw.WriteLine("素材サイズ,SIZE," + Desc.D_Size);
                sw.WriteLine("メモ,MEMO," + Desc.D_Memo);

                //7-12は保留
                for (int i = 7; i <= 12; i++)
                {
                    // The six blank lines keep START-R on row 13, the first row the loader reads
                    // markers from.
                    sw.WriteLine();
                }


                //以下はベンド装置に登録するテーブル情報（固定値） 位置・半径ペア

                //素材で"半径-位置"モード開始
                sw.WriteLine("素材Rデータ開始,START-R");
                sw.WriteLine("素材厚み,THICK," + F(Thick));
                sw.WriteLine("ピンギャップ,PIN-GAP," + F(BendPinGap));
                sw.WriteLine("安全開始位置,SAFE-POS," + F(SafePosition));

                //R-M
                sw.WriteLine("以下マイナス側領域,R-M");
                sw.WriteLine("ベンドピン半径,BENDPIN-R," + F(BendPinRadius[0]));
                sw.WriteLine("ベンドピンサポート心間,DIST," + F(BendSupportCenterDist[0]));
                sw.WriteLine("接触位置,CONTACT-POS," + F(MContactPosition));
                sw.WriteLine("実験データ開始,#,POS,R");

                for (int i = 0; i < this.Table_M.Count; i++)
                {
                    var v = Table_M[i];
                    var ss = F(v.AxisValue) + "," + F(v.Radius);
                    // The empty first column puts DATA in the marker column, and the axis is
                    // written before the radius, the POS,R order the loader reads.
                    sw.WriteLine(",DATA," + ss);
                }

                //R-P
                sw.WriteLine("以下マイナス側領域,R-P");
                sw.WriteLine("ベンドピン半径,BENDPIN-R," + F(BendPinRadius[1]));
                sw.WriteLine("ベンドピンサポート心間,DIST," + F(BendSupportCenterDist[1]));
                sw.WriteLine("接触位置,CONTACT-POS," + F(PContactPosition));

                for (int i = 0; i < this.Table_P.Count; i++)
                {
                    var v = Table_P[i];
                    var ss = F(v.AxisValue) + "," + F(v.Radius);
                    sw.WriteLine(",DATA," + ss);
                }

                //素材で"半径-位置"モード終了
                sw.WriteLine("測定Rデータ終了,END-R");
            }

            //保存出来たら、ファイル名を代入しておく
            Desc.FileName = System.IO.Path.GetFileName(fn);
        }

        #endregion

        #region 幾何学計算
        

        /// <summary>
        /// ベンドの原理系で、ベンド軸を求める 
        /// </summary>
        /// <param name="radius"></param>
        /// <returns></returns>
        public double GetBendAxis_ContinuousProcess_FromRadius(double radius)
        {
            // Radius 0 falls into the plus branch here, whereas YToBendAxis sends 0 to the minus
            // side and GetBendAxis_PinContact_WithCircle throws on it.
            if (radius < 0)
            {
                return Table_M.CalcAxisValueFromRadius(radius, MContactPosition);
            }
            else
            {
                return Table_P.CalcAxisValueFromRadius(radius, PContactPosition);
            }
        }


        public double RadiusContactY(double cad_r, double material_thick, 
            double pin_r, double x)
        {
            throw new NotImplementedException("実装されてません");
        }
        // TT半径 ＝＞TT座標値。
        public double YToBendAxis(double r, double y)
        {
            // Starts from the side's contact position and applies half the thickness plus the pin
            // radius, subtracted on the plus side and added on the minus side, then adds y. With
            // defaults and y = 0, r > 0 gives -9.85 - 3.35 = -13.2, and r ≤ 0 gives 0 + 3.35 =
            // 3.35.
            double s;
            if (r > 0)
            {
                s = this.PContactPosition - (this.Thick / 2 + this.BendPinRadius[1]) +y;
            }
            else
            {
                s = this.MContactPosition + (this.Thick / 2 + this.BendPinRadius[0])+y;
            }

            return s;
        }
        /// <summary>
        /// ある半径にたいして、ベンドピンを接触させる時ようの座標
        /// </summary>
        /// <param name="radius"></param>
        /// <returns></returns>
        public double GetBendAxis_PinContact_WithCircle(double radius)
        {

            // Takes the pin radius and support center distance of the side given by the radius
            // sign; zero has no side and throws.
            double r, y;
            if (radius > 0)
            {
                r = BendPinRadius[1];
                y = BendSupportCenterDist[1];
            }
            else if (radius < 0)
            {
                r = BendPinRadius[0];
                y = BendSupportCenterDist[0];

            }
            else
            {
                throw new NotImplementedException("GetBendAxis_Contact_FromRadius radius==0");
            }


            //r1+r2+t/2
            var v = Math.Abs(radius) + Thick / 2+r;
            // Worked example with defaults, radius 10: v = 10 + 0.85 + 2.5 = 13.35 and y = 8.02,
            // so zz = 178.2225 - 64.3204 = 113.9021, whose root is about 10.6725. Then z is about
            // 0.6725, and YToBendAxis gives -13.2 + 0.6725 ≈ -12.5275.
            double z;
            //y=とRの関係。
            var zz = v * v - y * y;

            //中心間距離 BendSupportCenterDistが小さいとエラー
            if (zz > 0)
            {
                // The root is taken positive for plus radii and negative for minus radii, then the
                // radius is subtracted. For radius -10 with defaults, sqrt(13.35² - 8.07²) ≈
                // 10.6347, so z ≈ -0.6347.
                var z2=Math.Sqrt(zz);
                if (radius>0)
                    z= z2- radius;
                else
                    z= -z2- radius;
            }
            else
            {
                // zz ≤ 0 means v does not exceed the center distance. With defaults on the plus
                // side this happens for radius up to about 8.02 - 3.35 = 4.67.
                throw new System.Exception(
                  "Rが小さすぎるため、計算できません:" +
                   System.Reflection.MethodInfo.GetCurrentMethod().Name);

            }
            return this.YToBendAxis(radius, z);
            

        }


        /// <summary>
        /// Starts from the pin-contact axis for prev_r. When the sign flips between prev_r and r,
        /// the span M - P (9.85 with defaults) is subtracted when moving to plus and added when
        /// moving to minus. The push value for r is then added. If either radius is zero the
        /// product is 0 and no shift applies, but prev_r = 0 already throws in the first call.
        /// </summary>
        public double GetBendAxis_FromRadiusChangePoint(double prev_r,double r)
        {
            var bb=GetBendAxis_PinContact_WithCircle(prev_r);
            if (prev_r* r <0) 
            {
                var span=this.MContactPosition-this.PContactPosition;
                if (span<0.0) 
                {
                    throw new Exception("計算：接触位置の位置関係エラー");   
                }
                if (r>0) bb-=span;
                else bb+=span;
            }
            return bb+GetBendAxis_PushValue(r);
        }

        /// <summary>
        /// ある半径にたいして、ベンドピンを半径Rの円周を通して、n押しこむ値
        /// GetBendAxis_ContinuousProcess_FromRadius 与えるベンド軸位置
        /// GetBendAxis_PinContact_WithCircle 要求するベンド軸位置
        /// この差分。
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public double GetBendAxis_PushValue(double r)
        {
            // Both calls must succeed, so r = 0, or a radius too small for the contact geometry,
            // throws from the second call.
            var a = this.GetBendAxis_ContinuousProcess_FromRadius(r);
            var b = this.GetBendAxis_PinContact_WithCircle(r);

            return a - b;
        }
        #endregion



        #region 以降評価用・まだ未実装
        /// <summary>
        /// Returns r·asin(c/r) with c the center distance of the radius's side; a radius within
        /// epsilon of zero throws. Plus-side example with defaults, radius 10: asin(0.802) is about
        /// 0.931, giving an arc of about 9.31. When c exceeds |radius|, Asin returns NaN and p
        /// takes a fixed constant instead, so the loop runs at most twice.
        /// </summary>
        internal double GetArcLengthFor_CenterDist(double radius)
        {
            //中心間距離BendSupportCenterDistの常数を考慮して、
            //上場の弧長を逆らいだす
            if (Torelance.IsZero_InEps(radius))
            {

                throw new Exception("弧長を求めようとしましたが、raduis=0です");
            }

            var r = Math.Abs(radius);
            double c;
            if (radius<0) c= BendSupportCenterDist[0];
            else c = BendSupportCenterDist[1];

            var p=Math.Asin(c/ r);
            for (; ; )
            {

                if (double.IsNaN(p))
                {
                    p = 0.9599310885968813;
                }
                else break;
            }
            var arc= r*p;
            return arc;
        }

        #endregion

        #region 素材記述
        /// <summary>
        /// Text description of a material; every field starts as an empty string and Init restores
        /// that.
        /// </summary>
        public class MaterialDesc
        {
            public string FileName = "";
            public string D_Title = "";
            public string D_Material = "";
            public string D_Size = "";
            public string D_Memo = "";

            /// <summary>
            /// Copies the five string references; desc must not be null.
            /// </summary>
            public void CopyFrom(MaterialDesc desc)
            {
                FileName = desc.FileName;
                D_Title = desc.D_Title;
                D_Material = desc.D_Material;
                D_Size = desc.D_Size;
                D_Memo = desc.D_Memo;
            }

            /// <summary>
            /// Puts each field on its own labelled line, with a newline after Memo as well.
            /// </summary>
            public string DescString()
            {
                return "FileName:" + FileName + Environment.NewLine
                    + "Title:" + D_Title + Environment.NewLine
                    + "Material:" + D_Material + Environment.NewLine
                    + "Size:" + D_Size + Environment.NewLine
                    + "Memo:" + D_Memo + Environment.NewLine;
            }

            public void Init()
            {
                FileName = "";
                D_Title = "";
                D_Material = "";
                D_Size = "";
                D_Memo = "";
            }

            /// <summary>
            /// Compares all five fields after trimming, so values that differ only in leading or
            /// trailing whitespace are equal. FileName is included, so the same data under another
            /// file name compares unequal. A null string on either side throws from Trim.
            /// </summary>
            public bool IsEqual(MaterialDesc test)
            {
                bool IsEq(string s1, string s2)
                {
                    return s1.Trim() == s2.Trim();
                }

                if (IsEq(FileName, test.FileName) &&
                    IsEq(D_Title, test.D_Title) &&
                    IsEq(D_Material, test.D_Material) &&
                    IsEq(D_Size, test.D_Size) &&
                    IsEq(D_Memo, test.D_Memo))
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

    }
}
