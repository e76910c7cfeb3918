using GarveLin.Data.Formula;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// Formulas the pages call without a database.
    /// </summary>
    public class FormulaTests
    {
        [Fact]
        public void PreviousLandUseCarbonIsConvertedToCO2()
        {
            // 10 tC/ha * 44/12 = 36.666.. tCO2/ha, shown to two places.
            Assert.Equal(36.67, new DefaultValuePreviousLUCFormula().MineralCO2tHa(10));
        }
    }
}
