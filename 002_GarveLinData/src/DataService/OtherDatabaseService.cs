/*
 * Serves as a gateway to reference and default-value tables, forwarding each call to an
 * OtherDatabaseAccess created in the constructor. Nearly every method takes no argument and
 * returns a DataTable. Three admin default reads take a language code, one crop read takes a
 * profile ID, and two methods return strings instead. No method here takes a model to store or
 * caches results or checks arguments, so each request reaches the access layer afresh.
 */
using GarveLin.Data.DataAccess;
using System.Data;

namespace GarveLin.Data.DataService
{
    public class OtherDatabaseService : IOtherDatabaseService
    {
        private IOtherDatabaseAccess otherDatabaseAccess;

        public OtherDatabaseService()
        {
            otherDatabaseAccess = new OtherDatabaseAccess();
        }

        /// <summary>
        /// Returns a string rather than a table, passed back exactly as the access layer gives it.
        /// </summary>
        public string GetApplicationCode()
        {
            return otherDatabaseAccess.GetApplicationCode();
        }

        public DataTable GetVersionDetail()
        {
            return otherDatabaseAccess.GetVersionDetail();
        }

        /// <summary>
        /// The language code is forwarded unchanged, and no default is substituted here when it is
        /// null or empty.
        /// </summary>
        public DataTable GetDefaultValuePlantationForAdmin(string LanguageCode)
        {
            return otherDatabaseAccess.GetDefaultValuePlantationForAdmin(LanguageCode);
        }

        public DataTable GetDefaultValueMillForAdmin(string LanguageCode)
        {
            return otherDatabaseAccess.GetDefaultValueMillForAdmin(LanguageCode);
        }

        /// <summary>
        /// Unlike the plantation, mill and previous LUC reads, this fertiliser read takes no
        /// language code.
        /// </summary>
        public DataTable GetDefaultValueFertiliserForAdmin()
        {
            return otherDatabaseAccess.GetDefaultValueFertiliserForAdmin();
        }

        public DataTable GetDefaultValuePreviousLUCForAdmin(string LanguageCode)
        {
            return otherDatabaseAccess.GetDefaultValuePreviousLUCForAdmin(LanguageCode);
        }

        public DataTable GetDefaultValueProfileForAdmin()
        {
            return otherDatabaseAccess.GetDefaultValueProfileForAdmin();
        }

        /// <summary>
        /// Keyed by profile ID, which is passed through without any check that the profile exists.
        /// </summary>
        public DataTable GetCropDetailByProfileForAdmin(int ProfileID)
        {
            return otherDatabaseAccess.GetCropDetailByProfileForAdmin(ProfileID);
        }

        public DataTable GetDefaultValuePeatForAdmin()
        {
            return otherDatabaseAccess.GetDefaultValuePeatForAdmin();
        }

        /// <summary>
        /// Takes no filter argument, so the access layer alone decides which rows come back.
        /// </summary>
        public DataTable GetMill()
        {
            return otherDatabaseAccess.GetMill();
        }

        public DataTable GetCollectionCenter()
        {
            return otherDatabaseAccess.GetCollectionCenter();
        }

        public DataTable GetSalesCSValue()
        {
            return otherDatabaseAccess.GetSalesCSValue();
        }

        public DataTable GetOilMill()
        {
            return otherDatabaseAccess.GetOilMill();
        }

        public DataTable GetSalesOilValue()
        {
            return otherDatabaseAccess.GetSalesOilValue();
        }

        public DataTable GetConservation()
        {
            return otherDatabaseAccess.GetConservation();
        }

        public DataTable GetSalesProductionValue()
        {
            return otherDatabaseAccess.GetSalesProductionValue();
        }

        /// <summary>
        /// GetSourceFeedStock and GetSourceFeedStockValue are separate access calls, and this class
        /// does not combine their results. The same holds for the other pairs below.
        /// </summary>
        public DataTable GetSourceFeedStock()
        {
            return otherDatabaseAccess.GetSourceFeedStock();
        }

