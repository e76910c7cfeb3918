/*
 * Holds a year number, whether its data is synced, and sync time text.
 */
namespace TALMETEC.Helpers
{
    class AssesmentYear
    {
        public int Year { get; set; }
        public bool DataSynced { get; set; }
        public string SyncedOn { get; set; }
    }
}
