/*
 * Declares read-only lookups, since every member returns a DataTable or string and none writes:
 * application code and version details, administrator default-value tables, and a block of
 * parameterless DataTable getters grouped for CSV import.
 */
using System.Data;

namespace GarveLin.Data.DataService
{
    public interface IOtherDatabaseService
    {
        /// <summary>
        /// GetApplicationCode and GetVersionDetail have the same signatures as in IVersionService,
        /// so a class implementing both interfaces can satisfy each pair with a single public
        /// method.
        /// </summary>
        string GetApplicationCode();
        DataTable GetVersionDetail();
        /// <summary>
        /// The plantation, mill and previous-LUC defaults take a language code; the fertiliser,
        /// profile and peat defaults do not.
        /// </summary>
        DataTable GetDefaultValuePlantationForAdmin(string LanguageCode);
        DataTable GetDefaultValueMillForAdmin(string LanguageCode);
        DataTable GetDefaultValueFertiliserForAdmin();
        DataTable GetDefaultValuePreviousLUCForAdmin(string LanguageCode);
        DataTable GetDefaultValueProfileForAdmin();
        DataTable GetCropDetailByProfileForAdmin(int ProfileID);
        DataTable GetDefaultValuePeatForAdmin();

        #region Code to import csv file
        /// <summary>
        /// Each getter in this region takes no filter argument, so any narrowing of the returned
        /// rows is left to the implementation or the caller.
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



        #endregion






        string GetKernelShellDescriptionInfo();


    }
}
