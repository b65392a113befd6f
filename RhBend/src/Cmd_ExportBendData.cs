/*
 * Turns an open curve picked in Rhino into a bend figure file. RunCommand reads options and a
 * material file, makes a hidden work layer current, converts the curve to arcs and lines, and
 * calls SetPointToFigure_AndPlot up to three times, widening HousenExtendP and HousenExtendM after
 * each BendError_FigureCalc. SetPointToFigure_AndPlot samples the curve into fig.Segments and lets
 * fig.CalcPoints work on them. It offsets the curve to both sides through OffsetCurveBothSide and
 * OffsetCurve_Script, then intersects one line per point with an offset curve to set
 * BendPinCenterPos. Every curve, line and point it plots goes onto the current layer, and the
 * figure is then saved to a file the user chooses.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Windows.Forms;

using System.Drawing;
using System.IO;

using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Rhino.DocObjects;
using Rhino.Collections;
using Rhino.Input;
using Rhino.Input.Custom;

using BendData;


namespace RhBend
{
    /// <summary>
    /// ScriptRunner is the RhinoCommon command style for commands that run other Rhino commands
    /// through scripts while they execute.
    /// </summary>
    [Rhino.Commands.CommandStyle(Style.ScriptRunner)]
    public class Cmd_ExportBendData : Command
    {

        public Cmd_ExportBendData()
        {
            // Rhino only creates one instance of each command class defined in a
            // plug-in, so it is safe to store a refence in a static property.
            Instance = this;
        }

        ///<summary>The only instance of this command.</summary>
        public static Cmd_ExportBendData Instance
        {
            get; private set;
        }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName
        {
            get { return "ExportBendData"; }
        }


        //例外 BendError_FigureCalc が発生したら　config.HousenExtendP,config.HousenExtendMを書き換えて再実行する。
        //法線交点が見つからなかったことが原因。出現頻度を減らす方法見つかるまでの暫定対策
        public void SetPointToFigure_AndPlot(RhinoDoc doc, ObjRef pcurve_ref, PolyCurve pcurve, CConfigRhBend config, CFigure fig)
        {
            // Refills fig.Segments from scratch on each call, so RunCommand can call it again
            // after a failure, though objects plotted by an earlier attempt stay in the document.
            // A point whose line meets neither offset curve throws BendError_FigureCalc, which
            // RunCommand answers by retrying with wider extensions. A straight point throws a
            // plain Exception, which ends the run.
            WriteLine($"計算開始>> 曲線分割長={config.DivideLen} 曲線端接続長={config.ContactPos_TailLen} 法線延長P={config.HousenExtendP} 法線延長M={config.HousenExtendM}");

            // Running index over the sample points of all segments, stored in each
            // CCurveSegment.Idx.
            int PointIndex = 0;
            Vector3d zAxis = Vector3d.ZAxis;

            fig.Segments.Clear();

            //マシンから指定されたオフセットの余白を考慮して内側・外側にオフセットした曲線を得る。
            Curve offsetP, offsetM, offsetP1, offsetM1;
            List<Guid> plotGuids = new List<Guid>();
            {
                // Both offsets add half of MaterialHeight to BPRp or BPRm. OffsetCurveBothSide
                // takes absolute values and places the side point for P to the left of the start
                // tangent and for M to the right.
                double offset = fig.MDim.MaterialHeight / 2;
                OffsetCurveBothSide(doc, pcurve_ref, fig.MDim.BPRp + offset, fig.MDim.BPRm + offset, out offsetP, out offsetM);


                // Length of the trimmed copies made by EndCurve_ByLength_AlignToStartPoint; e.g.
                // Dp = 12 and Dm = 8 give 15. Each point tries these copies first and uses the
                // full offsets only after a miss.
                double max_line_length = Math.Max(fig.MDim.Dp, fig.MDim.Dm) + 3;
                offsetP1 = EndCurve_ByLength_AlignToStartPoint(doc, offsetP, max_line_length);
                offsetM1 = EndCurve_ByLength_AlignToStartPoint(doc, offsetM, max_line_length);

                // The trimmed copies are plotted in red as P0 and M0, so they can be checked
                // against the lines and points plotted below.
                Guid guid = doc.Objects.AddCurve(offsetP1);
                plotGuids.Add(guid);
                RhinoObject rhobj1 = (new ObjRef(doc, guid).Object());
                rhobj1.Attributes.ObjectColor = System.Drawing.Color.Red;
                rhobj1.Attributes.ColorSource = ObjectColorSource.ColorFromObject;
                rhobj1.Attributes.Name = $"P0";
                rhobj1.CommitChanges();
                guid = doc.Objects.AddCurve(offsetM1);
                plotGuids.Add(guid);
                RhinoObject rhobj2 = (new ObjRef(doc, guid).Object());
                rhobj2.Attributes.ObjectColor = System.Drawing.Color.Red;
                rhobj2.Attributes.ColorSource = ObjectColorSource.ColorFromObject;
                rhobj2.Attributes.Name = $"M0";
                rhobj2.CommitChanges();
            }


            // Samples every segment of the arc-and-line polycurve, and the points of all segments
            // go into one flat fig.Segments list in curve order.
            for (int i_curve = 0; i_curve < pcurve.SegmentCount; i_curve++)
            {
                //各セグメントをdとvで表現する。  vは四角波のイメージ rはベクトルを使った距離
                //CAD曲線を等分割してスプライン曲線に分解する（これをセグメントと呼ぶ）
                Curve segment = pcurve.SegmentCurve(i_curve);
                Interval domain = segment.Domain;
                // The divide count below is ceil(seg_len / DivideLen), so no division is longer
                // than DivideLen; e.g. seg_len 25 with DivideLen 2 gives ceil(12.5) = 13.
                double seg_len = segment.GetLength();

                //分割数:等分割したときに分割長がDivideLenをこえない数にする。（二乗錐線近似が30点を越えると近似点が増えない対策）
                int iDivideCount = Convert.ToInt32(Math.Ceiling(seg_len / config.DivideLen));
                // Dividing the curvature vector by its squared length gives a vector whose length
                // is the radius 1/|k| at the segment start; e.g. a curvature length of 0.05 gives
                // a radius of 20.
                Vector3d curve_vec = segment.CurvatureAt(domain[0]);
                double curve_rad = curve_vec.Length;
                Vector3d vecV0 = curve_vec / (curve_rad * curve_rad); //位置P0を中心とする円に対するこの位置の単位方向ベクトルを求める
                double vecV0Len = vecV0.Length;

                // A segment whose starting radius is below three times BPRp gets twice as many
                // divisions, e.g. 13 becomes 26. On a straight segment the curvature is zero, the
                // division above gives NaN and this comparison is false, so the count is not
                // doubled.
                if (vecV0Len < fig.MDim.BPRp * 3) //t2r V2L.1（とりあえず伸ばして様子をみる)
                {
                    iDivideCount *= 2;
                }
                //区間を等分割
                double[] array = segment.DivideByCount(iDivideCount, false);
                List<double> divParams = new List<double>();

                // The domain start is added only for the first segment. Each later segment starts
                // where the previous one ended, and that end was already added, so joint points
                // appear once.
                if (i_curve == 0)
                {
                    divParams.Add(domain[0]);
                }
                // A null result leaves just the segment end, plus the start for the first segment.
                if (array != null)
                {
                    divParams.AddRange(array);
                }
                divParams.Add(domain[1]);

                for (int i_div = 0; i_div < divParams.Count; i_div++)
                {

                    //曲線上の位置、タンジェント方向（単位ベクトル）、曲率ベクトルを求める
                    double t = divParams[i_div];
                    // The tangent is unitized, but the curvature vector is kept as returned: its
                    // length is the curvature, not the radius.
                    Point3d point = segment.PointAt(t);
                    Vector3d vecTanN = segment.TangentAt(t);
                    vecTanN.Unitize();
                    Vector3d vecV = segment.CurvatureAt(t);

                    CCurveSegment cs = new CCurveSegment();
                    cs.EndPos = Utils.ToVector3D(point);
                    cs.TanVec = Utils.ToVector3D(vecTanN);
                    cs.CrvVec = Utils.ToVector3D(vecV);
                    // Idx counts across all segments, while IdxCad keeps the index of the
                    // polycurve segment the point came from.
                    cs.Idx = PointIndex++;
                    cs.IdxCad = i_curve;

                    fig.Segments.Add(cs);
                }
            }

            // Must run after every sample has been added and before the loop below reads
            // Radius_CAD from each segment.
            fig.CalcPoints();

            {   //計算結果の図示
                // Starts true, so each point first tries the trimmed offsets P1 or M1. After the
                // first miss it becomes false and stays false, so all later points use the full
                // offsets and any further miss throws at once.
                bool isInside = true;
                WriteLine($"Calc Point Count =" + fig.Segments.Count);
                for (int k = 0; k < fig.Segments.Count; k++)
                {

                    CCurveSegment point = fig.Segments[k];

                    Point3d pt = Utils.ToPoint3d(point.EndPos);
                    Vector3d vectorT = Utils.ToVector3d(point.TanVec);
                    vectorT.Unitize(); //念のため

                    double spring_len;
                    Vector3d vectorH = new Vector3d(vectorT);
                    Curve offset_inout_crv = null;
                    // A positive Radius_CAD selects Dp, a normal turned +90° about Z and the P
                    // offsets. A negative one selects Dm, -90° and the M offsets. A radius within
                    // Torelance's epsilon of zero leaves spring_len at 0.
                    if (Torelance.IsZero_InEps(point.Radius_CAD))
                    {
                        spring_len = 0;
                    }
                    else
                    {
                        if (point.Radius_CAD > 0)
                        {
                            spring_len = fig.MDim.Dp;
                            vectorH.Rotate(Math.PI / 2, zAxis);  //直角を法線方向と仮定
                            if (isInside)
                            {
                                offset_inout_crv = offsetP1;
                            }
                            else
                            {
                                offset_inout_crv = offsetP;
                            }
                        }
                        else
                        {
                            spring_len = fig.MDim.Dm;
                            vectorH.Rotate(-Math.PI / 2, zAxis); //直角を法線方向と仮定
                            if (isInside)
                            {
                                offset_inout_crv = offsetM1;
                            }
                            else
                            {
                                offset_inout_crv = offsetM;
                            }
                        }

                    }

                    // A plain Exception rather than BendError_FigureCalc, so RunCommand does not
                    // retry and ends the command.
                    if (spring_len == 0) //曲率0の直線部分は計算対象外とする。
                    {
                        throw new Exception("曲率=0(直線)の点は計算できません。");
                    }

                    // The line is built at a point moved spring_len back along the tangent; e.g.
                    // Dp = 12 at (50,0,0) with tangent (1,0,0) gives (38,0,0).
                    Point3d spring_pt = pt - spring_len * vectorT;

                    Point3d line_pt_start = spring_pt + config.HousenExtendP * vectorH;
                    Point3d line_pt_end = spring_pt + config.HousenExtendM * vectorH;

                    Line line = new Line(line_pt_start, line_pt_end);
                    {
                        // Every line is plotted, named by its point index, whether or not an
                        // intersection is found.
                        Guid guid = doc.Objects.AddLine(line);
                        RhinoObject rhobj3 = (new ObjRef(doc, guid).Object());

                        rhobj3.Attributes.Name = $"Line:{k}";
                        rhobj3.CommitChanges();
                        plotGuids.Add(guid);
                    }

                    if (offset_inout_crv != null)
                    {
                        Curve lineCurve = new LineCurve(line);
                        // Of all crossings with the offset curve, the one closest to spring_pt is
                        // kept.
                        if (GetNearestPoint_FromPt_IntersectPoints(spring_pt, offset_inout_crv, lineCurve, out Point3d nearest_pt)) //プロットしてみて異常なく求まっているのをたしかめる
                        {
                            point.BendPinCenterPos = Utils.ToVector3D(nearest_pt);
                            Guid guid = doc.Objects.AddPoint(nearest_pt);
                            RhinoObject rhobj4 = (new ObjRef(doc, guid).Object());

                            rhobj4.Attributes.Name = $"Point:{k}";
                            rhobj4.CommitChanges();
                            plotGuids.Add(guid);
                        }
                        else
                        {
                            WriteLine($"交点なし : k={k}");
                            bool isSolved = false;
                            //P側とM側のどちらかで求まらなかったとき、反対側の曲線で計算してみる。
                            if (isInside)
                            { //外側戦でのみ実施して内側と外側のカウントをインクリメントさせないまま、交わらないと判定されたら中断する。
                                // Set before the retry and never reset, so even when this point is
                                // solved here, every later point switches to the full offsets.
                                isInside = false;
                                if (point.Radius_CAD > 0)
                                {
                                    offset_inout_crv = offsetP;
                                }
                                else
                                {
                                    offset_inout_crv = offsetM;
                                }

                                if (GetNearestPoint_FromPt_IntersectPoints(spring_pt, offset_inout_crv, lineCurve, out Point3d nearest_pt2)) //プロットしてみて異常なく求まっているのをたしかめる
                                {
                                    point.BendPinCenterPos = Utils.ToVector3D(nearest_pt2);
                                    Guid guid = doc.Objects.AddPoint(nearest_pt2);
                                    RhinoObject rhobj5 = (new ObjRef(doc, guid).Object());

                                    rhobj5.Attributes.Name = $"Point:{k}";
                                    rhobj5.CommitChanges();
                                    plotGuids.Add(guid);

                                    isSolved = true;
                                }

                            }
                            // This throw makes RunCommand widen HousenExtendP and HousenExtendM
                            // and rerun the whole method from the start.
                            if (isSolved == false)
                            {
                                //計算継続は不能なので中断。
                                throw new BendError_FigureCalc($"交点なし（延長再計算):k={k}");
                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// ある点に一番近い点を返す
        /// </summary>
        /// <param name="base_pt">基準となる点</param>
        /// <param name="check_pts">検索対象集合</param>
        /// <returns></returns>
        public static bool GetNearestPoint(Point3d base_pt, List<Point3d> check_pts, out Point3d nearest_pt)
        {
            // Returns false for an empty list or when no point lies closer than the 10000000
            // starting distance. On a tie the first nearest point is kept, because the comparison
            // is strict.
            bool catch_point = false;
            double r_min = 10000000;
            nearest_pt = new Point3d(0, 0, 0);
            foreach (var pt in check_pts)
            {
                Vector3d v = pt - base_pt;
                if (r_min > v.Length)
                {
                    r_min = v.Length;
                    nearest_pt = pt;
                    catch_point = true;
                }
            }
            return catch_point;
        }
        /// <summary>
        /// ある点に一番近い界と点を返す
        /// </summary>
        /// <param name="ptNearestFrom">この点にもっとも近い交点を求める</param>
        /// <param name="c1">曲線</param>
        /// <param name="c2">曲線と交差する曲線</param>
        /// <param name="result_pt">求められた交点の座標</param>
        public static bool GetNearestPoint_FromPt_IntersectPoints(Point3d ptNearestFrom, Curve c1, Curve c2, out Point3d result_pt)
        {
            // result_pt stays at the origin whenever false is returned.
            result_pt = new Point3d(0, 0, 0);

            var pts = IntersectCurves(c1, c2);
            if (pts.Count == 0)
            {
                return false;
            }

            return GetNearestPoint(ptNearestFrom, pts, out result_pt);
        }


        public static List<Point3d> IntersectCurves(Curve curveA, Curve curveB)
        {
            //曲線交点を計算し、リストに格納
            List<Point3d> pts_out = new List<Point3d>();
            //     * http://developer.rhino3d.com/api/RhinoCommon/html/M_Rhino_Geometry_Intersect_Intersection_CurveCurve_2.htm
            CurveIntersections x = Intersection.CurveCurve(curveA, curveB, 0.001, 0);
            // Uses tolerance 0.001 and overlap tolerance 0. Only PointA, the point on curveA, is
            // collected, so an overlap contributes just its point on curveA.
            if (x != null)
            {
                for (int i = 0; i < x.Count; i++)
                {
                    IntersectionEvent xp = x[i];
                    pts_out.Add(xp.PointA);
                }
            }
            return pts_out;
        }




        /// <summary>
        /// 開始座標
        /// 曲線の方向ベクトルを取得する
        /// </summary>
        /// <param name="crv"></param>
        /// <returns>（開始座標 , 方向ベクトル）</returns>
        public void GetStartPosTan(Curve crv, out Point3d pos, out Vector3d tan)
        {
            // Point and tangent at the domain start; OffsetCurveBothSide unitizes the tangent
            // again after the call.
            var intrval = crv.Domain;
            pos = crv.PointAt(intrval.T0);
            tan = crv.TangentAt(intrval.T0);
        }


        public void OffsetCurveBothSide(RhinoDoc doc, ObjRef crv_ref, double ofsP, double ofsM, out Curve crvP, out Curve crvM)
        {
            // Keeps only the first curve when the offset produced several, and gives null when it
            // produced none.
            Curve GetOne_AddCurve(Curve[] curves)
            {
                if (curves.Length > 0)
                {
                    return curves[0];
                }
                return null;
            }


            //曲線の始点とその方向ベクトル 
            GetStartPosTan(crv_ref.Curve(), out Point3d start_pt, out Vector3d start_vec);
            // A unit tangent makes housen_vec below exactly offset_dist long.
            start_vec.Unitize();

            //外側　スプリングバック量ofsとその面の裏面幅の半分を足してオフセットする
            Curve OffsetProc(double housen_angle, double offset_dist)
            {
                // The side point passed to the offset script lies offset_dist from the curve
                // start, along the tangent turned by housen_angle; e.g. start (0,0,0), tangent
                // (1,0,0), +90° and distance 4 give (0,4,0).
                Vector3d housen_vec = new Vector3d(start_vec);
                housen_vec.Rotate(housen_angle, Vector3d.ZAxis);
                housen_vec *= offset_dist; //曲線の開始位置から法線方向へ移動してから外側へオフセットする
                                           //オフセット曲線
                Curve[] offset_curve = OffsetCurve_Script(doc, crv_ref, offset_dist, start_pt + housen_vec);

                if (offset_curve != null)
                {
                    return GetOne_AddCurve(offset_curve);
                }
                return null;
            }

            //外側　スプリングバック量ofsとその面の裏面幅の半分を足してオフセットする
            crvP = OffsetProc(Math.PI / 2, Math.Abs(ofsP));

            //内側
            crvM = OffsetProc(-Math.PI / 2, Math.Abs(ofsM));
        }

        /// <summary>
        /// 選択した曲線を指定した距離でオフセットする
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="base_curve_obj"></param>
        /// <param name="distance"></param>
        /// <param name="side_pt"></param>
        /// <returns></returns>
        public static Curve[] OffsetCurve_Script(RhinoDoc doc, ObjRef base_curve_obj, double distance, Point3d side_pt)
        {
            // The argument string is the object id, the distance and the side point in their
            // ToString forms, followed by the fixed name used to look up the result afterwards.
            string commandScript =
            $"{base_curve_obj.ObjectId.ToString()} " +
            $"{distance.ToString()} " +
            $"{side_pt.ToString()} " +
            $"bend_offset_name";

            // Returns null when the script run reports failure. Otherwise every document object
            // named bend_offset_name at that moment is returned as a curve.
            if (RhBendPlugIn.Instance.RunModule("BendOffsetCurve", commandScript))
            {
                //生成したオブジェクトを探す。
                List<RhinoObject> filterd = ProfileCut7.SKUtil.GetObjectsByName(doc, "bend_offset_name");
                WriteLine($"オフセット後の生成曲線の数=" + filterd.Count);

                List<Curve> crv = new List<Curve>();

                for (int j = 0; j < filterd.Count; j++)
                {
                    ObjRef objRef = new ObjRef(filterd[j]);
                    crv.Add(objRef.Curve());
                }
                //プロットしていない。

                return crv.ToArray();
            }

            return null;
        }

        //参考にしたサイトの曲線の２次元オフセットコード（参照用;色々コーディング練習をしてたコードがあったので変更して保管） 
        public static Result OffsetCurve(RhinoDoc doc)
        {
            // Interactive use of OffsetCurve_Script with a fixed distance of 5 and a picked side
            // point; the returned curves are not used.
            ObjRef obj_ref;
            var rc = RhinoGet.GetOneObject("Select Curve", false, ObjectType.Curve, out obj_ref);
            if (rc != Result.Success)
            {
                return rc;
            }

            var crv = obj_ref.Curve();
            if (crv == null)
            {
                return Result.Nothing;
            }

            Point3d side_pt;
            rc = RhinoGet.GetPoint("Select Side", false, out side_pt);

            if (rc != Result.Success)
            {
                return rc;
            }

            if (side_pt == Point3d.Unset)
            {
                return Result.Nothing;
            }

            OffsetCurve_Script(doc, obj_ref, 5, side_pt);

            doc.Views.Redraw();

            return Result.Success;
        }


        /// <summary>
        /// Lets the user pick exactly two curves and plots their intersections. The bend
        /// calculation uses the list-returning overload instead.
        /// </summary>
        public static Result IntersectCurves(RhinoDoc doc)
        {
            var go = new GetObject();
            go.SetCommandPrompt("Select two curves");
            go.GeometryFilter = ObjectType.Curve;
            go.GetMultiple(2, 2);
            if (go.CommandResult() != Result.Success)
            {
                return go.CommandResult();
            }


            var curveA = go.Object(0).Curve();
            var curveB = go.Object(1).Curve();
            if (curveA == null || curveB == null)
            {
                return Result.Failure;
            }

            var x = Intersection.CurveCurve(curveA, curveB, 0.001, 0.0);
            if (x != null)
            {
                for (int i = 0; i < x.Count; i++)
                {
                    IntersectionEvent xp = x[i];
                    doc.Objects.AddPoint(xp.PointA);
                    // PointA and PointB differ for overlaps and for near misses within tolerance;
                    // both ends are then added, with a line joining them.
                    if (xp.PointA.DistanceTo(xp.PointB) > double.Epsilon)
                    {
                        doc.Objects.AddPoint(xp.PointB);
                        doc.Objects.AddLine(xp.PointA, xp.PointB);
                    }
                }
                doc.Views.Redraw();
            }

            return Result.Success;
        }


        /// <summary>
        /// 曲線の始点は固定したまま指定した長さに延長する
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="tail_length"></param>
        /// <returns></returns>
        public static Curve EndCurve_ByLength_AlignToStartPoint(RhinoDoc doc, Curve src_curve, double tail_length = 15)
        {
            // Works on a copy, so src_curve itself is left unchanged.
            Curve spline_segment = src_curve.DuplicateCurve();

            //逆順に切る
            spline_segment.Reverse();

            // After the reverse, tail_length is measured from the original end, so Split's first
            // piece is the last tail_length of the curve, still running backwards; e.g. a curve
            // 100 long with tail_length 15 yields its part from 85 to 100.
            spline_segment.LengthParameter(tail_length, out double t);
            var spl_tmp = spline_segment.Split(t);
            // Split returns null when t lies at an end of the curve. The plain Exception then ends
            // RunCommand without a retry.
            if (spl_tmp == null)
            {
                throw new Exception("Splittedエラー:先頭と末端の延長に失敗しました。");
            }

            {
                //切る点を求める。


                Curve tmp_crv = spl_tmp[0];
                // Reversed back, the piece runs in the original direction and ends on the original
                // end point.
                tmp_crv.Reverse();

                var cadline_interval = src_curve.Domain;
                Point3d cadline_point = src_curve.PointAtStart;
                Vector3d cadline_vector = src_curve.TangentAt(src_curve.Domain[0]);

                Point3d sur_point = tmp_crv.PointAtEnd;
                Vector3d sur_vector = tmp_crv.TangentAt(tmp_crv.Domain[1]);

                //平行移動
                tmp_crv.Translate(cadline_point - sur_point);

                // After the move puts the piece's end on the start of src_curve, it is rotated
                // about that point, around the cross product of the two tangents, by the angle
                // between them, so its end tangent lines up with the start tangent.
                double d = Vector3d.VectorAngle(sur_vector, cadline_vector);
                Vector3d cp = Vector3d.CrossProduct(sur_vector, cadline_vector);
                tmp_crv.Rotate(d, cp, cadline_point);

                return tmp_crv;
            }
        }

        public string GetFileName()
        {
            // Returns an empty string on cancel, which RunCommand checks for.
            SaveFileDialog dlg = new SaveFileDialog();
            CBendFolder folder = new CBendFolder();

            Utils.SetFileDialog(dlg, "形状ファイルの保存", folder.ExtFigure());
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                WriteLine("ファイルの指定がキャンセルされました。");
                return "";
            }

            return dlg.FileName;
        }

        /// <summary>
        /// 作業レイヤとそのオブジェクトを削除する（レイヤが見つからなければ何もしない）
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="layerName"></param>
        public void DeleteWorkLayer(RhinoDoc doc, string layerName = "ExportBendData")
        {
            int layer_index = doc.Layers.FindByFullPath(layerName, -1);
            if (layer_index >= 0)
            {
                Layer layer = doc.Layers[layer_index];
                // The layer's objects are deleted first, then the layer itself with quiet set, so
                // no message is shown.
                RhinoObject[] objs = doc.Objects.FindByLayer(layer);
                for (int i = 0; i < objs.Length; i++)
                {
                    doc.Objects.Delete(objs[i]);
                }

              
                doc.Layers.Delete(layer_index, true);
            }
        }

        public int WorkLayerIndex(RhinoDoc doc, string layerName = "ExportBendData")
        {
            // Creates the layer hidden when it is missing. A negative index from Add reaches
            // RunCommand, which cancels.
            int ret = doc.Layers.FindByFullPath(layerName, -1);
            if (ret < 0)
            {
                Layer l = new Layer
                {
                    Name = layerName,
                    IsVisible = false,
                };
                ret = doc.Layers.Add(l);
            }

            return ret;
        }

        protected static void WriteLine(string s)
        {
            RhinoApp.WriteLine(s);
        }


        /// <summary>
        ///エントリーポイント
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {


            //設定取得
            CConfigRhBend cnf = new CConfigRhBend();
            // The option defaults are the values saved by the last run that got as far as loading
            // a material.
            cnf.LoadFromRegistry();

            //カスタムコマンドで曲線を選択する。
            WriteLine($"CAD形状からBendShapeに必要な情報を生成します。");

            var go = new Rhino.Input.Custom.GetObject();

            go.SetCommandPrompt($"曲線を選択してください。");
            go.GeometryFilter = Rhino.DocObjects.ObjectType.Curve;
            go.EnablePreSelect(true, true);

            // DivideLen is limited to 0.1–2 on the command line, while the other three options
            // have no limits.
            OptionDouble o_Len = new OptionDouble(cnf.DivideLen, 0.1, 2);
            OptionDouble o_TailLen = new OptionDouble(cnf.ContactPos_TailLen);
            OptionDouble o_PLen = new OptionDouble(cnf.HousenExtendP);
            OptionDouble o_MLen = new OptionDouble(cnf.HousenExtendM);

            go.AddOptionDouble("曲線分割長", ref o_Len);
            go.AddOptionDouble("曲線端接続長", ref o_TailLen);
            go.AddOptionDouble("法線延長P", ref o_PLen);
            go.AddOptionDouble("法線延長M", ref o_MLen);


            // Get returns Option each time the user edits an option, so the prompt repeats until a
            // curve is picked. Any other non-success result cancels.
            while (true)
            {
                var getobj = go.Get();
                if (go.CommandResult() != Result.Success)
                {
                    return Result.Cancel;
                }

                if (getobj == GetResult.Option)
                {
                    continue;
                }

                break;
            }

            {
                WriteLine($" 曲線分割長={o_Len.CurrentValue} 曲線端接続長={o_TailLen.CurrentValue} 法線延長P={o_PLen.CurrentValue} 法線延長M={o_MLen.CurrentValue}");
            }



            var rhref = go.Object(0);
            var curve = rhref.Curve();

            // Closed curves are refused before any layer or document change.
            if (curve.IsClosed)
            {
                WriteLine($"閉曲線は現在のバージョンでは計算できません。");
                return Result.Cancel;
            }
            // Converts to a polycurve of arcs and lines with tolerance 0.01, angle tolerance 1.0,
            // minimum length 0.1 and maximum length 0. Its segments are what
            // SetPointToFigure_AndPlot samples.
            var ret_curve = curve.ToArcsAndLines(0.01, 1.0, 0.1, 0);


            //更新対象レイヤー
            {
                // Clearing and recreating the work layer removes the objects plotted by an earlier
                // run.
                DeleteWorkLayer(doc, "ExportBendData");
            }
            int work_layer_index = WorkLayerIndex(doc, "ExportBendData");
            if (work_layer_index < 0)
            {
                WriteLine($"レイヤ操作に失敗しました。");
                return Result.Cancel;
            }

            //曲線データを簡便なオブジェクト形式に変換する。
            CFigure fig = new CFigure();

            //カレントレイヤーを書き換える
            int tmp_layer_current_index = doc.Layers.CurrentLayerIndex;
            // From here on, every added object lands on the work layer. The finally block restores
            // the previous layer on every exit from the try, including cancels and errors.
            doc.Layers.SetCurrentLayerIndex(work_layer_index, true);
            try
            {
                {

                    //入力した曲線を指定したレイヤに登録する。
                    Guid idCrvArc = doc.Objects.Add(ret_curve);
                    // The converted curve is added to the document so that an ObjRef to it can be
                    // handed to the offset script, which works on objects by id.
                    ObjRef obj_ref = new ObjRef(doc, idCrvArc);

                    //素材を読み込む。

                    RhinoApp.SetCommandPrompt($"素材のファイル(csv,mwb_mat)を指定してください。");

                    OpenFileDialog dlg = new OpenFileDialog();
                    CBendFolder folder = new CBendFolder();
                    CBendMaterial material = null;

                    Utils.SetFileDialog(dlg, "素材ファイルを選択", new ExtDesc[] { folder.ExtCSV(), folder.ExtMaterial() });




                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // A .csv extension, in any letter case, selects the CSV loader; any other
                        // file is read as a native material file.
                        if (Path.GetExtension(dlg.FileName).ToLower() == ".csv")
                        {
                            material = CBendMaterial.New_LoadFromCSV(dlg.FileName);
                        }
                        else
                        {
                            material = CBendMaterial.New_LoadFromFile(dlg.FileName);
                        }
                    }
                    else
                    {
                        WriteLine($"ファイル指定がキャンセルされました。");
                        return Result.Cancel;
                    }

                    //フィギュアの素材情報を設定
                    fig.MDim.CopyFrom(material);
                    WriteLine($"素材情報>" + fig.MDim.DataToString());


                    // Option values are saved only once a material is loaded. The widened
                    // extensions from the retries below change cnf but are not saved.
                    cnf.DivideLen = o_Len.CurrentValue;
                    cnf.ContactPos_TailLen = o_TailLen.CurrentValue;
                    cnf.HousenExtendP = o_PLen.CurrentValue;
                    cnf.HousenExtendM = o_MLen.CurrentValue;
                    cnf.SaveToRegistry();






                    {
                        bool isSolved = false;
                        int doCount = 0;
                        // Up to three attempts. After each BendError_FigureCalc, P becomes P*2+10
                        // and M becomes M*2-10; e.g. P 5, M -5 become 20, -20 and then 50, -50.
                        for (int i = 0; i < 3; i++)
                        {
                            try
                            {
                                WriteLine($"交点計算:{i + 1}回目");
                                doCount++;
                                SetPointToFigure_AndPlot(doc, obj_ref, ret_curve, cnf, fig);
                                WriteLine($"最終計算成功パラメータ　法線延長P={cnf.HousenExtendP} 法線延長M={cnf.HousenExtendM}");
                                isSolved = true;
                                break;
                            }
                            catch (BendError_FigureCalc e)
                            {
                                WriteLine($"再計算発生: 理由:" + e.Message);
                                cnf.HousenExtendP = cnf.HousenExtendP * 2 + 10;
                                cnf.HousenExtendM = cnf.HousenExtendM * 2 - 10;
                            }
                            catch (Exception e)
                            {
                                // Any other error ends the command without saving a file, still
                                // returning Result.Success.
                                WriteLine("計算中に続行できないエラーが発生し、中断しました。:詳細：" + e.Message);
                                WriteLine($"サポート：3DMファイルをお送りください。");
                                return Result.Success;
                            }
                        }
                        // Reached only when all three attempts threw BendError_FigureCalc.
                        if (isSolved == false)
                        {
                            //交点が配置できていないポイントがあったので中断。
                            WriteLine($"交点が計算できませんでした。再計算回数:" + doCount);
                            WriteLine($"サポート：3DMファイルをお送りください。");
                            return Result.Success;
                        }
                    }
                }
            }
            finally
            {
                //カレント要素部のレイヤーを書き戻すし、工作元のレイヤーは見えない状態にする。
                if (tmp_layer_current_index != work_layer_index)
                {
                    // Runs only when the work layer was not already current before the command;
                    // the work layer is hidden again after the objects were added.
                    doc.Layers.SetCurrentLayerIndex(tmp_layer_current_index, true);
                    doc.Layers[work_layer_index].IsVisible = false;
                }
            }





            RhinoApp.SetCommandPrompt($"保存する形状ファイルを指定してください。");
            // Saving happens outside the try/finally, after the original layer is back.
            string fname = GetFileName();
            if (fname == "")
            {
                WriteLine($"形状ファイルの保存がキャンセルされました。");
                return Result.Cancel;
            }

            try
            {
                fig.SaveToFile(fname);
            }
            catch (Exception)
            {
                WriteLine($"形状ファイルの保存が異常終了しました。");
                return Result.Cancel;
            }

            WriteLine($"コマンドが正常終了しました。");
            doc.Views.Redraw();
            return Result.Success;
        }
    }

}
