/*
 * Holds four nullable emission figures for one MillAssessment, own, group, out-grower and mill,
 * with no timestamps or User.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillSummaryEmissionPieChart
    {
        public long? id;
        public double? ownEmission;
        public double? groupEmission;
        public double? outGrowerEmmission;
        public double? millEmission;
        public MillAssessment millAssessment;
    }
}
