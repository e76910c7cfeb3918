using GarveLin.Data.Formula;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// Supplier and mill emission summaries and their calculation sheets (J51-J54).
    /// </summary>
    public class SummaryAllocationTests
    {
        [Fact]
        public void MillEmissionIsSharedOverProductsByMass()
        {
            // The product grid and summary_emission_table1 take CPO/PK and PKO/PKE from these four
            // calls (DataInputPage.11). Allocation by mass gives every product the same intensity:
            // 8000 tCO2e over 1000 t FFB at OER 20 / KER 5 = 200 t CPO + 50 t PK -> 32 t/t;
            // 95 tCO2e over 200 t kernel crushed at PKO 45 % / PKE 50 % = 90 t + 100 t -> 0.5 t/t.
            var f = new SummaryFinalMillFormula2();
            Assert.Equal(32, f.calculateCPO(8000, 0, 5, 20, 1000), 9);
            Assert.Equal(32, f.calculatePK(8000, 0, 5, 20, 1000), 9);
            Assert.Equal(0.5, f.calculatePKO(95, 50, 45, 200), 9);
            Assert.Equal(0.5, f.calculatePKE(95, 50, 45, 200), 9);
        }
    }
}
