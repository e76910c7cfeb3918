/*
 * Contract of reads only: every method returns a string or a DataTable and none writes. The admin
 * default-value reads repeat the signatures of the matching admin methods in the plantation, mill,
 * fertiliser, previous LUC, crop sequestration and peat contracts.
 */
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IOtherDatabaseAccess
    {
        string GetApplicationCode();
        DataTable GetVersionDetail();
        DataTable GetDefaultValuePlantationForAdmin(string LanguageCode);
        DataTable GetDefaultValueMillForAdmin(string LanguageCode);
        DataTable GetDefaultValueFertiliserForAdmin();
        DataTable GetDefaultValuePreviousLUCForAdmin(string LanguageCode);
        DataTable GetDefaultValueProfileForAdmin();
        DataTable GetCropDetailByProfileForAdmin(int ProfileID);
        DataTable GetDefaultValuePeatForAdmin();        
        /// <summary>
        /// From here on, every read takes no parameters, so any filtering by mill or assessment is
        /// not part of the contract.
        /// </summary>
        DataTable GetMill();        
        DataTable GetCollectionCenter();        
        DataTable GetSalesCSValue();        
        DataTable GetOilMill();        
        DataTable GetSalesOilValue();        
        DataTable GetConservation();        
        DataTable GetSalesProductionValue();        
        DataTable GetSourceFeedStock();        
        DataTable GetSourceFeedStockValue();        
        DataTable GetFertiliserSource();        
        DataTable GetFertiliser();        
        DataTable GetFertiliserValue();        
        DataTable GetFuelFeedStock();        
        DataTable GetFuelFeedStockValue();        
        DataTable GetPlantingStatistic();        
        DataTable GetStatistic();        
        DataTable GetFollowingYear();        
        DataTable GetExtractionValue();        
        DataTable GetCrushingValue();        
        DataTable GetKernelShellValue();        
        DataTable GetElectricityValue();        
        DataTable GetFuelValue();        
        DataTable GetEFBValue();        
        DataTable GetEFBFeedStockValue();        
        DataTable GetPOMEValue();        
        DataTable GetMethaneValue();        
        DataTable GetCustomSeqProfile();        
        DataTable GetCustomCropSeqValue();        
        DataTable GetPlantationParameter();        
        DataTable GetMillParameter();        
        DataTable GetCustomFertiliserParameter();        
        DataTable GetPLType();
        /// <summary>
        /// This and GetApplicationCode are the only calls that return a single string rather than a
        /// table.
        /// </summary>
        string GetKernelShellDescriptionInfo();
    }
}
