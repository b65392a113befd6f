/*
 * Converts vectors and points between the MathNet.Spatial and RhinoCommon types by copying X, Y
 * and Z, and fills in WinForms file dialogs from BendData.ExtDesc entries. Each dialog gets a
 * title, a default extension, an initial folder and a filter built from "Desc| *.Ext" pairs.
 */
using MathNet.Spatial.Euclidean;
using System;
using System.Windows.Forms;

namespace RhBend
{
    public class Utils
    {
        /// <summary>
        /// Gives a vector with NaN in all three components.
        /// </summary>
        public static Vector3D ToVector3D()
        {
            return ToVector3D(double.NaN);
        }

        public static Vector3D ToVector3D(double d)
        {
            return new Vector3D(d, d, d);
        }

        public static Vector3D ToVector3D(Rhino.Geometry.Vector3d v)
        {
            return new Vector3D(v.X, v.Y, v.Z);
        }

        public static Vector3D ToVector3D(Rhino.Geometry.Point3d p)
        {
            return new Vector3D(p.X, p.Y, p.Z);
        }

        public static Rhino.Geometry.Vector3d ToVector3d(Vector3D v)
        {
            return new Rhino.Geometry.Vector3d(v.X, v.Y, v.Z);
        }

        public static Rhino.Geometry.Point3d ToPoint3d(Vector3D v)
        {
            return new Rhino.Geometry.Point3d(v.X, v.Y, v.Z);
        }

        public static void SetFileDialog(FileDialog fd, string title, BendData.ExtDesc extDesc)
        {
            fd.Title = title;
            fd.DefaultExt = extDesc.Ext;
            fd.FileName = "";      // 上回のファイル名を表示しない.
            if (extDesc.InitialFolder != null)
            {
                // InitialFolder is a delegate called here, and the folder is created so the dialog
                // can open in it; CreateDirectory leaves an existing folder as it is.
                fd.InitialDirectory = extDesc.InitialFolder();
                System.IO.Directory.CreateDirectory(fd.InitialDirectory);
            }
            else
            {
                fd.InitialDirectory = "";
            }
            // For Desc "Parts" and Ext "bnd" the filter becomes "Parts| *.bnd".
            fd.Filter = extDesc.Desc + "| *." + extDesc.Ext;
        }

        public static void SetFileDialog(FileDialog fd, string title, BendData.ExtDesc[] extDescArray)
        {
            // An empty array throws before any dialog property is changed.
            if (extDescArray.Length == 0) 
            { 
                throw new Exception("ExtDesc[]配列がゼロです"); 
            }

            fd.Title = title;
            // Only the first entry sets the default extension and the initial folder; later
            // entries only add filter pairs.
            fd.DefaultExt = extDescArray[0].Ext;
            fd.FileName = "";          // 上回のファイル名を表示しない.
            if (extDescArray[0].InitialFolder != null)
            {
                fd.InitialDirectory = extDescArray[0].InitialFolder();
                System.IO.Directory.CreateDirectory(fd.InitialDirectory);
            }
            else
            {
                fd.InitialDirectory = "";
            }

            string ExtDesc = "";
            for (int i = 0; i < extDescArray.Length; i++)
            {
                BendData.ExtDesc ed = extDescArray[i];
                // Two entries give "A| *.a|B| *.b", with the separator added only between pairs.
                if (i > 0) { ExtDesc += "|"; }
                ExtDesc += ed.Desc + "| *." + ed.Ext;
            }
            fd.Filter = ExtDesc;
        }
    }
}
