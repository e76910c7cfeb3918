/*
 * Collects read queries over the T_GHG_ tables as static strings, one query per field. Most are
 * unfiltered select * statements, so result columns and their order follow the current table
 * definitions. Any reader that maps columns by position therefore breaks when a table changes. A
 * few queries filter to fixed values, add computed columns or combine tables; those are noted
 * where they occur.
 */
using System;
using System.Linq;

namespace GarveLin.Data.Sql
{
    public class DatabaseV2Script
    {
        #region constructor
        public DatabaseV2Script()
        {
        }
        #endregion

        public static readonly String sqlGetMill = "select * from T_GHG_Mill";

        public static readonly String sqlGetCollectionCenter = "select * from T_GHG_CollectionCenter";

        public static readonly String sqlGetSalesCSValue = "select * from T_GHG_SalesCSValue";

        public static readonly String sqlGetOilMill = "select * from T_GHG_OilMill";

        public static readonly String sqlGetSalesOilValue = "select * from T_GHG_SalesOilValue";

        public static readonly String sqlGetConservation = "select * from T_GHG_Conservation";

        public static readonly String sqlGetSalesProductionValue = "select * from T_GHG_SalesProductionValue";

        public static readonly String sqlGetSourceFeedStock = "select * from T_GHG_SourceFeedStock";

        public static readonly String sqlGetSourceFeedStockValue = "select * from T_GHG_SourceFeedStockValue";

        public static readonly String sqlGetFertiliserSource = "select * from T_GHG_FertiliserSource";

        /// <summary>
        /// Returns only fertiliser rows whose GroupID equals 1; rows in other groups are not read
        /// by this query.
        /// </summary>
        public static readonly String sqlGetFertiliser = "select * from T_GHG_Fertiliser where GroupID = 1";

        public static readonly String sqlGetFertiliserValue = "select * from T_GHG_FertiliserValue";

        public static readonly String sqlGetFuelFeedStock = "select * from T_GHG_FuelFeedStock";

        public static readonly String sqlGetFuelFeedStockValue = "select * from T_GHG_FuelFeedStockValue";

        /// <summary>
        /// The scalar subquery puts one DefaultValue from T_GHG_PeatParameters in front of the
        /// planting columns, repeated on every row as PeatDefaultValue. If T_GHG_PeatParameters is
        /// empty, that column is NULL.
        /// </summary>
        public static readonly String sqlGetPlantingStatistic = @"select (select top 1 DefaultValue from T_GHG_PeatParameters) as PeatDefaultValue, * from T_GHG_PlantingStatistic";

        public static readonly String sqlGetStatistic = "select * from T_GHG_Statistic";

        /// <summary>
        /// The first branch returns FollowingYear rows only when StatusFirstTimeDone is 'true'. Its
        /// scalar subquery needs T_GHG_Mill to hold at most one row, otherwise SQL Server raises an
        /// error. UNION ALL then adds PalmGHGSince and StatusFirstTimeDone for each mill row, so
        /// T_GHG_FollowingYear must have exactly two compatible columns. Example: one mill row with
        /// 'false' returns just that single mill row.
        /// </summary>
        public static readonly String sqlGetFollowingYear = @"select * from T_GHG_FollowingYear where (select StatusFirstTimeDone from T_GHG_Mill) = 'true'
                                                                union all
                                                                select PalmGHGSince, StatusFirstTimeDone from T_GHG_Mill";

        public static readonly String sqlGetExtractionValue = "select * from T_GHG_ExtractionValue";

        public static readonly String sqlGetCrushingValue = "select * from T_GHG_CrushingValue";

        public static readonly String sqlGetKernelShellValue = "select * from T_GHG_KernelShellValue";

        /// <summary>
        /// Reads only the KernelDescription column, and only for rows with KernelID 2.
        /// </summary>
        public static readonly String sqlGetKernelShellDescriptionInfo = "select [KernelDescription] from T_GHG_KernelShell where KernelID = 2";

        public static readonly String sqlGetElectricityValue = "select * from T_GHG_ElectricityValue";

        /// <summary>
        /// Each standard fuel appears once per matching FuelValue row, with FuelCustomID fixed at
        /// 0. A fuel with no values appears once, with NULL Year and Value. The select * branch
        /// from T_GHG_FuelCustomValue must supply five columns in this order with compatible types
        /// for UNION ALL to succeed.
        /// </summary>
        public static readonly String sqlGetFuelValue = @"select a.FuelID, 0 as FuelCustomID, b.Year, b.Value, a.ParamID
                                                        from T_GHG_Fuel a
                                                        left join T_GHG_FuelValue b
                                                        on b.FuelID = a.FuelID
                                                        union all
                                                        select *
                                                        from T_GHG_FuelCustomValue";

        public static readonly String sqlGetEFBValue = "select * from T_GHG_EFBValue";

        public static readonly String sqlGetEFBFeedStockValue = "select * from T_GHG_EFBFeedStockValue";

        public static readonly String sqlGetPOMEValue = "select * from T_GHG_PomeValue";

        public static readonly String sqlGetMethaneValue = "select * from T_GHG_MethaneValue";

        /// <summary>
        /// This query and sqlGetCustomCropSeqValue filter on the same ProfileID literal, so
        /// changing one without the other splits profile rows from their values.
        /// </summary>
        public static readonly String sqlGetCustomSeqProfile = "select * from T_GHG_ProfileParameters where ProfileID = 9999";

        public static readonly String sqlGetCustomCropSeqValue = "select * from T_GHG_CropSeqValue where ProfileID = 9999";

        public static readonly String sqlGetPlantationParameter = "select * from T_GHG_PlantationParameters";

        public static readonly String sqlGetMillParameter = "select * from T_GHG_MillParameters";

        /// <summary>
        /// Keeps only parameter rows whose ParamID starts with the letter C.
        /// </summary>
        public static readonly String sqlGetCustomFertiliserParameter = "select * from T_GHG_FertiliserParameters where left(ParamID, 1) = 'C'";

        public static readonly String sqlGetPLType = "select * from T_GHG_PLType";
    }
}
