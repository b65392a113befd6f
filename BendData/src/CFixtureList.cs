/*
 * Defines CFixtureLine, a row with an identifying number, a name, numeric standard and current
 * values and a description, and CFixtureList, a List of such rows that adds no members of its own.
 */
using System.Collections.Generic;

namespace BendData
{
    public class CFixtureLine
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

        public CFixtureLine()
        {

        }

        /// <summary>
        /// Delegates to Set, so both ways of filling a row assign the same five properties.
        /// </summary>
        public CFixtureLine(int dNum, string dName, double dStd, double dVal, string desc)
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

    public class CFixtureList : List<CFixtureLine>
    {

    }
}
