// Stand-in for Rhino (RhinoCommon): the Rhino.Geometry members that RhBend and its script use, with
// real geometry for planar lines and arcs. Curves are parametrised by arc length from Domain.T0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Rhino.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public static Point3d Unset => new Point3d(-1.23432101234321e+308, -1.23432101234321e+308, -1.23432101234321e+308);
        public double DistanceTo(Point3d p) => (this - p).Length;
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d operator +(Point3d a, Vector3d v) => new Point3d(a.X + v.X, a.Y + v.Y, a.Z + v.Z);
        public static Point3d operator -(Point3d a, Vector3d v) => a + -v;
        public static bool operator ==(Point3d a, Point3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Point3d a, Point3d b) => !(a == b);
        public override bool Equals(object o) => o is Point3d p && p == this;
        public override int GetHashCode() => (X, Y, Z).GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
        public static Point3d Parse(string s)
        {
            var v = s.Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new Point3d(v[0], v[1], v.Length > 2 ? v[2] : 0);
        }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Vector3d(Vector3d v) : this(v.X, v.Y, v.Z) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public bool Unitize()
        {
            double l = Length;
            if (l == 0) return false;
            this = this / l;
            return true;
        }
        /// <summary>Rodrigues' rotation about an axis through the origin.</summary>
        public bool Rotate(double angleRadians, Vector3d axis)
        {
            if (!axis.Unitize()) return false;
            double c = Math.Cos(angleRadians), s = Math.Sin(angleRadians);
            this = c * this + s * CrossProduct(axis, this) + (1 - c) * (axis * this) * axis;
            return true;
        }
        public static double VectorAngle(Vector3d a, Vector3d b) => Math.Acos(Math.Max(-1, Math.Min(1, (a * b) / (a.Length * b.Length))));
        public static Vector3d CrossProduct(Vector3d a, Vector3d b) => new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static double operator *(Vector3d a, Vector3d b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public static Vector3d operator *(double d, Vector3d v) => new Vector3d(d * v.X, d * v.Y, d * v.Z);
        public static Vector3d operator *(Vector3d v, double d) => d * v;
        public static Vector3d operator /(Vector3d v, double d) => (1 / d) * v;
        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => a + -b;
        public static Vector3d operator -(Vector3d v) => -1 * v;
        public override string ToString() => new Point3d(X, Y, Z).ToString();
    }

    public struct Interval
    {
        public Interval(double t0, double t1) { T0 = t0; T1 = t1; }
        public double T0 { get; }
        public double T1 { get; }
        public double Min => Math.Min(T0, T1);
        public double Max => Math.Max(T0, T1);
        public double Length => T1 - T0;
        public double this[int i] => i == 0 ? T0 : T1;
    }

    public struct Line
    {
        public Line(Point3d from, Point3d to) { From = from; To = to; }
        public Point3d From { get; set; }
        public Point3d To { get; set; }
    }

    public struct Plane
    {
        public Point3d Origin { get; set; }
        /// <summary>
        /// Only Origin exists here, so WorldXY is just a zero origin with no axes, while Rhino's
        /// plane also carries X, Y and Z axes.
        /// </summary>
        public static Plane WorldXY => new Plane();
    }

    public enum CurveOffsetCornerStyle { None, Sharp, Round, Smooth, Chamfer }

    public abstract class GeometryBase
    {
    }

    public class Point : GeometryBase
    {
        public Point(Point3d location) { Location = location; }
        public Point3d Location { get; set; }
    }

    public class TextEntity : GeometryBase
    {
        public string PlainText { get; set; }
        public Plane Plane { get; set; }
        public double TextHeight { get; set; }
    }

    public abstract class Curve : GeometryBase
    {
        /// <summary>The parameter at the start; a point's parameter is T0 plus its length from the start.</summary>
        internal double t0;

        /// <summary>
        /// Rhino gives a curve any domain, which need not match its length. Here the domain always
        /// runs from T0 to T0 plus the length, so a parameter minus T0 is a distance along the
        /// curve; for example, T0 = 2 on a curve of length 5 gives the domain 2 to 7, and t = 4
        /// lies 2 units from the start.
        /// </summary>
        public Interval Domain => new Interval(t0, t0 + GetLength());
        public abstract double GetLength();
        public Point3d PointAt(double t) => At(t - t0);
        public Vector3d TangentAt(double t) => TanAt(t - t0);
        /// <summary>Toward the centre of curvature, of length 1/R; zero on a line.</summary>
        public Vector3d CurvatureAt(double t) => CrvAt(t - t0);
        public Point3d PointAtStart => PointAt(Domain.T0);
        public Point3d PointAtEnd => PointAt(Domain.T1);
        public bool IsClosed => GetLength() > 0 && PointAtStart.DistanceTo(PointAtEnd) < 1e-8;
        public virtual bool IsValid => GetLength() > 1e-12;

        internal abstract Point3d At(double s);
        internal abstract Vector3d TanAt(double s);
        internal abstract Vector3d CrvAt(double s);
        /// <summary>The part from length s0 to s1, keeping this curve's parameters.</summary>
        internal abstract Curve Sub(double s0, double s1);
        /// <summary>Rotates about Z through centre, then moves.</summary>
        internal abstract void Move(double angle, Point3d centre, Vector3d shift);
        /// <summary>The curve offset by d to its left (d &lt; 0: right), or null where it collapses.</summary>
        internal abstract Curve OffsetLeft(double d);
        internal virtual IEnumerable<Curve> Primitives() { yield return this; }
        public abstract bool Reverse();

        public Curve DuplicateCurve() => Sub(0, GetLength());

        public double[] DivideByCount(int segmentCount, bool includeEnds)
        {
            if (segmentCount < 1) return null;
            int first = includeEnds ? 0 : 1, last = includeEnds ? segmentCount : segmentCount - 1;
            double l = GetLength();
            return Enumerable.Range(first, last - first + 1).Select(i => t0 + l * i / segmentCount).ToArray();
        }

        public double[] DivideByLength(double segmentLength, bool includeEnds)
        {
            double l = GetLength();
            if (segmentLength <= 0 || l < segmentLength) return null;
            var r = new List<double>();
            if (includeEnds) r.Add(t0);
            for (double s = segmentLength; s < l - 1e-9; s += segmentLength) r.Add(t0 + s);
            if (includeEnds) r.Add(t0 + l);
            return r.ToArray();
        }

        public bool LengthParameter(double segmentLength, out double t)
        {
            t = t0 + segmentLength;
            return segmentLength >= 0 && segmentLength <= GetLength();
        }

        public Curve[] Split(double t)
        {
            double s = t - t0;
            if (s <= 0 || s >= GetLength()) return null;
            return new[] { Sub(0, s), Sub(s, GetLength()) };
        }

        public bool Translate(Vector3d v)
        {
            Move(0, new Point3d(), v);
            return true;
        }

        /// <summary>Only rotations about the Z direction keep a planar curve planar; others are refused.</summary>
        public bool Rotate(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter)
        {
            if (rotationAxis.Length == 0 || Math.Abs(rotationAxis.Z) < rotationAxis.Length * (1 - 1e-9)) return false;
            Move(rotationAxis.Z > 0 ? angleRadians : -angleRadians, rotationCenter, new Vector3d());
            return true;
        }

        /// <summary>Lines and arcs are already what this returns, so it is exact.</summary>
        public PolyCurve ToArcsAndLines(double tolerance, double angleTolerance, double minimumLength, double maximumLength)
        {
            var p = new PolyCurve();
            foreach (var c in Primitives()) p.Append(c.DuplicateCurve());
            return p;
        }

        /// <summary>Offsets in the XY plane toward the side of directionPoint; the pieces are joined end to end.</summary>
        public Curve[] Offset(Point3d directionPoint, Vector3d normal, double distance, double tolerance, CurveOffsetCornerStyle cornerStyle)
        {
            // The normal and cornerStyle arguments are ignored. The side is chosen at the nearest
            // of 513 evenly spaced points: a positive Z of tangent × (directionPoint − point)
            // means left, so each line or arc is offset by +distance to its left, otherwise by
            // −distance.
            double t = DivideByCount(512, true).OrderBy(x => PointAt(x).DistanceTo(directionPoint)).First();
            bool left = Vector3d.CrossProduct(TangentAt(t), directionPoint - PointAt(t)).Z > 0;
            var p = new PolyCurve();
            foreach (var c in Primitives())
            {
                var o = c.OffsetLeft(left ? distance : -distance);
                if (o == null) return null;
                // Pieces that no longer meet are always bridged with a straight segment, whatever
                // the corner style, where Rhino would shape the corner as cornerStyle asks.
                if (p.SegmentCount > 0 && p.PointAtEnd.DistanceTo(o.PointAtStart) > tolerance) p.Append(new LineCurve(p.PointAtEnd, o.PointAtStart));
                p.Append(o);
            }
            return new Curve[] { p };
        }

        /// <summary>Degree 1 only: the polyline through the points.</summary>
        public static Curve CreateInterpolatedCurve(IEnumerable<Point3d> points, int degree)
        {
            if (degree != 1) throw new NotSupportedException("Rhino stand-in: interpolation of degree 1 only");
            var p = new PolyCurve();
            Point3d? prev = null;
            foreach (var q in points)
            {
                if (prev != null && prev.Value.DistanceTo(q) > 0) p.Append(new LineCurve(prev.Value, q));
                prev = q;
            }
            return p;
        }
    }

    public class LineCurve : Curve
    {
        Point3d a, b;
        public LineCurve(Point3d from, Point3d to) { a = from; b = to; }
        public LineCurve(Line line) : this(line.From, line.To) { }
        internal Point3d From => a;
        internal Vector3d Dir { get { var d = b - a; d.Unitize(); return d; } }
        public override double GetLength() => a.DistanceTo(b);
        internal override Point3d At(double s) => a + s * Dir;
        internal override Vector3d TanAt(double s) => Dir;
        internal override Vector3d CrvAt(double s) => new Vector3d();
        internal override Curve Sub(double s0, double s1) => new LineCurve(At(s0), At(s1)) { t0 = t0 + s0 };
        internal override void Move(double angle, Point3d centre, Vector3d shift)
        {
            a = ArcCurve.Turn(a, angle, centre) + shift;
            b = ArcCurve.Turn(b, angle, centre) + shift;
        }
        internal override Curve OffsetLeft(double d)
        {
            var n = d * Vector3d.CrossProduct(Vector3d.ZAxis, Dir);
            return new LineCurve(a + n, b + n);
        }
        public override bool Reverse()
        {
            (a, b) = (b, a);
            return true;
        }
    }

    public class ArcCurve : Curve
    {
        Point3d c;
        double r, a0, sweep;
        /// <summary>Angles in radians; sweep &gt; 0 runs counter-clockwise.</summary>
        public ArcCurve(Point3d center, double radius, double startAngle, double sweepAngle) { c = center; r = radius; a0 = startAngle; sweep = sweepAngle; }
        internal Point3d Center => c;
        internal double Radius => r;
        double Sign => Math.Sign(sweep);
        double AngleAt(double s) => a0 + Sign * s / r;
        public override double GetLength() => r * Math.Abs(sweep);
        internal override Point3d At(double s) => c + r * new Vector3d(Math.Cos(AngleAt(s)), Math.Sin(AngleAt(s)), 0);
        internal override Vector3d TanAt(double s) => Sign * new Vector3d(-Math.Sin(AngleAt(s)), Math.Cos(AngleAt(s)), 0);
        internal override Vector3d CrvAt(double s) => (c - At(s)) / (r * r);
        internal override Curve Sub(double s0, double s1) => new ArcCurve(c, r, AngleAt(s0), Sign * (s1 - s0) / r) { t0 = t0 + s0 };
        internal override void Move(double angle, Point3d centre, Vector3d shift)
        {
            c = Turn(c, angle, centre) + shift;
            a0 += angle;
        }
        /// <summary>Left of a counter-clockwise arc is its centre's side.</summary>
        internal override Curve OffsetLeft(double d)
        {
            double nr = r - Sign * d;
            return nr > 0 ? new ArcCurve(c, nr, a0, sweep) : null;
        }
        public override bool Reverse()
        {
            a0 += sweep;
            sweep = -sweep;
            return true;
        }
        /// <summary>Contains a point of its circle: its angle lies within the sweep.</summary>
        internal bool HasAngleOf(Point3d p, double tolerance)
        {
            double a = Math.Atan2(p.Y - c.Y, p.X - c.X) - a0;
            double s = Sign * a;
            s -= 2 * Math.PI * Math.Floor(s / (2 * Math.PI));
            double slack = tolerance / r;
            return s <= Math.Abs(sweep) + slack || s >= 2 * Math.PI - slack;
        }
        internal static Point3d Turn(Point3d p, double angle, Point3d centre)
        {
            if (angle == 0) return p;
            var v = p - centre;
            v.Rotate(angle, Vector3d.ZAxis);
            return centre + v;
        }
    }

    public class PolyCurve : Curve
    {
        readonly List<Curve> segments = new List<Curve>();
        public int SegmentCount => segments.Count;
        public Curve SegmentCurve(int index) => segments[index];
        public override bool IsValid => segments.Count > 0 && segments.All(s => s.IsValid);

        /// <summary>Adds a curve after the end, its parameters following on (a polycurve adds its segments).</summary>
        public bool Append(Curve curve)
        {
            foreach (var s in curve.Primitives().ToList())
            {
                s.t0 = t0 + GetLength();
                segments.Add(s);
            }
            return true;
        }
        public override double GetLength() => segments.Sum(s => s.GetLength());
        Curve SegmentAt(double s) => segments.FirstOrDefault(x => x.t0 + x.GetLength() >= t0 + s) ?? segments.Last();
        internal override Point3d At(double s) => SegmentAt(s).PointAt(t0 + s);
        internal override Vector3d TanAt(double s) => SegmentAt(s).TangentAt(t0 + s);
        internal override Vector3d CrvAt(double s) => SegmentAt(s).CurvatureAt(t0 + s);
        internal override IEnumerable<Curve> Primitives() => segments;
        internal override Curve Sub(double s0, double s1)
        {
            var p = new PolyCurve { t0 = t0 + s0 };
            foreach (var x in segments)
            {
                double a = Math.Max(s0, x.t0 - t0), b = Math.Min(s1, x.t0 - t0 + x.GetLength());
                if (b - a > 1e-12) p.Append(x.Sub(a - (x.t0 - t0), b - (x.t0 - t0)));
            }
            return p;
        }
        internal override void Move(double angle, Point3d centre, Vector3d shift) => segments.ForEach(s => s.Move(angle, centre, shift));
        internal override Curve OffsetLeft(double d) => throw new NotSupportedException();
        public override bool Reverse()
        {
            var r = segments.AsEnumerable().Reverse().ToList();
            segments.Clear();
            foreach (var s in r)
            {
                s.Reverse();
                Append(s);
            }
            return true;
        }
    }
}

