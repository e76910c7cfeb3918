/*
 * Mill input records: an FFB amount tied to a supplier, a supplier list, a mill assessment and an
 * assessment; a RatedMill value and palm option for a mill; mill fuel values by description and
 * type; and electricity values by description. MillInpufInfoModel and MillInputInfoModel have
 * identical members but are distinct types, so an instance of one cannot be passed where the other
 * is expected.
 */
namespace GarveLin.Data.DataModel
{
    public class MillInputFFBModel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public double MillAmount { get; set; }
        public int MillAssessmentID { get; set; }
        public int SupplierID { get; set; }
        public int SupplierListID { get; set; }
        public int AssessmentID { get; set; }
    }
    public class MillInpufInfoModel
    {
        public int ID { get; set; }
        public double RatedMill { get; set; }
        public int MillID { get; set; }
        public int PalmOption { get; set; }
    }
    public class MillInputMillFuelModel
    {
        public int MillFuelID { get; set; }
        public int DescID { get; set; }
        public string Description { get; set; }
        public double Value { get; set; }
        public int MillAssessmentID { get; set; }
        public int TypeID { get; set; }
    }
    public class MillInputElectricityModal
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public double Value { get; set; }
    }
    public class MillInputInfoModel
    {
        public int ID { get; set; }
        public double RatedMill { get; set; }
        public int MillID { get; set; }
        public int PalmOption { get; set; }
    }
}
