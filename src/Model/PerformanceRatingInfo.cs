/*
 * Holds minimum and recommended performance scores; GameXmlFile treats zero as unset.
 */
namespace GameManager.Model
{
    public class PerformanceRatingInfo
    {
        public double Minimum
        {
            get;
            set;
        }

        public double Recommended
        {
            get;
            set;
        }
    }
}
