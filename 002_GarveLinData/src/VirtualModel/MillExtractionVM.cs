/*
 * Carries a description, a unit and two doubles. RateValue is not computed from DescriptionValue
 * here.
 */
using System;

namespace GarveLin.Data.VirtualModel
{
    public class MillExtractionVM
    {
        public Int32 ID { get; set; }

        public string Description { get; set; }

        public string UOM { get; set; }

        public double DescriptionValue { get; set; }
        
        public double RateValue { get; set; }
    }
}