        public DataTable GetSourceFeedStockValue()
        {
            return otherDatabaseAccess.GetSourceFeedStockValue();
        }

        public DataTable GetFertiliserSource()
        {
            return otherDatabaseAccess.GetFertiliserSource();
        }

        public DataTable GetFertiliser()
        {
            return otherDatabaseAccess.GetFertiliser();
        }

        public DataTable GetFertiliserValue()
        {
            return otherDatabaseAccess.GetFertiliserValue();
        }

        public DataTable GetFuelFeedStock()
        {
            return otherDatabaseAccess.GetFuelFeedStock();
        }

        public DataTable GetFuelFeedStockValue()
        {
            return otherDatabaseAccess.GetFuelFeedStockValue();
        }

        public DataTable GetPlantingStatistic()
        {
            return otherDatabaseAccess.GetPlantingStatistic();
        }

        public DataTable GetStatistic()
        {
            return otherDatabaseAccess.GetStatistic();
        }

        public DataTable GetFollowingYear()
        {
            return otherDatabaseAccess.GetFollowingYear();
        }

        /// <summary>
        /// Shares its name with the extraction read in MillInputExtractionService, but this one
        /// goes through OtherDatabaseAccess, not the extraction access layer.
        /// </summary>
        public DataTable GetExtractionValue()
        {
            return otherDatabaseAccess.GetExtractionValue();
        }

        public DataTable GetCrushingValue()
        {
            return otherDatabaseAccess.GetCrushingValue();
        }

        public DataTable GetKernelShellValue()
        {
            return otherDatabaseAccess.GetKernelShellValue();
        }

        /// <summary>
        /// Takes no assessment ID, unlike the electricity read in MillInputElectricityService.
        /// </summary>
        public DataTable GetElectricityValue()
        {
            return otherDatabaseAccess.GetElectricityValue();
        }

        public DataTable GetFuelValue()
        {
            return otherDatabaseAccess.GetFuelValue();
        }

        /// <summary>
        /// Takes no assessment ID, unlike MillInputEFBService.GetEFBValue, and goes to a different
        /// access class.
        /// </summary>
        public DataTable GetEFBValue()
        {
            return otherDatabaseAccess.GetEFBValue();
        }

        public DataTable GetEFBFeedStockValue()
        {
            return otherDatabaseAccess.GetEFBFeedStockValue();
        }

        public DataTable GetPOMEValue()
        {
            return otherDatabaseAccess.GetPOMEValue();
        }

        public DataTable GetMethaneValue()
        {
            return otherDatabaseAccess.GetMethaneValue();
        }

        /// <summary>
        /// The custom sequence reads take no profile ID, unlike GetCropDetailByProfileForAdmin
        /// above.
        /// </summary>
        public DataTable GetCustomSeqProfile()
        {
            return otherDatabaseAccess.GetCustomSeqProfile();
        }

        public DataTable GetCustomCropSeqValue()
        {
            return otherDatabaseAccess.GetCustomCropSeqValue();
        }

        public DataTable GetPlantationParameter()
        {
            return otherDatabaseAccess.GetPlantationParameter();
        }

        /// <summary>
        /// The mill parameter table comes back as a whole DataTable, and picking a value out of it
        /// is left to the caller.
        /// </summary>
        public DataTable GetMillParameter()
        {
            return otherDatabaseAccess.GetMillParameter();
        }

        public DataTable GetCustomFertiliserParameter()
        {
            return otherDatabaseAccess.GetCustomFertiliserParameter();
        }

        public DataTable GetPLType()
        {
            return otherDatabaseAccess.GetPLType();
        }

        /// <summary>
        /// This is the second string-returning method, and the text is returned exactly as the
        /// access layer provides it.
        /// </summary>
        public string GetKernelShellDescriptionInfo()
        {
            return otherDatabaseAccess.GetKernelShellDescriptionInfo();
        }
    }
}
