/*
 * Builds a material file from two curves the user picks, the first for R<0 and the second for R>0.
 * Each curve is sampled at both ends and at every 1 unit of length. The Y and X of each sample go
 * into one CBendMaterial through AddTable, which is then sorted by radius and saved. Descriptive
 * data and the contact and safe positions are copied from Cmd_PlotBendMaterial.MaterialFromCSV
 * when that command has loaded a CSV in this session.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BendData;
using ProfileCut7;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace RhBend
{
    public class Cmd_ExportBendMaterial : Command
    {
        static private Cmd_ExportBendMaterial _instance;
        public Cmd_ExportBendMaterial()
        {
            _instance = this;
        }

        public static Cmd_ExportBendMaterial Instance => _instance;

        /// <returns>The command name as it appears on the Rhino command line</returns>
        public override string EnglishName => "ExportBendMaterial";

        public string GetFileName()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            CBendFolder folder = new CBendFolder();

            Utils.SetFileDialog(dlg, "素材ファイルの保存", folder.ExtMaterial());
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                RhinoApp.WriteLine("ファイルの指定がキャンセルされました。");
                return "";
            }

            return dlg.FileName;
        }

        /// <summary>
        /// Returns null when the pick is cancelled or fails, which RunCommand treats as
        /// Result.Cancel. Preselection is turned off, so each prompt asks for a new pick.
        /// </summary>
        private ObjRef GetCurve(string prompt)
        {
            var go = new GetObject();

            go.SetCommandPrompt(prompt);
            go.GeometryFilter = Rhino.DocObjects.ObjectType.Curve;
            go.EnablePreSelect(false, true);


            go.Get();

            if (go.CommandResult() != Result.Success)
            {
                return null;
            }

            return go.Object(0);
        }
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ObjRef[] curves = new ObjRef[2];
            curves[0] = GetCurve($"R<0のデータ曲線を選択してください。");
            if (curves[0] == null)
            {
                return Result.Cancel;
            }
            curves[1] = GetCurve($"R>0のデータ曲線を選択してください。");
            if (curves[1] == null)
            {
                return Result.Cancel;
            }

            string filename = GetFileName();
            if (filename == "")
            {
                return Result.Cancel;
            }


            CBendMaterial mate = new CBendMaterial();
            //MaterialFromCSV						の素材データを利用することにした。
            CBendMaterial material = Cmd_PlotBendMaterial.MaterialFromCSV;
            // Without a CSV loaded by PlotBendMaterial, only the sampled data is filled in, and
            // the other fields keep what CBendMaterial's constructor gives them.
            if(material != null)
            {
                {
                    mate.Desc.CopyFrom(material.Desc);
                    mate.SafePosition = material.SafePosition;
                    mate.PContactPosition = material.PContactPosition;
                    mate.MContactPosition = material.MContactPosition;
                }
            }

            //サンプリングデータを追加していく。
            for (int j = 0; j < curves.Length; j++)
            {
                ObjRef crvRef = curves[j];
                SKUtil.CrvDirY(doc, crvRef, true);//始点制約

                //指定した曲線の情報を取り出して等分割する。
                Curve crv = crvRef.Curve();

                Interval intrval = crv.Domain;
                // The domain start and end are added around the 1-length divisions, so both curve
                // ends are sampled too. A curve shorter than 1 gives null here: only its ends are
                // sampled.
                double[] crvVals = crv.DivideByLength(1, false);  // 素材は1mm間隔でサンプルしているようだ。

                List<double> values_tmp = new List<double>
                {
                    intrval.Min
                };
                values_tmp.AddRange(crvVals ?? new double[0]);
                values_tmp.Add(intrval.Max);

                //等分割した点を配列に登録する。
                foreach (double s in values_tmp)
                {
                    // Samples from both curves go through the same AddTable call, Y first; e.g. a
                    // sample at (40, 12) is added as (12, 40).
                    Point3d q = crv.PointAt(s);
                    //素材生成のツールがXYが逆（Yが半径）を想定しているのでY,Xの順にデータを並べる。
                    mate.AddTable(q.Y, q.X);
                }
            }
            // Sorting runs once, after the samples of both curves have been added.
            mate.SortTable_ByRadius();

            //ファイルに保存する。
            mate.SaveToFile(filename);



            return Result.Success;
        }
    }
}