namespace Rhino.Geometry.Intersect
{
    public class IntersectionEvent
    {
        public Point3d PointA { get; internal set; }
        public Point3d PointB { get; internal set; }
    }

    public class CurveIntersections
    {
        internal readonly List<IntersectionEvent> events = new List<IntersectionEvent>();
        public int Count => events.Count;
        public IntersectionEvent this[int index] => events[index];
    }

    public static class Intersection
    {
        /// <summary>Crossings of the lines and arcs of the two curves in the XY plane; overlaps are not reported.</summary>
        public static CurveIntersections CurveCurve(Curve curveA, Curve curveB, double tolerance, double overlapTolerance)
        {
            // overlapTolerance is ignored, and PointA and PointB are the same point, while Rhino
            // gives each curve its own point on it along with parameters. Crossings within
            // tolerance of one already found are counted once.
            var r = new CurveIntersections();
            foreach (var a in curveA.Primitives())
                foreach (var b in curveB.Primitives())
                    foreach (var p in Carriers(a, b))
                        if (On(a, p, tolerance) && On(b, p, tolerance) && !r.events.Any(e => e.PointA.DistanceTo(p) <= tolerance))
                            r.events.Add(new IntersectionEvent { PointA = p, PointB = p });
            return r;
        }

        static bool On(Curve c, Point3d p, double tol)
        {
            if (c is LineCurve l)
            {
                double s = (p - l.From) * l.Dir;
                return s >= -tol && s <= l.GetLength() + tol;
            }
            return ((ArcCurve)c).HasAngleOf(p, tol);
        }

