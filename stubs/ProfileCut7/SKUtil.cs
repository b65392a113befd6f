// Stand-in for the maker's ProfileCut7 utility library, which is not to be had: only the two members
// that RhBend calls, written from its calls.
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace ProfileCut7
{
    public static class SKUtil
    {
        /// <summary>その名前を持つドキュメントのオブジェクト</summary>
        public static List<RhinoObject> GetObjectsByName(RhinoDoc doc, string name)
        {
            return doc.Objects.Where(o => o.Attributes.Name == name).ToList();
        }

        /// <summary>曲線の向きをYでそろえ、ドキュメントの曲線を置き換える（true:Yの小さい端が始点）</summary>
        public static bool CrvDirY(RhinoDoc doc, ObjRef objRef, bool bStartLowY)
        {
            Curve crv = objRef.Curve();
            if (crv == null) return false;
            if ((crv.PointAtStart.Y > crv.PointAtEnd.Y) != bStartLowY) return true;
            crv = crv.DuplicateCurve();
            crv.Reverse();
            return doc.Objects.Replace(objRef, crv);
        }
    }
}
