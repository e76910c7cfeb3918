/*
 * Summary records: per-supplier-list FFB emission totals, per-ha and per-FFB figures and allocated
 * shares, plus three mill summary tables. The three tables are held as public snake_case fields,
 * not properties.
 */
namespace GarveLin.Data.DataModel
{
    public class FFBSummaryModel
    {
        public int FFBSummaryID { get; set; }
        public int SupplierListID { get; set; }
        public int SummaryID { get; set; }
        public double TotalEmission { get; set; }
        public double TotalEmissionPerHa { get; set; }
        public double TotalEmissionPerFFB { get; set; }
        public double TotalEmissionAllocated { get; set; }
        public double PlantedHaAllocated { get; set; }
        public double FFBAllocated { get; set; }

    }

    /// <summary>
    /// These are public fields, not properties, so code that reflects only over properties will not
    /// find these values.
    /// </summary>
    public class MillSummaryTable1
    {
        public int ID;
        public double cpo;
        public double pk;
        public double pko;
        public double pke;
        public int mill_assessment_id;
    }
    public class MillSummaryTable2
    {
        public int ID;
        public double oil_palm_planted_on_mineral;
        public double oil_palm_planted_on_peat;
        public double conservtion_forested;
        public double conservation_non_forested;
        public double total_planted_area;
        public double conservation_area;
        public double oer;
        public double ker;
        /// <summary>
        /// mill_assessment_id is a double here but an int in the other two tables, so matching rows
        /// across the tables by it involves a conversion.
        /// </summary>
        public double mill_assessment_id;
    }

    public class MillSummaryTable6
    {
        public int ID;
        public string supplier_name;
        public double production_by_plantation;
        public double ffb_supplied_by_plantation;
        /// <summary>
        /// percentage_of_ffb is stored as given; nothing here derives it from the two amounts
        /// above.
        /// </summary>
        public double percentage_of_ffb;
        public int mill_assessment_id;
    }
}