        /// <summary>The points where the lines and circles that carry a and b meet.</summary>
        static IEnumerable<Point3d> Carriers(Curve a, Curve b)
        {
            if (a is ArcCurve && b is LineCurve) (a, b) = (b, a);
            if (a is LineCurve la && b is LineCurve lb)
            {
                double cross = Vector3d.CrossProduct(la.Dir, lb.Dir).Z;
                if (Math.Abs(cross) < 1e-12) yield break;
                yield return la.From + (Vector3d.CrossProduct(lb.From - la.From, lb.Dir).Z / cross) * la.Dir;
            }
            else if (a is LineCurve l)
            {
                var arc = (ArcCurve)b;
                var f = l.From - arc.Center;
                double h = f * l.Dir, disc = h * h - (f * f - arc.Radius * arc.Radius);
                if (disc < 0) yield break;
                yield return l.From + (-h - Math.Sqrt(disc)) * l.Dir;
                if (disc > 0) yield return l.From + (-h + Math.Sqrt(disc)) * l.Dir;
            }
            else
            {
                ArcCurve p = (ArcCurve)a, q = (ArcCurve)b;
                var v = q.Center - p.Center;
                double d = v.Length, r1 = p.Radius, r2 = q.Radius;
                if (d == 0 || d > r1 + r2 || d < Math.Abs(r1 - r2)) yield break;
                double m = (r1 * r1 - r2 * r2 + d * d) / (2 * d), h = Math.Sqrt(Math.Max(0, r1 * r1 - m * m));
                var foot = p.Center + (m / d) * v;
                var n = (h / d) * Vector3d.CrossProduct(Vector3d.ZAxis, v);
                yield return foot + n;
                if (h > 0) yield return foot - n;
            }
        }
    }
}
