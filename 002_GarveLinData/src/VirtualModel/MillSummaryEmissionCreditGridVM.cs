/*
 * Credit grid row whose two amounts are strings, so callers format them before assignment and
 * parse them before arithmetic.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class MillSummaryEmissionCreditGridVM
    {
        public string Description { get; set; }

        public string tCO2 { get; set; }

        public string tCO2FFB { get; set; }
    }
}
