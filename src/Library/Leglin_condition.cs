/*
 * A plain option holder with public fields and no behaviour: every bool starts false, every number
 * at zero, speedunit at Knot and distanceUnit at its enum default.
 */
using Collector;
namespace Library
{
    public class Leglin_condition
    {
        public int select = 0;
        public float plnspd;//台ABS pln sped 
        public bool MarkPlamSpd = false;//同時計算航內速度選項
        public SpeedUnit speedunit = SpeedUnit.Knot; //航內速度選項
        public DistanceUnit distanceUnit;
        public bool MarkAngle = false;
        public double Angle = 0;
        public bool Mark = false;
        public bool MarkMileage = false;
        public double strMileage = 0;
    }
}
