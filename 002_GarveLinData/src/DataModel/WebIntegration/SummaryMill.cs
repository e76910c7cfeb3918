/*
 * Plain field-only classes that carry mill summary data for web integration. SummaryMill holds
 * emission figures as strings in three groups, own, group and outGrower, with three variants each,
 * and links to a User and a Mill. SummaryMillData holds nullable doubles, where null means a value
 * is absent, and ties them to a MillAssessment. The classes ending in VM have nothing but an empty
 * constructor.
 */
using GarveLin.Data.DataModel.WebIntegration;
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class SummaryMill
    {
        public Nullable<long> id = null;
        public string description = null;
        /// <summary>
        /// These values are strings, not numbers, so any arithmetic needs callers to parse them
        /// first.
        /// </summary>
        public string owntCO2e = null;
        public string owntCO2eha = null;
        public string owntCO2effb = null;
        public string grouptCO2e = null;
        public string grouptCO2eha = null;
        public string grouptCO2effb = null;
        public string outGrowertCO2e = null;
        public string outGrowertCO2eha = null;
        public string outGrowertCO2effb = null;

        /// <summary>
        /// Nullable so that an unset group stays null instead of defaulting to 0.
        /// </summary>
        public Nullable<long> summaryGroup = null;

        public Nullable<DateTime> createdDate = null;
        public Nullable<DateTime> modifiedDateTime = null;
        public User user = null;
        public Mill mill = null;
    }

    /// <summary>
    /// Has no fields, only an empty constructor, like the other VM classes in this file.
    /// </summary>
    public class SummaryMillChartVM {
        public SummaryMillChartVM() {
        }
    }

    public class SummaryMillData
    {
        /// <summary>
        /// Nullable so that a missing figure stays distinct from a real 0.
        /// </summary>
        public Nullable<double> sumEmmissionProductCPO = null;
        public Nullable<double> sumEmmissionProductPK = null;
        public Nullable<double> sumEmmissionProductPKO = null;
        public Nullable<double> sumEmmissionProductPKE = null;
        public Nullable<double> oilPalmPlantedOnMineralSoil = null;
        public Nullable<double> oilPalmPlantedOnPeat = null;
        public Nullable<double> totalOilPalmPlantedArea = null;
        public Nullable<double> conservationAreaForested = null;
        public Nullable<double> conservationAreaOnNonForested = null;
        public Nullable<double> ffbProductionPerHectarage = null;
        public Nullable<double> oer = null;
        public Nullable<double> ker = null;
        public MillAssessment millAssessment = null;
    }
    public class SummaryMillElectricityVM {
        public SummaryMillElectricityVM() {
        }
    }
    public class SummaryMillFuelVM {
        public SummaryMillFuelVM() {
        }
    }

    public class SummaryMillOrganicFertiliserVM
    {
        public SummaryMillOrganicFertiliserVM()
        {
        }
    }

    public class SummaryMillPomeVM {
        public SummaryMillPomeVM() {
        }
    }

    public class SummaryMillSalesOfEFBVM {
        public SummaryMillSalesOfEFBVM() {
        }
    }

    public class SummaryMillSalesOfPksVM {
        public SummaryMillSalesOfPksVM() {
        }
    }

    public class SummaryMillVM {
        public SummaryMillVM() {
        }
    }
}
