/*
 * Holds the fixture adjustment parameters as a list of numbered lines and reads typed values out
 * of it by enum key. Init fills the list with its fixed set of entries and SetDefaultValue resets
 * each entry's working value from its standard one. Every getter looks an entry up by number and
 * throws if it is absent, so Init, or some other filling of FixtureList, must come before any
 * read. ToBendAdjust copies the radius thresholds and percentage changes into a CBendAdjustParam.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Win32;


namespace BendData
{
    public class CFixtureParams
    {
        public CFixtureList FixtureList;

        public CFixtureParams()
        {
            FixtureList = new CFixtureList();
        }

        /// <summary>
        /// Each member's integer is the DNum that Init gives its entry, and the getters cast the
        /// member to find it, so a renumbered member must match its entry in Init.
        /// </summary>
        public enum DefLine
        {
            LenOffset = 1,

            PEikaku = 2, PDonkaku = 3, PMakikomi = 4,
            MEikaku = 5, MDonkaku = 6, MMakikomi = 7,
            DefEikaku = 8, DefDonkaku = 9,

            CutLength = 10, CutAdd = 11,
            MirrorCopy = 12, // 終端で鏡として反転に複製する場合1
        }

        /// <summary>
        /// Linear search that returns the first line with a matching DNum. If the list held
        /// duplicates, later ones would never be seen.
        /// </summary>
        public CFixtureLine GetParamByDNum(int DNum)
        {
            foreach (CFixtureLine a in FixtureList)
            {
                if (a.DNum == DNum) { return a; }
            }
            throw new Exception("CFixtureParams DNum = " + DNum.ToString() + ": に対する定義がありません。");
        }

        public CFixtureLine GetParam(DefLine a)
        {
            return GetParamByDNum((int)a);
        }

        private double GetValueByDNum(int DNum)
        {
            return GetParamByDNum(DNum).DVal;
        }

        public double GetValue(DefLine a)
        {
            return GetValueByDNum((int)a);
        }

        public double GetCutLength() { return GetValue(DefLine.CutLength); }

        public bool IsMirrorCopy()
        {
            // An exact comparison, so only a stored value of exactly 1 enables mirroring; 0.999
            // reads as false.
            return (GetValue(DefLine.MirrorCopy) == 1.0f);
        }


        public void Init()
        {
            // Clearing first keeps repeated Init calls from appending a second set, whose entries
            // the first-match lookup would then hide.
            FixtureList.Clear();

            List<CFixtureLine> a = new List<CFixtureLine>
            {
                new CFixtureLine((int)DefLine.LenOffset, "溝長オフセット", 0.0f,0.0f, "(未使用)全体の長さを増減します"),

                new CFixtureLine((int)DefLine.PEikaku, "順-鋭角化%", 0.0f,0.0f , "順曲げ：鋭角部R変更%  -100.0 ～ 100.0"),
                new CFixtureLine((int)DefLine.PDonkaku, "順-鈍角化%", 0.0f,0.0f, "順曲げ：鈍角部R変更%  -100.0 ～ 100.0"),
                new CFixtureLine((int)DefLine.PMakikomi, "順-巻込%", 0.0f,0.0f, "順曲げ：その他R変更%  -100.0 ～ 100.0"),

                new CFixtureLine((int)DefLine.MEikaku, "逆-鋭角化%", 0.0f,0.0f, "逆曲げ：鋭角部R変更%  -100.0 ～ 100.0"),
                new CFixtureLine((int)DefLine.MDonkaku, "逆-鈍角化%", 0.0f,0.0f, "逆曲げ：鈍角部R変更%  -100.0 ～ 100.0"),
                new CFixtureLine((int)DefLine.MMakikomi, "逆-巻込%", 0.0f,0.0f, "逆曲げ：その他R変更%  -100.0 ～ 100.0"),

                new CFixtureLine((int)DefLine.DefEikaku, "鋭角設定", 30.0f,30.0f, "鋭角と判定するRmm（以下）"),
                new CFixtureLine((int)DefLine.DefDonkaku, "鈍角設定", 100.0f,100.0f, "鈍角と判定するRmm（以上）"),

                new CFixtureLine((int)DefLine.CutLength, "切断位置", 30.0f,30.0f, "切断位置を指定します"),
                new CFixtureLine((int)DefLine.CutAdd, "切りしろ", 0.0f,0.0f, "(未使用)終了位置の付加長さ"),

                new CFixtureLine((int)DefLine.MirrorCopy, "終端反転コピー", 0.0f, 0.0f, "(未実装)終端で反転する場合は1")

            };
            FixtureList.AddRange(a);
        }

        public void Clear() { FixtureList.Clear(); }

        /// <summary>
        /// Overwrites every working value DVal with its standard DStd, which undoes any edits.
        /// </summary>
        public void SetDefaultValue()
        {
            foreach (CFixtureLine a in FixtureList) {a.DVal = a.DStd;}
        }

        /// <summary>
        /// Slot 0 of each array takes the P (順) entries and slot 1 the M (逆) entries. The two
        /// threshold radii are copied as they are: with the Init values, EikakuR becomes 30 and
        /// DonkakuR becomes 100.
        /// </summary>
        public void ToBendAdjust(CBendAdjustParam adj)
        {
            adj.EikakuR = GetValue(DefLine.DefEikaku);
            adj.DonkakuR = GetValue(DefLine.DefDonkaku);

            adj.EikakuVal[0] = GetValue(DefLine.PEikaku);
            adj.DonkakuVal[0] = GetValue(DefLine.PDonkaku);
            adj.MakikomiVal[0] = GetValue(DefLine.PMakikomi);

            adj.EikakuVal[1] = GetValue(DefLine.MEikaku);
            adj.DonkakuVal[1] = GetValue(DefLine.MDonkaku);
            adj.MakikomiVal[1] = GetValue(DefLine.MMakikomi);
        }
    }

}
