// Stand-in for the Rhino program: RhinoHost plugin.rhp document.txt
// Loads the plug-in and creates its PlugIn and each Command as Rhino does, reads the document, then
// runs the command names read from standard input and lists the objects each command added.
// Document: one curve a line, "name rl x,y startAngleDeg R L [R L ...]" (R < 0 turns left, R > 0
// right, R = 0 a line, L the length) or "name polyline x,y x,y ...".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.PlugIns;

public static class RhinoHost
{
    static readonly List<Assembly> plugIns = new List<Assembly>();

    [STAThread]
    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: RhinoHost plugin.rhp document.txt");
            return 2;
        }
        var doc = RhinoDoc.Create(null);
        LoadPlugIn(args[0]);
        ReadDocument(doc, args[1]);
        var known = new HashSet<Guid>(doc.Objects.Select(o => o.Id));
        List(doc.Objects);
        for (string line; (line = ReadCommand()) != null;)
        {
            if (line == "") continue;
            RhinoApp.RunScript(line, false);
            List(doc.Objects.Where(o => known.Add(o.Id)));
        }
        return 0;
    }

    static string ReadCommand()
    {
        Console.Write("コマンド: ");
        return Console.ReadLine()?.Trim();
    }

    /// <summary>Creates the plug-in's PlugIn, then each of its commands; the .rhp also answers when it is asked for by name.</summary>
    public static void LoadPlugIn(string path)
    {
        var asm = Assembly.LoadFrom(path);
        if (plugIns.Contains(asm)) return;
        if (plugIns.Count == 0) AppDomain.CurrentDomain.AssemblyResolve += (o, e) => plugIns.FirstOrDefault(a => a.FullName == e.Name || a.GetName().Name == e.Name);
        plugIns.Add(asm);
        foreach (var t in asm.GetTypes().Where(t => typeof(PlugIn).IsAssignableFrom(t) && !t.IsAbstract)) Activator.CreateInstance(t);
        foreach (var t in asm.GetTypes().Where(t => typeof(Command).IsAssignableFrom(t) && !t.IsAbstract)) Activator.CreateInstance(t);
    }

    public static void ReadDocument(RhinoDoc doc, string path)
    {
        foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#")))
        {
            var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            var crv = w[1] == "polyline" ? Curve.CreateInterpolatedCurve(w.Skip(2).Select(Point3d.Parse), 1) : RL(w.Skip(2).ToArray());
            doc.Objects.Find(doc.Objects.AddCurve(crv)).Attributes.Name = w[0];
        }
    }

    /// <summary>x,y startAngleDeg then pairs of R and L: arcs turning left for R &lt; 0, right for R &gt; 0, lines for R = 0.</summary>
    static Curve RL(string[] w)
    {
        double D(string s) => double.Parse(s, CultureInfo.InvariantCulture);
        var p = Point3d.Parse(w[0]);
        double heading = D(w[1]) * Math.PI / 180;
        var crv = new PolyCurve();
        for (int i = 2; i + 1 < w.Length; i += 2)
        {
            double r = D(w[i]), len = D(w[i + 1]);
            Curve seg;
            if (r == 0)
            {
                seg = new LineCurve(p, p + len * new Vector3d(Math.Cos(heading), Math.Sin(heading), 0));
            }
            else
            {
                double turn = r < 0 ? 1 : -1, sweep = turn * len / Math.Abs(r);
                var centre = p + turn * Math.Abs(r) * new Vector3d(-Math.Sin(heading), Math.Cos(heading), 0);
                seg = new ArcCurve(centre, Math.Abs(r), Math.Atan2(p.Y - centre.Y, p.X - centre.X), sweep);
                heading += sweep;
            }
            crv.Append(seg);
            p = crv.PointAtEnd;
        }
        return crv;
    }

    static void List(IEnumerable<RhinoObject> objects)
    {
        foreach (var o in objects)
        {
            string pts = o.Geometry is Curve c ? c.PointAtStart + " " + c.PointAtEnd
                : o.Geometry is Point p ? p.Location.ToString()
                : o.Geometry is TextEntity t ? t.Plane.Origin + " \"" + t.PlainText.Replace("\n", " ") + "\"" : "";
            Console.WriteLine($"  + {o.Attributes.Name} {o.Geometry.GetType().Name} {pts}");
        }
    }
}
