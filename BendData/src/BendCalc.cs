/*
 * Models a bent part as an ordered list of segments, each ending at a point, and derives radii,
 * lengths, angles and running lengths from those points. CFigure owns the list and a
 * CMechanicalDim. CalcPoints fills each segment from its predecessor. CalcTotalLength writes the
 * running totals that GetIndexByTotalLength, GetLengthPoint and New_FromCutLength rely on. The
 * Compute_ methods turn CAD values into Radius_Computed and Length_Computed between Compute_Begin
 * and Compute_End. Vectors travel through XML as strings, converted in the serialization hooks,
 * and figures marked IsRLOnly keep only radius and length data and skip all point geometry.
 */
using MathNet.Spatial.Euclidean;
using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace BendData
{
    /// <summary>
    /// Tolerance helpers: an absolute band of Eps for most checks, plus a text comparison for
    /// three-decimal equality.
    /// </summary>
    public static class Torelance
    {
        public const double Eps = 0.00001;
        /// <summary>
        /// The comparison is strict, so a value of exactly Eps is not treated as zero.
        /// </summary>
        public static bool IsZero_InEps(double a)
        {
            return Math.Abs(a) < Eps;
        }
        public static bool AreEquals_InEps(double a, double b)
        {
            return Math.Abs(a - b) < Eps;
        }
        /// <summary>
        /// Both values are rounded to three decimals in the current culture and the text is
        /// compared. So 1.0004 and 0.9996 both give 1.000 and match, while 1.0004 and 1.0006 give
        /// 1.000 and 1.001 and do not, though they are closer together.
        /// </summary>
        public static bool AreEquals_InF3(double a, double b)
        {
            string sa = $"{a:F3}";
            string sb = $"{b:F3}";
            return sa.Equals(sb);
        }
    }

    //機械、物理量
    public class CMechanicalDim
    {
        public double BPG { get; set; }
        public double BPRp { get; set; }
        public double BPRm { get; set; }
        public double ACp { get; set; }
        public double ACm { get; set; }
        public double Dp { get; set; }
        public double Dm { get; set; }

        // 派生計算
        public double PinSpaceGap { get { return ACm - ACp; } }
        /// <summary>
        /// With the values from Set_Initial_Machine_20210621, PinSpaceGap is 0 - (-9.30) = 9.30,
        /// and this gives 16.0 - 2.5 - 2.5 - 9.30 = 1.7.
        /// </summary>
        public double MaterialHeight { get { return BPG - BPRp - BPRm - PinSpaceGap; } }

        public void Clear()
        {
            BPG = 0;
            BPRp = 0;
            BPRm = 0;
            ACp = 0;
            ACm = 0;
            Dp = 0;
            Dm = 0;
        }

        /// <summary>
        /// Fixed preset that writes all seven fields, so no Clear is needed before it.
        /// </summary>
        public void Set_Initial_Machine_20210621()
        {
            BPG = 16.0;
            BPRp = 2.5;
            BPRm = 2.5;

            Dp = 8.02;
            Dm = 8.07;
            ACp = -9.30;
            ACm = 0;
        }
        public void CopyFrom(CMechanicalDim a)
        {
            BPG = a.BPG;
            BPRp = a.BPRp;
            BPRm = a.BPRm;
            ACp = a.ACp;
            ACm = a.ACm;
            Dp = a.Dp;
            Dm = a.Dm;
        }
        /// <summary>
        /// Index 0 of the material's radius and distance arrays feeds the m fields and index 1
        /// feeds the p fields; swapping them swaps the two sides.
        /// </summary>
        public void CopyFrom(CBendMaterial mat)
        {
            BPG = mat.BendPinGap;
            BPRm = mat.BendPinRadius[0];
            BPRp = mat.BendPinRadius[1];
            ACm = mat.MContactPosition;
            ACp = mat.PContactPosition;
            Dm = mat.BendSupportCenterDist[0];
            Dp = mat.BendSupportCenterDist[1];
        }
        /// <summary>
        /// Uses exact floating-point comparison, unlike the Eps helpers, so values that differ only
        /// by rounding count as different.
        /// </summary>
        public bool IsEqual(CMechanicalDim a)
        {
            bool ret = true
                && (BPG == a.BPG)
                && (BPRp == a.BPRp)
                && (BPRm == a.BPRm)
                && (ACp == a.ACp)
                && (ACm == a.ACm)
                && (Dp == a.Dp)
                && (Dm == a.Dm)
                ;
            return ret;
        }
        /// <summary>
        /// Prints three decimals per value, so two instances can print alike yet still fail
        /// IsEqual.
        /// </summary>
        public string DataToString()
        {
            return $"BPG={BPG:F3}/ BPRp={BPRp:F3}/ BPRm={BPRm:F3}/ ACp={ACp:F3}/ ACm={ACm:F3}/ Dp={Dp:F3}/ Dm={Dm:F3}";
        }
    }

    //曲げセグメント
    public class CCurveSegment
    {
        /// <summary>
        /// Rotation axis for DivideByLen and reference axis for the signed angle in CalcPoint, so
        /// bend angles are measured in the XY plane.
        /// </summary>
        public static UnitVector3D AXIS_Z = new Vector3D(0, 0, 1).Normalize();

        // CADから読み取るデータ
        public int Idx { get; set; }
        public int IdxCad { get; set; }
        /// <summary>
        /// The *Str properties are what XmlSerializer writes for the vector fields below. They are
        /// refreshed only by BeforeWriteSerialize and parsed back only by AfterReadSerialize.
        /// </summary>
        public string EndPosStr { get; set; }
        public string TanVecStr { get; set; }
        public string BendPinCenterPosStr { get; set; }
        public string CrvVecStr { get; set; }
        public string CenPosStr { get; set; }
        public double AngleRadian { get; set; }

        // 入力・内部計算でも使うデータ
        public double Radius_CAD { get; set; }
        public double Length_CAD { get; set; }
        /// <summary>
        /// Radius_Fix and Length_Fix are added to the computed values by
        /// CFigure.Compute_With_RL_Fix.
        /// </summary>
        public double Radius_Fix { get; set; }
        public double Length_Fix { get; set; }

        // 座標系
        [XmlIgnore]
        public Vector3D EndPos;
        [XmlIgnore]
        public Vector3D TanVec;
        [XmlIgnore]
        public Vector3D BendPinCenterPos;
        [XmlIgnore]
        public Vector3D CenPos;
        [XmlIgnore]
        public Vector3D CrvVec;
        [XmlIgnore]
        public double ContactAPos;
        /// <summary>
        /// Running length from the first segment, written only by CFigure.CalcTotalLength; it stays
        /// stale after lengths change until that method runs again.
        /// </summary>
        [XmlIgnore]
        public double TotalLen;

        // 最終演算結果
        [XmlIgnore]
        public double Radius_Computed { get; set; }
        [XmlIgnore]
        public double Length_Computed { get; set; }
        [XmlIgnore]
        public double Axis_Bend;
        [XmlIgnore]
        public double Axis_Feed;

        // 付加情報
        public double Bend_Add { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// Tests only X, which is enough for vectors from VecFromString, where all three parts are
        /// NaN together.
        /// </summary>
        public static bool IsNanVector(Vector3D v)
        {
            return Double.IsNaN(v.X);
        }

        /// <summary>
        /// Five decimals, so writing and then reading loses precision beyond 1e-5. The invariant
        /// culture keeps the comma free for the separator.
        /// </summary>
        public static string VecToString(Vector3D v)
        {
            return FormattableString.Invariant($"{v.X:f5},{v.Y:f5},{v.Z:f5}");
        }
        /// <summary>
        /// A null or empty string gives an all-NaN vector. A string with fewer than three comma
        /// parts throws. Parsing uses the invariant culture, as VecToString writes.
        /// </summary>
        public static Vector3D VecFromString(string s)
        {
            if (!String.IsNullOrEmpty(s))
            {
                double[] m = new double[3];
                string[] sarr = s.Split(',');
                m[0] = Convert.ToDouble(sarr[0], CultureInfo.InvariantCulture);
                m[1] = Convert.ToDouble(sarr[1], CultureInfo.InvariantCulture);
                m[2] = Convert.ToDouble(sarr[2], CultureInfo.InvariantCulture);
                return new Vector3D(m[0], m[1], m[2]);
            }
            return new Vector3D(Double.NaN, Double.NaN, Double.NaN);
        }


        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public CCurveSegment()
        {
        }
        public CCurveSegment(double _Radius, double _Len)
        {
            Radius_CAD = _Radius;
            Length_CAD = _Len;
        }
        public CCurveSegment(CCurveSegment a)
        {
            CopyFrom(a);
        }

        /// <summary>
        /// Copies every serialized and derived member except ContactAPos.
        /// </summary>
        public void CopyFrom(CCurveSegment a)
        {
            Idx = a.Idx;
            IdxCad = a.IdxCad;
            EndPosStr = a.EndPosStr;
            TanVecStr = a.TanVecStr;
            BendPinCenterPosStr = a.BendPinCenterPosStr;
            CrvVecStr = a.CrvVecStr;
            CenPosStr = a.CenPosStr;
            AngleRadian = a.AngleRadian;
            Radius_CAD = a.Radius_CAD;
            Length_CAD = a.Length_CAD;
            Radius_Fix = a.Radius_Fix;
            Length_Fix = a.Length_Fix;
            EndPos = a.EndPos;
            TanVec = a.TanVec;
            BendPinCenterPos = a.BendPinCenterPos;
            CenPos = a.CenPos;
            CrvVec = a.CrvVec;
            TotalLen = a.TotalLen;
            Radius_Computed = a.Radius_Computed;
            Length_Computed = a.Length_Computed;
            Axis_Bend = a.Axis_Bend;
            Axis_Feed = a.Axis_Feed;
            Bend_Add = a.Bend_Add;
            Comment = a.Comment;
        }

        /// <summary>
        /// Compares the parsed vectors rather than the *Str strings, and all doubles exactly, so
        /// segments equal only to within rounding still differ.
        /// </summary>
        public bool IsEqual(CCurveSegment t)
        {
            bool ret = true
                && this.Idx == t.Idx
                && this.IdxCad == t.IdxCad
                && this.AngleRadian == t.AngleRadian
                && this.Radius_CAD == t.Radius_CAD
                && this.Length_CAD == t.Length_CAD
                && this.Radius_Fix == t.Radius_Fix
                && this.Length_Fix == t.Length_Fix
                && this.EndPos == t.EndPos
                && this.TanVec == t.TanVec
                && this.BendPinCenterPos == t.BendPinCenterPos
                && this.CenPos == t.CenPos
                && this.CrvVec == t.CrvVec
                && this.TotalLen == t.TotalLen
                && this.Radius_Computed == t.Radius_Computed
                && this.Length_Computed == t.Length_Computed
                && this.Axis_Bend == t.Axis_Bend
                && this.Axis_Feed == t.Axis_Feed
                && this.Bend_Add == t.Bend_Add
                && this.Comment == t.Comment
                ;
            return ret;
        }


        /// <summary>
        /// Must follow deserialization, because the vector fields are XmlIgnore and exist in the
        /// file only as the *Str strings.
        /// </summary>
        public void AfterReadSerialize()
        {
            EndPos = VecFromString(this.EndPosStr);
            CenPos = VecFromString(this.CenPosStr);
            CrvVec = VecFromString(this.CrvVecStr);
            TanVec = VecFromString(this.TanVecStr);
            BendPinCenterPos = VecFromString(this.BendPinCenterPosStr);
        }

        public void BeforeWriteSerialize()
        {
            this.EndPosStr = VecToString(this.EndPos);
            this.CenPosStr = VecToString(this.CenPos);
            this.CrvVecStr = VecToString(this.CrvVec);
            this.TanVecStr = VecToString(this.TanVec);
            this.BendPinCenterPosStr = VecToString(this.BendPinCenterPos);
        }

        /// <summary>
        /// A NaN vector also returns false, because NaN &gt; Eps is false. So a segment read with
        /// an empty CrvVecStr is handled as a straight line.
        /// </summary>
        public bool HasCrvVec()
        {
            return CrvVec.Length > Torelance.Eps;
        }

        // return分割された上側つまり先頭側
        public CCurveSegment DivideByLen(double sub_length, CCurveSegment prev_segment)
        {
            // This segment is cut to sub_length and its EndPos moved to that point. The returned
            // copy keeps the original EndPos and the remaining length, and prev_segment.EndPos
            // serves as the start point. A null return means sub_length was not less than
            // Length_CAD, and then nothing changes.
            CCurveSegment new_c = null;
            // 半径とEndPosをsub_lenに基づいて書き換える。
            if (sub_length < this.Length_CAD)
            {
                new_c = new CCurveSegment();
                new_c.CopyFrom(this);

                if (this.HasCrvVec())
                {
                    // Arc case: the angle is scaled by the same fraction and the start radius
                    // vector is rotated about Z by its negation. For Length_CAD 10, sub_length 4
                    // and AngleRadian 1.0, the new angle is 0.4 rad, this keeps length 4 and the
                    // copy gets 6.
                    this.AngleRadian = (sub_length / this.Length_CAD) * this.AngleRadian;
                    Vector3D start_direction = prev_segment.EndPos - this.CenPos;
                    Vector3D new_t = start_direction.Rotate(AXIS_Z, MathNet.Spatial.Units.Angle.FromRadians(-this.AngleRadian));
                    this.EndPos = this.CenPos + new_t;
                }
                else
                {
                    // Straight case: the point is interpolated along the chord. From (0,0,0) to
                    // (10,0,0) with Length_CAD 10 and sub_length 4, the new EndPos is (4,0,0).
                    Vector3D direct = this.EndPos - prev_segment.EndPos;
                    Vector3D new_d = (sub_length / this.Length_CAD) * direct;
                    this.EndPos = prev_segment.EndPos + new_d;
                }

                new_c.Length_CAD = this.Length_CAD - sub_length;
                this.Length_CAD = sub_length;
            }
            return new_c;
        }

        /// <summary>
        /// Derives Radius_CAD, CenPos, AngleRadian and Length_CAD from EndPos, CrvVec and the
        /// previous segment's EndPos. Without a previous segment, the angle and length are set to
        /// zero.
        /// </summary>
        public void CalcPoint(CCurveSegment prev_segment = null)
        {
            if (this.HasCrvVec())
            {
                double scale = CrvVec.Length;
                // Dividing by the squared length gives a vector of length 1/|CrvVec| pointing the
                // same way. CrvVec (0,0.1,0) at EndPos (5,0,0) gives radius 10 and CenPos
                // (5,10,0).
                Vector3D n_crv = this.CrvVec / (scale * scale);
                this.Radius_CAD = n_crv.Length;
                this.CenPos = this.EndPos + n_crv;

                if (prev_segment != null)
                {
                    Vector3D v1 = this.CenPos - prev_segment.EndPos;
                    // The signed angle about Z, from the start-to-centre vector to the
                    // end-to-centre offset, is negated. When the result is negative the radius is
                    // negated too, so the sign of Radius_CAD records the bend direction and the
                    // length uses its magnitude.
                    this.AngleRadian = -v1.SignedAngleTo(n_crv, AXIS_Z).Radians;
                    if (this.AngleRadian < 0)
                    {
                        this.Radius_CAD = -this.Radius_CAD;
                    }
                    Length_CAD = Math.Abs(this.AngleRadian * this.Radius_CAD);
                }
                else
                {
                    this.AngleRadian = 0;
                    Length_CAD = 0;
                }
            }
            else
            {
                if (prev_segment != null)
                {
                    Vector3D n_line = this.EndPos - prev_segment.EndPos;
                    Length_CAD = n_line.Length;
                    this.AngleRadian = 0;
                }
                else
                {
                    this.AngleRadian = 0;
                    Length_CAD = 0;
                }
            }
        }
    }


    //データ集合
    public class CCurveSegmentList : System.Collections.Generic.List<CCurveSegment>
    {
        /// <summary>
        /// Order-sensitive: compares element by element through CCurveSegment.IsEqual.
        /// </summary>
        public bool IsEqual(CCurveSegmentList a)
        {
            if (this.Count != a.Count)
            {
                return false;
            }
            for (int i = 0; i < this.Count; ++i)
            {
                if (!this[i].IsEqual(a[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }

    //完成形
    public class CFigure
    {
        /// <summary>
        /// Segments[0] serves as the start point: CalcTotalLength forces its Length_CAD to 0, and
        /// CalcPoint gives it no angle or length.
        /// </summary>
        public CCurveSegmentList Segments { get; set; }
        public CMechanicalDim MDim;
        /// <summary>
        /// When true, only radii and lengths are meaningful. CalcPoints and CalcDir then throw, and
        /// the serialization hooks skip the vector work.
        /// </summary>
        public bool IsRLOnly;
        /// <summary>
        /// Guards the Compute_ sequence: Compute_Begin sets it, Compute_End clears it, and the
        /// other Compute_ methods throw while it is false. CopyFrom and IsEqual leave it out.
        /// </summary>
        public bool IsInitialComputed;
        public double CutLength { get; set; }

        /// <summary>
        /// Init does not touch IsInitialComputed; a new instance starts with it false.
        /// </summary>
        public CFigure()
        {
            Segments = new CCurveSegmentList();
            MDim = new CMechanicalDim();
            Init();
        }

        public void Init()
        {
            Segments.Clear();
            MDim.Clear();
            CutLength = 0;
            IsRLOnly = false;
        }

        /// <summary>
        /// Segments are copied into new objects, so later edits to this figure leave the source's
        /// segments unchanged.
        /// </summary>
        public void CopyFrom(CFigure fig)
        {
            Segments.Clear();
            for (int i = 0; i < fig.Segments.Count; ++i)
            {
                CCurveSegment a = new CCurveSegment();
                a.CopyFrom(fig.Segments[i]);
                Segments.Add(a);
            }
            MDim.CopyFrom(fig.MDim);
            CutLength = fig.CutLength;
            IsRLOnly = fig.IsRLOnly;
        }

        public bool IsEqual(CFigure a)
        {
            bool ret = true
                && this.CutLength == a.CutLength
                && this.IsRLOnly == a.IsRLOnly
                && this.MDim.IsEqual(a.MDim)
                && this.Segments.IsEqual(a.Segments)
                ;
            return ret;
        }

        //計算が終わったかどうかのフラグ。2度計算しないため
        public void Compute_Begin()
        {
            // A second call without Compute_End throws, so the copy below cannot overwrite
            // adjustments made since the first call.
            if (IsInitialComputed)
            {
                throw new Exception("既に初期化されています");
            }
            // R, Lは加工補正無しの値なのでそのままコピー
            for (int i = 0; i < Segments.Count; ++i)
            {
                var s = Segments[i];
                s.Length_Computed = s.Length_CAD;
                s.Radius_Computed = s.Radius_CAD;
            }
            IsInitialComputed = true;
        }

        public void Compute_End()
        {
            IsInitialComputed = false;
        }
        /// <summary>
        /// Adds the fixes to whatever Computed values are already there, so calling it twice
        /// applies them twice.
        /// </summary>
        public void Compute_With_RL_Fix()
        {
            if (!IsInitialComputed)
            {
                throw new Exception("初期化されていません");
            }
            for (int i = 0; i < Segments.Count; ++i)
            {
                var s = Segments[i];
                s.Radius_Computed += s.Radius_Fix;
                s.Length_Computed += s.Length_Fix;
            }
        }

        /// <summary>
        /// The scale comes from the CAD total, not the computed one: a CAD total of 100 with offset
        /// 2 gives 1.02, and every Length_Computed is multiplied by it. The CalcTotalLength call
        /// also zeroes Segments[0].Length_CAD.
        /// </summary>
        public void Compute_ScaleLengthOffset(double offset, double add_len)
        {
            if (!IsInitialComputed)
            {
                throw new Exception("初期化されていません");
            }
            double cur_l = CalcTotalLength();
            if (cur_l == 0)
            {
                throw new Exception("全長がゼロなので計算できません。");
            }
            double scale = (cur_l + offset) / cur_l;
            if (!Torelance.AreEquals_InEps(1.0, scale))
            {
                for (int i = 0; i < Segments.Count; ++i)
                {
                    CCurveSegment a = Segments[i];
                    a.Length_Computed *= scale;
                }
            }
            // The line is appended after scaling, so add_len itself is not scaled, and appending
            // it sets IsRLOnly.
            if (add_len > Torelance.Eps)
            {
                this.AddLastLine(add_len);
            }
        }


        public void Compute_Radius_ByAdjustParam(CBendAdjustParam adj_param)
        {
            // Turns a percentage into a factor: 5 gives 0.95, and the default 1 gives 0.99.
            double MulValue(double inputVal)
            {
                return (100 - inputVal) / 100.0;
            }
            if (!IsInitialComputed)
            {
                throw new Exception("初期化されていません");
            }
            // Positive radii use index 0 of each array and negative radii use index 1. The
            // magnitude picks the band, with both EikakuR and DonkakuR inclusive within Eps; with
            // the defaults 20 and 100, a radius of -50 uses MakikomiVal[1]. Radii within Eps of
            // zero keep their Radius_Computed. The others are assigned from Radius_CAD, which
            // replaces any Radius_Fix added before.
            for (int i = 0; i < Segments.Count; ++i)
            {
                var a = Segments[i];
                if (a.Radius_CAD > Torelance.Eps)
                {
                    if (a.Radius_CAD <= (adj_param.EikakuR + Torelance.Eps))
                    {
                        a.Radius_Computed = a.Radius_CAD * MulValue(adj_param.EikakuVal[0]);
                    }
                    else if (a.Radius_CAD >= (adj_param.DonkakuR - Torelance.Eps))
                    {
                        a.Radius_Computed = a.Radius_CAD * MulValue(adj_param.DonkakuVal[0]);
                    }
                    else
                    {
                        a.Radius_Computed = a.Radius_CAD * MulValue(adj_param.MakikomiVal[0]);
                    }
                }
                else if (a.Radius_CAD < -Torelance.Eps)
                {
                    if (-a.Radius_CAD <= ((adj_param.EikakuR + Torelance.Eps)))
                    {
                        a.Radius_Computed = a.Radius_CAD * MulValue(adj_param.EikakuVal[1]);
                    }
                    else if (-a.Radius_CAD >= ((adj_param.DonkakuR - Torelance.Eps)))
                    {
                        a.Radius_Computed = a.Radius_CAD * MulValue(adj_param.DonkakuVal[1]);
                    }
                    else
                    {
                        a.Radius_Computed = a.Radius_CAD * MulValue(adj_param.MakikomiVal[1]);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the point at length_from_start along the CAD path and the chord vector into it,
        /// which is not normalized. A length past the end leaves pos at the origin and dir along
        /// +X. A length near zero gives the first point and the direction toward the second.
        /// </summary>
        public void GetLengthPoint(double length_from_start, out Vector3D pos, out Vector3D dir)
        {
            pos = new Vector3D(0, 0, 0);
            dir = new Vector3D(1, 0, 0);

            int id = GetIndexByTotalLength(length_from_start);
            if (id >= 0)
            {
                if (length_from_start > Torelance.Eps && id != 0)
                {
                    CCurveSegment c2 = Segments[id];    // end
                    CCurveSegment c1 = Segments[id - 1];

                    if (Torelance.AreEquals_InEps(c2.TotalLen, length_from_start))
                    {
                        pos = c2.EndPos;
                        dir = c2.EndPos - c1.EndPos;
                    }
                    else
                    {
                        // DivideByLen is applied to a copy, so the figure is left unchanged. It
                        // measures from the previous point, as in New_FromCutLength.
                        double new_length = c2.Length_CAD - (c2.TotalLen - length_from_start);
                        // For c2 with Length_CAD 10 and TotalLen 30, a length of 25 gives
                        // new_length 5, the part of c2 that lies before the point.
                        CCurveSegment src = new CCurveSegment(c2);
                        src.DivideByLen(new_length, c1);
                        pos = src.EndPos;
                        dir = src.EndPos - c1.EndPos;
                    }
                }
                else
                {
                    CCurveSegment c1 = Segments[0];
                    CCurveSegment c2 = Segments[1];
                    pos = c1.EndPos;
                    dir = c2.EndPos - c1.EndPos;
                }
            }
        }

        /// <summary>
        /// TotalLen is recomputed first, so the result follows the current lengths. With totals 0,
        /// 10, 15, 18, a length of 12 gives 2, 15.000001 gives 2 through the Eps check, and 20
        /// gives -1. An empty list throws.
        /// </summary>
        public int GetIndexByTotalLength(double length)
        {
            int ret = -1;
            if (Segments.Count == 0)
            {
                throw new Exception("データがありません。");
            }
            this.CalcTotalLength();

            if (Torelance.IsZero_InEps(length))
            {
                return 0;
            }
            for (int i = 0; i < Segments.Count; ++i)
            {
                var a = Segments[i];
                if (a.TotalLen >= length || Torelance.AreEquals_InEps(a.TotalLen, length))
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds a copy that starts at cut_length. The segment containing the cut is split there
        /// if needed, the segments before it move to the end of the list, and a copy of the cut
        /// segment closes the list. The source figure is left unchanged.
        /// </summary>
        public static CFigure New_FromCutLength(CFigure src_fig, double cut_length, bool is_mirror = false)
        {
            CFigure new_fig = new CFigure();
            new_fig.CopyFrom(src_fig);
            new_fig.IsRLOnly = true;

            if (is_mirror)
            {
                new_fig.ReverseCopy_RL();
            }
            new_fig.CalcTotalLength();
            System.Diagnostics.Debug.WriteLine(
                $"/cutlength={cut_length:f3}");
            int last_idx = new_fig.GetIndexByTotalLength(cut_length);
            // A cut at the start returns the plain copy, still marked IsRLOnly; -1 means the cut
            // lies beyond the total length.
            if (last_idx == 0)
            {
                return new_fig;
            }
            if (last_idx > 0)
            {
                int start_idx;
                // endになるindex
                CCurveSegment end_c1 = new_fig.Segments[last_idx];
                if (Torelance.AreEquals_InEps(end_c1.TotalLen, cut_length))
                {
                    System.Diagnostics.Debug.WriteLine(
                        $"分割しない  idx={last_idx}  end_c1.TotalLen={end_c1.TotalLen:f3}  cut_length={cut_length:f3}"
                        );
                    start_idx = last_idx;
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine(
                        $"分割    idx={last_idx}  end_c1.TotalLen={end_c1.TotalLen:f3}  cut_length={cut_length:f3}"
                        );

                    CCurveSegment c1 = new_fig.Segments[last_idx - 1];
                    // Length of end_c1 up to the cut, measured from the previous point.
                    double sublen = end_c1.Length_CAD - (end_c1.TotalLen - cut_length);
                    CCurveSegment c_insert = end_c1.DivideByLen(sublen, c1);
                    // 長さ補正は元のセグメントに一度だけ: 分割した残りには持たせない(R補正とA軸加算は曲げなので両方に残す)
                    c_insert.Length_Fix = 0;
                    new_fig.Segments.Insert(last_idx + 1, c_insert);
                    start_idx = last_idx;

                }
                CCurveSegment last_start_c = new_fig.Segments[start_idx];

                // Totals 0, 10, 15, 18 cut at 12: the 5-long segment splits into 2 and 3, and the
                // rotation gives lengths [2, 3, 3, 0, 10]. The start segment carries 0 because
                // CalcTotalLength zeroed it earlier.
                int top_del_count = start_idx;
                var top_range = new_fig.Segments.GetRange(0, top_del_count);
                new_fig.Segments.RemoveRange(0, top_del_count);
                new_fig.Segments.AddRange(top_range);

                CCurveSegment seg2 = new CCurveSegment(last_start_c);
                new_fig.Segments.Add(seg2);
                // The segment now at the front becomes the start point with zero length, while its
                // copy at the end keeps the 2, so the example total stays 18.
                last_start_c.Length_CAD = 0;
                new_fig.CalcTotalLength();
                new_fig.CutLength = 0;
                new_fig.IsRLOnly = true;
                return new_fig;
            }
            else
            {
                throw new System.Exception("CutLengthが全長を超えている可能性があります。");
            }
        }

        // 逆から加工したチャック測の近似値データを計算する。
        // EndPos, CenPos, CrvVec, TanVec は正しくない。
        public void ReverseCopy_RL()
        {
            // Appends copies of every segment but the last, in reverse order, each given the
            // length of the segment after it. Lengths 0, 10, 5, 3 gain copies with lengths 3, 5
            // and 10, which doubles the total to 36. Radii stay with their own segments, and a
            // list of fewer than two segments gains nothing.
            IsRLOnly = true;
            CFigure tmp = new CFigure();
            for (int i = Segments.Count - 2; i >= 0; --i)
            {
                CCurveSegment c1 = Segments[i];
                CCurveSegment c2 = Segments[i + 1];
                CCurveSegment c = new CCurveSegment(c1);
                c.Length_CAD = c2.Length_CAD;
                tmp.Segments.Add(c);
            }
            Segments.AddRange(tmp.Segments);
        }

        /// <summary>
        /// Also writes TotalLen on every segment and sets Segments[0].Length_CAD to 0. Lengths 0,
        /// 10, 5, 3 give running totals 0, 10, 15, 18 and a result of 18.
        /// </summary>
        public double CalcTotalLength()
        {
            double cur_tol = 0.0;
            for (int i = 0; i < Segments.Count; i++)
            {
                CCurveSegment c = Segments[i];
                if (i == 0)
                {
                    c.Length_CAD = 0;
                    cur_tol = 0;
                }
                else
                {
                    cur_tol += c.Length_CAD;
                }
                c.TotalLen = cur_tol;
            }
            return cur_tol;
        }

        /// <summary>
        /// Sums Length_Computed from index 1 onward and zeroes the first one; unlike
        /// CalcTotalLength, it writes no TotalLen.
        /// </summary>
        public double CalcTotalLength_Computed()
        {
            double cur_tol = 0.0;
            for (int i = 0; i < Segments.Count; i++)
            {
                CCurveSegment c = Segments[i];
                if (i == 0)
                {
                    c.Length_Computed = 0;
                }
                else
                {
                    cur_tol += c.Length_Computed;
                }
            }
            return cur_tol;
        }

        /// <summary>
        /// The loop must run in order, because each CalcPoint reads the previous segment's EndPos.
        /// Afterwards the first segment, which has no predecessor, takes the second segment's
        /// radius.
        /// </summary>
        public void CalcPoints()
        {
            if (IsRLOnly)
            {
                throw new Exception("IsRLOnlyの状態では利用できません。");
            }
            if (Segments.Count == 0) return;
            for (int i = 0; i < Segments.Count; ++i)
            {
                CCurveSegment prev = null;
                if (i > 0)
                {
                    prev = Segments[i - 1];
                }
                var s = Segments[i];
                s.CalcPoint(prev);
            }
            if (Segments.Count > 1)
            {
                CCurveSegment first = Segments[0];
                CCurveSegment second = Segments[1];
                first.Radius_CAD = second.Radius_CAD;
            }
        }

        /// <summary>
        /// Returns a chord vector, not a unit vector. Index 0 needs at least two segments and uses
        /// the direction toward the next point.
        /// </summary>
        public Vector3D CalcDir(int i)
        {
            if (this.IsRLOnly)
            {
                throw new Exception("IsRLOnlyの状態では利用できません。");
            }
            Vector3D dir;
            if (i == 0)
            {
                dir = this.Segments[i + 1].EndPos - this.Segments[i].EndPos;
            }
            else
            {
                dir = this.Segments[i].EndPos - this.Segments[i - 1].EndPos;
            }

            return dir;
        }

        /// <summary>
        /// Parses the vector strings and rebuilds all derived geometry. IsRLOnly figures keep the
        /// radii and lengths exactly as read.
        /// </summary>
        public void AfterReadSerialize()
        {
            if (IsRLOnly)
            {
                return;
            }
            foreach (CCurveSegment c in this.Segments)
            {
                c.AfterReadSerialize();
            }
            CalcPoints();
        }
        /// <summary>
        /// Geometry is recomputed before the strings are written, so the file holds values
        /// consistent with EndPos and CrvVec.
        /// </summary>
        public void BeforeWriteSerialize()
        {
            if (IsRLOnly)
            {
                return;
            }
            CalcPoints();
            foreach (CCurveSegment c in this.Segments)
            {
                c.BeforeWriteSerialize();
            }
        }

        /// <summary>
        /// FileMode.Open throws if the file does not exist. AfterReadSerialize must follow
        /// Deserialize, because the vectors are not in the XML as such.
        /// </summary>
        public static CFigure New_FromFile(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(CFigure));
            CFigure d;
            using (FileStream fs = new FileStream(fileName, FileMode.Open))
            {
                d = (CFigure)serializer.Deserialize(fs);
            }
            d.AfterReadSerialize();
            return d;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file.
        /// </summary>
        public void SaveToFile(string fileName)
        {
            BeforeWriteSerialize();
            XmlSerializer serializer = new XmlSerializer(typeof(CFigure));
            FileStream fs = new FileStream(fileName, FileMode.Create);
            serializer.Serialize(fs, this);
            fs.Close();
        }

        /// <summary>
        /// Adds data_count segments of length 0.01 with fixed vector strings. IsRLOnly is set
        /// first, so the AfterReadSerialize call returns at once and the strings stay unparsed.
        /// </summary>
        public void SetTestData(int data_count)
        {
            IsRLOnly = true;
            System.Collections.Generic.List<CCurveSegment> tmp = new System.Collections.Generic.List<CCurveSegment>();
            for (int i = 1; i <= data_count; ++i)
            {
                CCurveSegment a = new CCurveSegment();
                a.Idx = i;
                a.IdxCad = i;
                a.EndPosStr = "0,0,0";
                a.CenPosStr = "1,1,1";
                a.CrvVecStr = "0,1,0";
                a.TanVecStr = "1,0,0";
                a.BendPinCenterPosStr = "10,0,0";
                a.Radius_CAD = 0;
                a.AngleRadian = 0;
                a.Length_CAD = 0.01;
                tmp.Add(a);
            }
            Segments.AddRange(tmp);
            AfterReadSerialize();
        }

        /// <summary>
        /// IdxCad -1 marks a segment not taken from CAD. Setting IsRLOnly makes later CalcPoints
        /// calls throw, and Length_Computed is left unset.
        /// </summary>
        public CCurveSegment AddSegment_RadiusLen(double radius, double len)
        {
            IsRLOnly = true;
            CCurveSegment a = new CCurveSegment(radius, len);
            a.IdxCad = -1;
            Segments.Add(a);
            return a;
        }

        // 定尺の最終は直線とする
        public CCurveSegment AddLastLine(double len)
        {
            // Length_Computed is set here because Compute_ScaleLengthOffset appends this segment
            // after Compute_Begin has already copied the CAD values.
            CCurveSegment new_seg = this.AddSegment_RadiusLen(0, len);
            new_seg.Length_Computed = len;
            return new_seg;
        }

        // ゼロでない最初の曲げ半径を返す。
        public double GetFirstNonZeroR()
        {
            // Starts at index 0, which after CalcPoints holds the second segment's radius. An
            // empty list, or one whose radii are all within Eps of zero, throws.
            for (int seg_idx = 0; seg_idx < Segments.Count; ++seg_idx)
            {
                var n = Segments[seg_idx];
                if (!Torelance.IsZero_InEps(n.Radius_CAD))
                {
                    return n.Radius_CAD;
                }
            }
            throw new System.Exception("全てのセグメントのRがゼロです");
        }
    }

}
