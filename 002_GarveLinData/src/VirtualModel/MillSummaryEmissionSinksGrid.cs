/*
 * Holds a sinks grid row: a description plus nine string cells, three each under Own, Group and
 * Outgrower. Because the cells are text, totals need parsing first.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class MillSummaryEmissionSinksGrid
    {
        public string Description { get; set; }

        public string Own1 { get; set; }

        public string Own2 { get; set; }

        public string Own3 { get; set; }

        public string Group1 { get; set; }

        public string Group2 { get; set; }

        public string Group3 { get; set; }

        public string Outgrower1 { get; set; }

        public string Outgrower2 { get; set; }

        public string Outgrower3 { get; set; }

    }
}
