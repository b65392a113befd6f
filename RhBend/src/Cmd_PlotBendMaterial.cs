/*
 * Loads a CSV material and keeps it in the static MaterialFromCSV, where ExportBendMaterial reuses
 * it. It plots the description as text and each of the material's two tables as points with a
 * polyline through them. Any exception during loading or plotting is reported and ends the command
 * with Result.Cancel.
 */
using System;
using System.Windows.Forms;
using BendData;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace RhBend
{
    public class Cmd_PlotBendMaterial : Command
    {
        static private Cmd_PlotBendMaterial _instance;
        /// <summary>
        /// Set only by this command's RunCommand and kept for the rest of the session;
        /// Cmd_ExportBendMaterial reads it.
        /// </summary>
        public static CBendMaterial MaterialFromCSV;
        public Cmd_PlotBendMaterial()
        {
            _instance = this;
        }

        public static Cmd_PlotBendMaterial Instance => _instance;

        /// <returns>The command name as it appears on the Rhino command line</returns>
        public override string EnglishName => "PlotBendMaterial";


        public static string OpenMaterialCSVFileName()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            CBendFolder folder = new CBendFolder();

            Utils.SetFileDialog(dlg, "素材データCSVの指定", folder.ExtCSV());

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                RhinoApp.WriteLine("ファイルの指定がキャンセルされました。");
                return "";
            }

            return dlg.FileName;
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {

            string fname = OpenMaterialCSVFileName();
            if (fname == "")
            {
                return Result.Cancel;
            }

            try { 
               // Stored before plotting, so it stays set even when plotting fails later.
               MaterialFromCSV = CBendMaterial.New_LoadFromCSV(fname);
               var mat = MaterialFromCSV;

               {//テキストプロット
                  
                   // The description is placed at (10, 0, 0) on the world XY plane, as Arial text
                   // of height 6.
                   var tp = new Point3d(10, 0, 0);
                   string text = mat.Desc.DescString();
                   string font = "Arial";

                   var plane = Plane.WorldXY;

                   plane.Origin = tp;

                   doc.Objects.AddText(text, plane, 6, font, false, false);
               }

               for (int ptn = 0; ptn < 2; ptn++)
               {

                   Point3d[] pts = new Point3d[mat.Table[ptn].Count];

                   for (int i = 0; i < mat.Table[ptn].Count; i++)
                   {
                       CRadiusAxis tn = mat.Table[ptn][i];

                       // AxisValue goes to X and Radius to Y, the layout that ExportBendMaterial
                       // reads back as (Y, X).
                       pts[i].X = tn.AxisValue;
                       pts[i].Y = tn.Radius;
                       pts[i].Z = 0;
                   }

                   doc.Objects.AddPoints(pts);
                   // Degree 1 makes the interpolated curve a polyline through the plotted points.
                   // An invalid result throws, which skips any remaining table.
                   Curve curve = Curve.CreateInterpolatedCurve(pts, 1);

                   if (curve.IsValid)
                   {
                       doc.Objects.AddCurve(curve);
                   }
                   else
                   {
                       throw new Exception($"プロットデータから折れ線を生成できませんでした。");
                   }
               }

                doc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception e)
            {
                RhinoApp.WriteLine($"Error:" + e.Message);
                return Result.Cancel;
            }
        }
    }
}
