/*
 * Scales a water depth by either a fixed 0.91 factor or a caller-supplied value; neither result is
 * rounded.
 */
namespace GarveLin.Data.Formula
{
    public class DefaultValuePeatFormula
    {
       
        public double CO2EmissionFromPlantedAreaOnPeat(double defaultDepthOfWater)
        {
            return defaultDepthOfWater * 0.91;
        }

        public double CO2EmissionFromPlantedAreaOnPeatInsert(double defaultDepthOfWater, double defaultValue)
        {
            return (defaultDepthOfWater * defaultValue);
        }

    }
}
