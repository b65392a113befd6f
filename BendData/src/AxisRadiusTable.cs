/*
 * Holds material parameters as numbered edit rows. CAxisRadiusTableDataSource is a list of
 * CMaterialEditLine rows, each keyed by a DefLine number. GetFromMaterial fills the list from a
 * CBendMaterial, and SetToMaterial writes it back into one. Text fields travel as strings; numeric
 * fields go out with ToString and come back through double.TryParse, both in the current culture.
 * SetToMaterial looks up every DefLine row, so it needs a list that holds all seventeen, such as
 * one just filled by GetFromMaterial. CRadiusAxisEditLine is a separate row type whose standard
 * and current values are doubles.
 */
using System.Collections.Generic;

namespace BendData
{
    /// <summary>
    /// Row with an identifying number, a name, a numeric standard value, a numeric current value
    /// and a description; unlike CMaterialEditLine its values are doubles rather than strings.
    /// </summary>
    public class CRadiusAxisEditLine
    {
        //列の識別番号
        public int DNum { get; set; }

        //列のパラメータ名
        public string DName { get; set; }

        //標準値
        public double DStd { get; set; }

        //現在値
        public double DVal { get; set; }

        //説明
        public string Desc { get; set; }

        /// <summary>
        /// Leaves DNum, DStd and DVal at zero and both strings null until Set is called.
        /// </summary>
        public CRadiusAxisEditLine()
        {
            
        }

        /// <summary>
        /// Delegates to Set, so both ways of filling a row assign the same five properties.
        /// </summary>
        public CRadiusAxisEditLine(int dNum, string dName, double dStd, double dVal, string desc)
        {
            Set(dNum, dName, dStd, dVal, desc);
        }

        public void Set(int dNum, string dName, double dStd, double dVal, string desc)
        {
            DNum = dNum;
            DName = dName;
            DStd = dStd;
            DVal = dVal;
            Desc = desc;
        }
    }

    /// <summary>
    /// Each row's DNum is a DefLine value cast to int; lookups go by that number, not by position
    /// in the list.
    /// </summary>
    public class CAxisRadiusTableDataSource : List<CMaterialEditLine>
    {
        /// <summary>
        /// Linear search that returns the first row with a matching number, so later duplicates are
        /// never seen; returns null when no row matches.
        /// </summary>
        public CMaterialEditLine GetParamByDNum(int DNum)
        {
            foreach (var d in this)
                if (d.DNum == DNum) return d;
            return null;

        }

        /// <summary>
        /// If no row has the number, cc is null and reading DVal throws NullReferenceException.
        /// </summary>
        private string GetValueByDNum(int DNum)
        {
            var cc = GetParamByDNum(DNum);
            return cc.DVal;
        }

        public string GetValue(DefLine a)
        {
            return GetValueByDNum((int)a);
        }

        /// <summary>
        /// 素材データに設定
        /// </summary>
        /// <param name="bm"></param>
        public void SetToMaterial(CBendMaterial bm)
        {
            // Text fields are copied without checks, so an empty row value replaces the current
            // description.
            bm.Desc.FileName = GetValue(DefLine.FileName);
            bm.Desc.D_Title = GetValue(DefLine.Title);
            bm.Desc.D_Material = GetValue(DefLine.Material);
            bm.Desc.D_Size = GetValue(DefLine.Size);
            bm.Desc.D_Memo = GetValue(DefLine.Memo);

            // d is reused for each numeric field; a value that fails to parse in the current
            // culture leaves the material's field as it was, e.g. an empty SafePos row keeps the
            // old SafePosition.
            double d;
            if (double.TryParse(GetValue(DefLine.SafePos), out d))
                bm.SafePosition = d;
            if (double.TryParse(GetValue(DefLine.MContactPos), out d))
                bm.MContactPosition = d;
            if (double.TryParse(GetValue(DefLine.PContactPos), out d))
                bm.PContactPosition = d;

            double r0, fp0;
            var fprTbl0 = bm.FeedPerCalc.RadiusFeedPerTable[0];
            // A radius and its feed percent are set together only when both parse; if either
            // fails, the table entry is left untouched.
            if (double.TryParse(GetValue(DefLine.Radius0), out r0) &&
               double.TryParse(GetValue(DefLine.FeedPer0), out fp0))
            {
                fprTbl0.Set(r0, fp0);
            }

            double r1, fp1;
            var fprTbl1 = bm.FeedPerCalc.RadiusFeedPerTable[1];
            if (double.TryParse(GetValue(DefLine.Radius1), out r1) &&
               double.TryParse(GetValue(DefLine.FeedPer1), out fp1))
            {
                fprTbl1.Set(r1, fp1);
            }


            if (double.TryParse(GetValue(DefLine.Thick), out d))
                bm.Thick = d;
            if (double.TryParse(GetValue(DefLine.Pin0), out d))
                bm.BendPinRadius[0] = d;
            if (double.TryParse(GetValue(DefLine.Pin1), out d))
                bm.BendPinRadius[1] = d;

            if (double.TryParse(GetValue(DefLine.Dist0), out d))
                bm.BendSupportCenterDist[0] = d;
            if (double.TryParse(GetValue(DefLine.Dist1), out d))
                bm.BendSupportCenterDist[1] = d;
        }


