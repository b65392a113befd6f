// Stand-in for Rhino (RhinoCommon): the document, its objects, layers and views as RhBend and its
// script use them. There is one document, the active one, and no viewport is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Geometry;

namespace Rhino
{
    public class RhinoDoc
    {
        public static RhinoDoc ActiveDoc { get; private set; }
        public ObjectTable Objects { get; }
        public LayerTable Layers { get; }
        public ViewTable Views { get; } = new ViewTable();
        /// <summary>
        /// Fixed at 0.001 here, while Rhino reads it from the document's settings.
        /// </summary>
        public double ModelAbsoluteTolerance => 0.001;

        RhinoDoc()
        {
            Objects = new ObjectTable(this);
            Layers = new LayerTable(this);
        }

        /// <summary>A new empty document, which becomes the active one.</summary>
        public static RhinoDoc Create(string modelTemplateFileName) => ActiveDoc = new RhinoDoc();
    }
}

namespace Rhino.DocObjects
{
    [Flags]
    public enum ObjectType : uint { None = 0, Point = 1, Curve = 4, Annotation = 512, AnyObject = 0xFFFFFFFF }

    public enum ObjectColorSource { ColorFromLayer, ColorFromObject }

    public class ObjectAttributes
    {
        public string Name { get; set; } = "";
        public System.Drawing.Color ObjectColor { get; set; }
        public ObjectColorSource ColorSource { get; set; }
        public int LayerIndex { get; set; }
    }

    public class RhinoObject
    {
        internal RhinoObject(GeometryBase geometry) { Geometry = geometry; }
        public Guid Id { get; } = Guid.NewGuid();
        public GeometryBase Geometry { get; internal set; }
        public ObjectAttributes Attributes { get; set; } = new ObjectAttributes();
        public ObjectType ObjectType => Geometry is Curve ? ObjectType.Curve : Geometry is Point ? ObjectType.Point : ObjectType.Annotation;
        public bool IsDeleted { get; internal set; }
        /// <summary>Attributes are kept live, so there is nothing more to commit.</summary>
        public bool CommitChanges() => !IsDeleted;
    }

    public class ObjRef
    {
        readonly RhinoObject obj;
        public ObjRef(RhinoObject rhinoObject) { obj = rhinoObject; }
        public ObjRef(RhinoDoc doc, Guid id) : this(doc.Objects.Find(id)) { }
        public Guid ObjectId => obj?.Id ?? Guid.Empty;
        public RhinoObject Object() => obj;
        public Curve Curve() => obj?.Geometry as Curve;
    }

    public class Layer
    {
        public string Name { get; set; }
        public bool IsVisible { get; set; } = true;
        public int Index { get; internal set; }
        public bool IsDeleted { get; internal set; }
    }
}

namespace Rhino.DocObjects.Tables
{
    public class ObjectTable : IEnumerable<RhinoObject>
    {
        readonly RhinoDoc doc;
        readonly List<RhinoObject> objects = new List<RhinoObject>();
        internal ObjectTable(RhinoDoc doc) { this.doc = doc; }

        public Guid Add(GeometryBase geometry)
        {
            var o = new RhinoObject(geometry);
            o.Attributes.LayerIndex = doc.Layers.CurrentLayerIndex;
            objects.Add(o);
            return o.Id;
        }
        public Guid AddCurve(Curve curve) => Add(curve.DuplicateCurve());
        public Guid AddLine(Line line) => Add(new LineCurve(line));
        public Guid AddLine(Point3d from, Point3d to) => Add(new LineCurve(from, to));
        public Guid AddPoint(Point3d point) => Add(new Point(point));
        public Guid[] AddPoints(IEnumerable<Point3d> points) => points.Select(AddPoint).ToArray();
        /// <summary>
        /// fontName, bold and italic are dropped; only the text, plane and height are kept on the
        /// entity.
        /// </summary>
        public Guid AddText(string text, Plane plane, double height, string fontName, bool bold, bool italic)
            => Add(new TextEntity { PlainText = text, Plane = plane, TextHeight = height });

        public RhinoObject Find(Guid objectId) => this.FirstOrDefault(o => o.Id == objectId);
        public RhinoObject[] FindByLayer(Layer layer) => this.Where(o => o.Attributes.LayerIndex == layer.Index).ToArray();

        public bool Delete(RhinoObject obj, bool quiet = true)
        {
            if (obj == null || obj.IsDeleted) return false;
            obj.IsDeleted = true;
            return objects.Remove(obj);
        }

        /// <summary>Puts a new curve in place of the object's geometry, keeping the object and its attributes.</summary>
        public bool Replace(ObjRef objref, Curve curve)
        {
            var o = objref.Object();
            if (o == null || o.IsDeleted) return false;
            o.Geometry = curve.DuplicateCurve();
            return true;
        }

        public IEnumerator<RhinoObject> GetEnumerator() => objects.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LayerTable
    {
        readonly RhinoDoc doc;
        internal LayerTable(RhinoDoc doc) { this.doc = doc; }
        readonly List<Layer> layers = new List<Layer> { new Layer { Name = "Default" } };
        public int CurrentLayerIndex { get; private set; }
        public Layer this[int index] => layers[index];

        public int FindByFullPath(string layerPath, int notFoundReturnValue)
            => layers.FirstOrDefault(l => !l.IsDeleted && l.Name == layerPath)?.Index ?? notFoundReturnValue;

        public int Add(Layer layer)
        {
            if (FindByFullPath(layer.Name, -1) >= 0) return -1;
            layer.Index = layers.Count;
            layers.Add(layer);
            return layer.Index;
        }

        /// <summary>Refuses the current layer and a layer that still holds objects.</summary>
        public bool Delete(int layerIndex, bool quiet)
        {
            var l = layers[layerIndex];
            if (l.IsDeleted || layerIndex == CurrentLayerIndex || doc.Objects.FindByLayer(l).Length > 0) return false;
            l.IsDeleted = true;
            return true;
        }

        public bool SetCurrentLayerIndex(int layerIndex, bool quiet)
        {
            if (layerIndex < 0 || layerIndex >= layers.Count || layers[layerIndex].IsDeleted) return false;
            CurrentLayerIndex = layerIndex;
            return true;
        }
    }

    public class ViewTable
    {
        public bool RedrawEnabled { get; set; } = true;
        /// <summary>There is no viewport to draw.</summary>
        public void Redraw() { }
    }
}

namespace Rhino.Collections
{
    /// <summary>RhBend names this namespace; nothing in it is used.</summary>
    internal static class NamespaceMarker { }
}
