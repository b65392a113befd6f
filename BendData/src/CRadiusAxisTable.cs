/*
 * A named list of radius/A-axis pairs from which an A-axis position is interpolated for any
 * radius. Rows may be stored in any order and with either sign: CalcAxisValueFromRadius sorts a
 * copy by |R| and ignores the signs of both the rows and the lookup.
 */
using System;
using System.Collections.Generic;

namespace BendData
{
    /// <summary>
    /// 半径とA軸座標のペア
    /// </summary>
    public class CRadiusAxis
    {
        public double Radius { get; set; }
        public double AxisValue { get; set; }

        public CRadiusAxis()
        {
        }

        public CRadiusAxis(double radius, double axis)
        {
            Radius = radius;
            AxisValue = axis;
        }
    }

    /// <summary>
    /// 半径-A軸座標テーブル
    /// </summary>
    public class CRadiusAxisTable : List<CRadiusAxis>
    {
        //テーブル名称
        public string Name = "";

        public CRadiusAxisTable()
        {
        }

        public CRadiusAxisTable(string name)
        {
            Name = name;
        }

        public void SortRadius()
        {
            // Sorts in place by signed radius, e.g. -20 before 10, unlike the lookup's ordering by
            // |R|.
            Sort((a, b) => a.Radius.CompareTo(b.Radius));
        }

        /// <summary>
        /// Compares row by row within tolerance, so the same rows in a different order count as
        /// unequal.
        /// </summary>
        public bool IsEqual(CRadiusAxisTable test)
        {
            if (Count != test.Count) return false;
            for (int i = 0; i < Count; i++)
            {
                if (!Torelance.AreEquals_InEps(this[i].Radius, test[i].Radius)) return false;
                if (!Torelance.AreEquals_InEps(this[i].AxisValue, test[i].AxisValue)) return false;
            }
            return true;
        }

        /// <summary>
        /// 半径からA軸座標を求める。|R|で挟む2行の間は線形補間、最大|R|より外側は1/Rに線形で
        /// contactPosition(無限大半径＝直線に接触するだけの位置)へ近づき、最小|R|より内側はその行の値。
        /// radius=0(直線)はcontactPosition。
        /// </summary>
        public double CalcAxisValueFromRadius(double radius, double contactPosition)
        {
            // An empty table throws even when radius is 0, since this check comes first.
            if (Count == 0)
            {
                throw new Exception(Name + ":半径-位置テーブルのデータ数が0です。");
            }
            if (Torelance.IsZero_InEps(radius)) return contactPosition;

            // Sorting a copy leaves the stored row order unchanged.
            var rows = new List<CRadiusAxis>(this);
            rows.Sort((a, b) => Math.Abs(a.Radius).CompareTo(Math.Abs(b.Radius)));
            double r = Math.Abs(radius);

            var first = rows[0];
            if (r <= Math.Abs(first.Radius)) return first.AxisValue;

            var last = rows[rows.Count - 1];
            if (r >= Math.Abs(last.Radius))
            {
                // With contact 0 and last row R=100, A=20: r=100 gives 20 and r=200 gives 0 + 20 ×
                // 100/200 = 10.
                return contactPosition + (last.AxisValue - contactPosition) * Math.Abs(last.Radius) / r;
            }

            for (int i = 1; i < rows.Count; i++)
            {
                double r0 = Math.Abs(rows[i - 1].Radius);
                double r1 = Math.Abs(rows[i].Radius);
                if (r <= r1)
                {
                    // Two rows with equal |R|, such as +30 and -30, give the later row's value and
                    // avoid dividing by zero.
                    if (Torelance.AreEquals_InEps(r0, r1)) return rows[i].AxisValue;
                    double t = (r - r0) / (r1 - r0);
                    // With rows (10, 5) and (30, 15), r=20 gives t=0.5 and A=10.
                    return rows[i - 1].AxisValue + t * (rows[i].AxisValue - rows[i - 1].AxisValue);
                }
            }
            return last.AxisValue;
        }
    }
}