        /// <summary>
        /// 素材からゲット
        /// </summary>
        /// <param name="bm"></param>
        public void GetFromMaterial(CBendMaterial bm)
        {
            // Clearing first means a null bm leaves an empty list, and a later SetToMaterial on
            // that list throws at its first lookup.
            this.Clear();
            if (bm != null)
            {
                this.Add(new CMaterialEditLine((int)DefLine.FileName, "ファイル名", bm.Desc.FileName, "ファイル名"));
                this.Add(new CMaterialEditLine((int)DefLine.Title, "タイトル", bm.Desc.D_Title, "素材の品番など"));
                this.Add(new CMaterialEditLine((int)DefLine.Material, "素材名称", bm.Desc.D_Material, "素材名称"));
                this.Add(new CMaterialEditLine((int)DefLine.Size, "サイズ", bm.Desc.D_Size, "サイズ"));
                this.Add(new CMaterialEditLine((int)DefLine.Memo, "メモ", bm.Desc.D_Memo, "メモ"));

                // Numbers are formatted in the current culture, matching the current-culture
                // TryParse in SetToMaterial, so the two stay consistent as long as the culture
                // does not change between calls.
                this.Add(new CMaterialEditLine((int)DefLine.SafePos, "[0]SafePos", bm.SafePosition.ToString(), "ゼロ待機位置"));
                this.Add(new CMaterialEditLine((int)DefLine.MContactPos, "[-]ContactPos", bm.MContactPosition.ToString(), "マイナス接触位置"));
                this.Add(new CMaterialEditLine((int)DefLine.PContactPos, "[+]ContactPos", bm.PContactPosition.ToString(), "プラス接触位置"));


                // Entry [0] of RadiusFeedPerTable feeds the rows labelled (小), and entry [1] the
                // rows labelled (大).
                var d0 = bm.FeedPerCalc.RadiusFeedPerTable[0];
                var d1 = bm.FeedPerCalc.RadiusFeedPerTable[1];
                this.Add(new CMaterialEditLine((int)DefLine.Radius0, "速度指定半径(小)", d0.Radius.ToString(), "速度％を指定する半径(小)"));
                this.Add(new CMaterialEditLine((int)DefLine.FeedPer0, "速度％(小)", d0.FeedPer.ToString(), "速度％"));

                this.Add(new CMaterialEditLine((int)DefLine.Radius1, "速度指定半径(大)", d1.Radius.ToString(), "速度％を指定する半径(大)"));
                this.Add(new CMaterialEditLine((int)DefLine.FeedPer1, "速度％(大)", d1.FeedPer.ToString(), "速度％"));


                this.Add(new CMaterialEditLine((int)DefLine.Thick, "素材厚さ", bm.Thick.ToString(), "素材の厚さ(mm)"));

                // Index 0 of the pin-radius and center-distance arrays is the minus side and index
                // 1 the plus side, the same split the CSV loader uses.
                this.Add(new CMaterialEditLine((int)DefLine.Pin0, "[-]ベンドピン半径", bm.BendPinRadius[0].ToString(), "－側ベンドピン半径"));
                this.Add(new CMaterialEditLine((int)DefLine.Pin1, "[+]ベンドピン半径", bm.BendPinRadius[1].ToString(), "＋側ベンドピン半径"));
                this.Add(new CMaterialEditLine((int)DefLine.Dist0, "[-]ピン・ローラー心間", bm.BendSupportCenterDist[0].ToString(), "－側ピン・ローラー心間"));
                this.Add(new CMaterialEditLine((int)DefLine.Dist1, "[+]ピン・ローラー心間", bm.BendSupportCenterDist[1].ToString(), "＋側ピン・ローラー心間"));


            }
        }


        /// <summary>
        /// Members 1 to 17 are the DNum keys of the rows; GetValue casts a member to int to find
        /// its row, so renumbering a member changes which row is read.
        /// </summary>
        public enum DefLine
        {
            FileName = 1,
            Title = 2,
            Material = 3,
            Size = 4,
            Memo = 5,

            SafePos = 6,
            MContactPos = 7,
            PContactPos = 8,

            Radius0 = 9,
            FeedPer0 = 10,

            Radius1 = 11,
            FeedPer1 = 12,


            Thick = 13,

            Pin0 = 14,
            Pin1 = 15,

            Dist0 = 16,
            Dist1 = 17
        }
    }
}
