/*
 * Declares PlantingDataCalculationSheetVM as a class with no fields or methods.
 */
namespace GarveLin.Data.DataModel.WebIntegration
{
    public class PlantingDataCalculationSheetVM
    {
    }
}
