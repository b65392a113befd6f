/*
 * Thresholds and per-sign percentage arrays that Compute_Radius_ByAdjustParam uses to scale bend
 * radii.
 */
namespace BendData
{
    public class CBendAdjustParam
    {
        public double DonkakuR = 100;
        public double EikakuR  = 20;

        public double[] DonkakuVal = { 1, 1 };
        public double[] EikakuVal  = { 1, 1 };
        public double[] MakikomiVal = { 1, 1 };
    }
}
