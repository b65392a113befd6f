/*
 * Maps a bend radius to a feed-speed percentage through two radius/percentage points;
 * GenerateGCode multiplies the machine's base feed by it.
 */
using System;

namespace BendData
{
    /// <summary>
    /// 速度％を指定する半径と速度％のペア
    /// </summary>
    public class CRadiusFeedPer
    {
        public double Radius { get; set; }
        public double FeedPer { get; set; }

        public void Set(double radius, double feedPer)
        {
            Radius = radius;
            FeedPer = feedPer;
        }
    }

    /// <summary>
    /// 半径から速度％を決める。[0]が半径(小)、[1]が半径(大)。
    /// </summary>
    public class CFeedPerCalc
    {
        /// <summary>
        /// Always two entries; the default constructor leaves both at zero, so GetFeedPer then
        /// returns 0 for every radius.
        /// </summary>
        public CRadiusFeedPer[] RadiusFeedPerTable = { new CRadiusFeedPer(), new CRadiusFeedPer() };

        public CFeedPerCalc()
        {
        }

        public CFeedPerCalc(double r0, double fp0, double r1, double fp1)
        {
            RadiusFeedPerTable[0].Set(r0, fp0);
            RadiusFeedPerTable[1].Set(r1, fp1);
        }

        public bool IsEqual(CFeedPerCalc test)
        {
            for (int i = 0; i < 2; i++)
            {
                if (!Torelance.AreEquals_InEps(RadiusFeedPerTable[i].Radius, test.RadiusFeedPerTable[i].Radius)) return false;
                if (!Torelance.AreEquals_InEps(RadiusFeedPerTable[i].FeedPer, test.RadiusFeedPerTable[i].FeedPer)) return false;
            }
            return true;
        }

        /// <summary>
        /// |R|が半径(小)以下なら速度％(小)、半径(大)以上なら速度％(大)、その間は線形補間。
        /// R=0(直線)は半径無限大として速度％(大)。
        /// </summary>
        public double GetFeedPer(double radius)
        {
            var s = RadiusFeedPerTable[0];
            var l = RadiusFeedPerTable[1];
            double r = Math.Abs(radius);
            // This test comes before the small-radius test, so if the small radius is not below
            // the large one, the large percentage wins.
            if (Torelance.IsZero_InEps(r) || r >= l.Radius) return l.FeedPer;
            if (r <= s.Radius) return s.FeedPer;
            // Sign is ignored: with points (10, 50) and (110, 100), R=60 or R=-60 gives 50 +
            // 50/100 × 50 = 75.
            return s.FeedPer + (r - s.Radius) / (l.Radius - s.Radius) * (l.FeedPer - s.FeedPer);
        }
    }
}
