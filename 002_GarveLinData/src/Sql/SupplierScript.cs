/*
 * Holds the SQL text for supplier data in an emissions assessment store as static strings, grouped
 * into reads, calculation sheets, inserts, updates, deletes and two schema changes. Nothing here
 * opens a connection or runs a query; callers bind the @-named parameters and execute the text
 * themselves. Suppliers reach mills through T_GHG_SupplierList, and most supplier-side tables key
 * off SupplierListID, with per-assessment figures in separate value tables keyed by AssessmentID.
 * Most inserts take the row ID as a parameter, and the max-ID queries read the current highest ID
 * for that purpose. Child value rows are deleted through subqueries on their parent rows, so those
 * deletes must run before the parent deletes.
 */
using System;
using System.Linq;

namespace GarveLin.Data.Sql
{
    /// <summary>
    /// Every member is a static readonly string, so the class carries no per-instance state. Its
    /// SQL nests each extra join in parentheses and uses IIF, TOP 1 and bracketed names such as
    /// [%Peat], and changing it means keeping that syntax.
    /// </summary>
    public class SupplierScript
    {
        #region maximum ID
        /// <summary>
        /// Reads the current highest SupplierID and nothing more. On an empty table MAX still
        /// returns one row, but its Supplier column is null, so a caller that derives a new ID from
        /// it must handle the null case.
        /// </summary>
        public static readonly string sqlGetMaxSupplierID = "select max(SupplierID) as Supplier from T_GHG_Supplier";
        /// <summary>
        /// Same pattern as the supplier max query. The alias SupplierList is the column name a
        /// caller reads, and the value is null when T_GHG_SupplierList has no rows.
        /// </summary>
        public static readonly string sqlGetMaxSupplierListID = "select max(SupplierListID) as SupplierList from T_GHG_SupplierList";
        #endregion

        #region read data based on AssessmentID
        /// <summary>
        /// RowNumber comes back as one space, which leaves a column for the caller to number the
        /// rows. ZENBERELCertifiedStatus maps 1 to Yes and every other value, null included, to No.
        /// </summary>
        public static readonly string sqlGetListSupplier = @"Select *, IIF(ZENBERELCertifiedStatus = 1, 'Yes', 'No') as ZENBERELCertifiedStatusName, ' ' as RowNumber from T_GHG_Supplier where  MillAssessmentID= @MillAssessmentID";

        /// <summary>
        /// SELECT * over three tables yields duplicate column names, so the trailing aliases pin
        /// SupplierListID, SupplierId and MillAssessmentID to one table each. SupplierId comes from
        /// ts, so it stays filled even when the first left join finds no list row. A supplier gives
        /// one row per matching list-row and production-value pair, and one row with null list and
        /// production columns when there are none.
        /// </summary>
        public static readonly string sqlGetSuppliers = "select *,tsl.SupplierListID as SupplierListID , ts.SupplierID as SupplierId,  ts.MillAssessmentID as  MillAssessmentID  " +
            "from(T_GHG_Supplier ts left join T_GHG_SupplierList tsl on ts.SupplierID= tsl.SupplierID) " +
            "left join T_GHG_SupplierProductionValue tsp on tsp.SupplierListID=tsl.SupplierListID " +
            "where ts.MillAssessmentID= @MillAssessmentID";

        /// <summary>
        /// The comma joins are inner joins, so a supplier missing a list row, a production value or
        /// a crop production row drops out entirely. Production value and crop production are not
        /// matched on AssessmentID, so one list with rows for two assessments in each table yields
        /// four rows. Example: SupplierProduction 250 and FFBCropProduction 1000 give
        /// percentOfFFBSuppliedByPlantation = 250 / 1000 * 100 = 25.
        /// </summary>
        public static readonly string sqlGetSupplierProductionValues = "select T_GHG_Supplier.SupplierName, T_GHG_SupplierList.SupplierListID,T_GHG_FFBCropProduction.FFBCropProduction, T_GHG_SupplierProductionValue.SupplierProduction, ( T_GHG_SupplierProductionValue.SupplierProduction / T_GHG_FFBCropProduction.FFBCropProduction *100) as percentOfFFBSuppliedByPlantation " +
            " from T_GHG_FFBCropProduction, T_GHG_SupplierList, T_GHG_Supplier, T_GHG_SupplierProductionValue " +
            " where T_GHG_Supplier.MillAssessmentID=@MillAssessmentID " +
            " and  T_GHG_Supplier.SupplierID= T_GHG_SupplierList.SupplierID " +
            " and T_GHG_SupplierList.SupplierListID= T_GHG_SupplierProductionValue.SupplierListID " +
            " and T_GHG_FFBCropProduction.SupplierListID= T_GHG_SupplierList.SupplierListID";
        #endregion

        #region get supplier data based on supplier ID
        public static readonly string sqlGetDataSupplierByID = @"select a.SupplierListID, b.SupplierID, a.MillID,a.CompleteDatasetForOutgrower, c.AssessmentID, b.SupplierName, b.CompanyName, b.Street, b.District, b.State, b.Country, 
                                                                    b.PostalCode, b.CoordinateX, b.CoordinateY, b.ContactName, b.Email, b.Phone, b.Fax, b.ZENBERELMembershipNo, b.ZENBERELCertifiedStatus, b.GroupName,
                                                                    c.SupplierProduction, a.TotaltCO2eha, a.TotaltCO2etFFB, a.Type 
                                                                from (T_GHG_SupplierList a
                                                                left join T_GHG_Supplier b
                                                                on a.SupplierID = b.SupplierID)
                                                                left join T_GHG_SupplierProductionValue c
                                                                on a.SupplierListID = c.SupplierListID
                                                                where a.SupplierID = @SupplierID and b.MillAssessmentID in (select T_GHG_MillAssessment.MillAssessmentID from T_GHG_MillAssessment where T_GHG_MillAssessment.MillID= @MillID)";

        #endregion

        #region get detail supplier

        #region get outgrower detail

        #region ffbsupplier

        public static readonly string sqlGetDetailSupplierForFFBSupplierDraftReport = @"select (select y.MillName from T_GHG_Mill y where y.MillID = (select xx.MillID from T_GHG_SupplierList xx where xx.SupplierListID = a.SupplierListID) ) as MillName, IIF(a.Type = 1, 'Own', IIF(a.Type = 2, 'Group', IIF(a.Type = 3, 'Outgrower'))) as Type, b.*
                                                                                        from T_GHG_SupplierList a
                                                                                        left join T_GHG_Supplier b
                                                                                        on b.SupplierID = a.SupplierID
                                                                                        where a.SupplierListID = @SupplierListID";

        #endregion

        #region get outgrower supplier base on suppplierListID

        public static readonly string sqlGetSupplierListBySupplierID = @"select SupplierListID, [%ofOtherLandUse] as otherLandUse from T_GHG_SupplierList where SupplierListID=@SupplierID";

        #endregion

        #endregion

        #region get ffb oil mill related information
        /// <summary>
        /// Returns a null FFBOilMillID when T_GHG_FFBOilMill is empty.
        /// </summary>
        public static readonly string sqlGetMaxFFBOilMillID = "select max(FFBOilMillID) as FFBOilMillID from T_GHG_FFBOilMill";
        /// <summary>
        /// Returns a null FFBCollectionCenterID when the table is empty.
        /// </summary>
        public static readonly string sqlGetMaxFFBCollectionCenterID = "select max(FFBCollectionCenterID) as FFBCollectionCenterID from T_GHG_FFBCollectionCenter";
        /// <summary>
        /// Amount is the FFBOilMillValue with the highest AssessmentID for each oil mill, and it is
        /// null when the mill has no value rows. Unit is the fixed text t/yr. ZENBERELCertified of
        /// 1 maps to Yes and anything else, null included, to No. Type 1 maps to Own Group and
        /// anything else to Other.
        /// </summary>
        public static readonly string sqlGetFFBOilMillList = @"select a.*, (select top 1 FFBOilMillValue from T_GHG_FFBOilMillValue x where x.FFBOilMillID = a.FFBOilMillID order by AssessmentID desc) as Amount, 't/yr' as Unit, IIF(a.ZENBERELCertified = 1, 'Yes', 'No') as ZENBERELCertifiedStatus, IIF(a.Type = 1, 'Own Group', 'Other') as Association 
                                                                from T_GHG_FFBOilMill a where SupplierListID=@SupplierListID";
        /// <summary>
        /// Uses the same latest-assessment subquery as the list query, but names the column
        /// OilMillValue instead of Amount. A caller reading the detail must use that name.
        /// </summary>
        public static readonly string sqlGetFFBOilMillDetail = @"select a.*, (select top 1 FFBOilMillValue from T_GHG_FFBOilMillValue x where x.FFBOilMillID = a.FFBOilMillID order by AssessmentID desc) as OilMillValue from T_GHG_FFBOilMill a where FFBOilMillID=@FFBOilMillID";
        /// <summary>
        /// Mirrors the oil mill list: Amount is the value from the highest AssessmentID, and it is
        /// null when there are no value rows. The unit here is mt/yr, whereas the oil mill queries
        /// report t/yr.
        /// </summary>
        public static readonly string sqlGetFFBCollectionCenterList = @"select a.*, (select top 1 FFBCollectionCenterValue from T_GHG_FFBCollectionCenterValue x where x.FFBCollectionCenterID = a.FFBCollectionCenterID order by AssessmentID desc) as Amount, 'mt/yr' as Unit from T_GHG_FFBCollectionCenter a where a.SupplierListID=@SupplierListID";
        /// <summary>
        /// Unlike the list query, this is an inner comma join to the value table without TOP 1. A
        /// centre gets one row per assessment that has a value, and no row at all when it has no
        /// value rows.
        /// </summary>
        public static readonly string sqlGetFFBCollectionCenterDetail = "select a.*, x.FFBCollectionCenterValue from T_GHG_FFBCollectionCenter a,T_GHG_FFBCollectionCenterValue x  where x.FFBCollectionCenterID = a.FFBCollectionCenterID and a.FFBCollectionCenterID=@FFBCollectionCenterID";
        #endregion

        /// <summary>
        /// Takes only the crop production row with the highest AssessmentID for the list. It adds
        /// the supplier ID, names and group through the list row, and those columns are null when
        /// the list or supplier row is missing.
        /// </summary>
        public static readonly string sqlGetFFBCropProduction = @"select top 1 a.*, b.SupplierID, c.SupplierName, c.CompanyName, c.GroupName
                                                                from (T_GHG_FFBCropProduction a
                                                                left join T_GHG_SupplierList b
                                                                on b.SupplierListID = a.SupplierListID)
                                                                left join T_GHG_Supplier c
                                                                on c.SupplierID = b.SupplierID
                                                                where a.SupplierListID=@SupplierListID order by a.AssessmentID desc";

        public static readonly string sqlGetOutgrowerSupplierDetail = @"select a.*, b.AssessmentID, b.SupplierProduction, c.FFBCropProduction
                                                                      from (T_GHG_SupplierList a
                                                                      left join
                                                                         (
                                                                              select *
                                                                              from  T_GHG_SupplierProductionValue b
                                                                              where b.SupplierListID = @SupplierListID and b.AssessmentID =@AssessmentID
                                                                         )b
                                                                        on a.SupplierListID = b.SupplierListID)
                                                                         left join 
                                                                         (
                                                                           select c.* from
                                                                            T_GHG_FFBCropProduction c
                                                                           where c.SupplierListID = @SupplierListID and c.AssessmentID =@AssessmentID
                                                                        )c
                                                                        on c.SupplierListID = a.SupplierListID
                                                                        where a.SupplierListID=@SupplierListID";

        #endregion

        #region Planting Data
        /// <summary>
        /// Returns every planting field row of one supplier list, with no joins and no derived
        /// columns.
        /// </summary>
        public static readonly string sqlGetPlantingData = @"select * from T_GHG_FFBPlantingData where SupplierListID=@SupplierListID";
        /// <summary>
        /// Returns the whole conservation type lookup, with no filter.
        /// </summary>
        public static readonly string sqlGetConservationTypeList = "select * from T_GHG_FFBConservationType";
        public static readonly string sqlGetConservationTypeByTypeName = "select * from T_GHG_FFBConservationType where TypeName=@TypeName";
        public static readonly string sqlGetConservationTypeByTypeID = "select * from T_GHG_FFBConservationType where TypeID=@TypeID";
        /// <summary>
        /// Returns a null PlantingDataID when the planting table is empty.
        /// </summary>
        public static readonly string sqlGetMaxPlantingDataID = @"select max(PlantingDataID) as PlantingDataID from T_GHG_FFBPlantingData";
        public static readonly string sqlGetPlantingDataList = @"select a.*, ((@AssessmentYear)-YearPlanted) as Age, b.TypeName as ConservationTypeName, c.Type as PreviousLUName, c.ID as PreviousLUID, c.tCO2Ha, c.CustomtCO2Ha, (select x.UserComment from T_GHG_SupplierList x where x.SupplierListID = a.SupplierListID) as UserComment,
                                                                (select y.[%ofOtherLandUse] from T_GHG_SupplierList y where y.SupplierListID = a.SupplierListID) as [%ofOtherLandUse]
                                                                from (T_GHG_FFBPlantingData a
                                                                left join T_GHG_FFBConservationType b
                                                                on b.TypeID = a.ConservationType)
                                                                left join
                                                                (
                                                                    select *
                                                                    from
                                                                    (
                                                                            select a.ID, a.Type, a.tCHa, a.tCO2Ha, '' as CustomtCO2Ha
                                                                            from T_GHG_DefaultValuePreviousLandUseCategoryForUser a
                                                                            union all
                                                                            select b.ID, b.Type, b.tCHa, b.tCO2Ha, c.tCO2Ha as CustomtCO2Ha
                                                                            from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin b
                                                                            left join 
                                                                            (
                                                                                       select * from
                                                                                       T_GHG_CustomValuePreviousLandUseCategory c
                                                                                       where c.MillID = (select d.MillID from T_GHG_SupplierList d where d.SupplierListID = @SupplierListID)
                                                                            ) c
                                                                            on c.ID = b.ID
                                                                    ) as a

                                                                ) as c
                                                                on c.ID = a.PreviousLU
                                                                where a.SupplierListID=@SupplierListID";
        /// <summary>
        /// Sums PlantedArea over the list's fields. With no fields, SUM returns one row holding
        /// null rather than zero.
        /// </summary>
        public static readonly string sqlGetPlantedArea = @"select sum(PlantedArea) from T_GHG_FFBPlantingData where SupplierListID=@SupplierListID";
        #endregion

        #region Fertilizer
        /// <summary>
        /// Returns a null FertiliserSourceID when the source table is empty.
        /// </summary>
        public static readonly string sqlGetMaxFertiliserSourceID = @"select max(FertiliserSourceID) as FertiliserSourceID from T_GHG_FFBFertiliserSource";
        /// <summary>
        /// The comma joins are inner joins, so a source without any consumption row, or a
        /// consumption without any value row, contributes nothing. Value rows are not limited to
        /// one assessment, so each consumption appears once per assessment that has a value. The
        /// parameter is spelt SupplierListId here.
        /// </summary>
        public static readonly string sqlGetFertiliserSource = "select T_GHG_FFBFertiliserSource.*, T_GHG_FFBFertiliserConsumption.FertiliserType, T_GHG_FFBFertiliserConsumptionValue.FertiliserConsumptionValue from T_GHG_FFBFertiliserSource, T_GHG_FFBFertiliserConsumption, T_GHG_FFBFertiliserConsumptionValue where T_GHG_FFBFertiliserSource.MillID=@MillID and T_GHG_FFBFertiliserSource.SupplierListId= @SupplierListId and T_GHG_FFBFertiliserConsumption.FertiliserSourceID= T_GHG_FFBFertiliserSource.FertiliserSourceID and T_GHG_FFBFertiliserConsumptionValue.FertiliserConsumptionID= T_GHG_FFBFertiliserConsumption.FertiliserConsumptionID";
        public static readonly string sqlGetFertiliserSourceID = @"select * from T_GHG_FFBFertiliserSource where FertiliserSourceID=@sourceID";
        /// <summary>
        /// Returns a null FertiliserConsumptionID when the consumption table is empty.
        /// </summary>
        public static readonly string sqlGetMaxFertiliserConsumptionID = @"select max(FertiliserConsumptionID) as FertiliserConsumptionID from T_GHG_FFBFertiliserConsumption";
        /// <summary>
        /// Restricts consumptions to one list and one FertiliserGroupID. Each row gets its source's
        /// name and distances, plus its fertiliser type's nitrogen data from the union of admin and
        /// user defaults, matched on FertiliserType. FertiliserConsumptionValue is the value with
        /// the highest AssessmentID, or null when there is none. Unit is the fixed text t/yr.
        /// </summary>
        public static readonly string sqlGetFertiliserConsumption = @"select a.*, b.FertiliserSourceName as Source, b.ShippingDistance, b.RoadTransportDistance, c.ShortName as Type, 't/yr' as Unit, c.[%N], c.[NLostThroughRunOff], c.[NLostThroughVolatilisation], c.MaterialKgCO2et, (select top 1 FertiliserConsumptionValue from T_GHG_FFBFertiliserConsumptionValue x where x.FertiliserConsumptionID = a.FertiliserConsumptionID order by AssessmentID desc) as FertiliserConsumptionValue
                                                                        from (T_GHG_FFBFertiliserConsumption a
                                                                        left join T_GHG_FFBFertiliserSource b
                                                                        on b.FertiliserSourceID = a.FertiliserSourceID)
                                                                        left join
                                                                        (
                                                                        select a.ID, a.ShortName, a.[%N], a.[NLostThroughRunOff], a.[NLostThroughVolatilisation], a.MaterialKgCO2et
                                                                        from T_GHG_DefaultValueFertiliserForAdmin a
                                                                        union all 
                                                                        select b.ID, b.ShortName, b.[%N], b.[NLostThroughRunOff], b.[NLostThroughVolatilisation], b.MaterialKgCO2et
                                                                        from T_GHG_DefaultValueFertiliserForUser b
                                                                        )c
                                                                        on c.ID = a.FertiliserType
                                                                        where a.SupplierListID = @SupplierListID and a.FertiliserGroupID = @FertiliserGroupID";
        /// <summary>
        /// Returns one row per consumption that still references the source, so an empty result
        /// means no consumption points at it.
        /// </summary>
        public static readonly string sqlGetFertiliserConsumptions = @"select fertiliserSourceID from T_GHG_FFBFertiliserConsumption where fertiliserSourceID = @fertiliserSourceID";
        #endregion

        #region Field Fuel
        /// <summary>
        /// Returns a null FieldFuelID when the field fuel table is empty.
        /// </summary>
        public static readonly string sqlGetMaxFieldFuelID = @"select max(FieldFuelID) as FieldFuelID from T_GHG_FFBFieldFuel";
        /// <summary>
        /// The fuel name comes only from T_GHG_DefaultValuePlantation rows with ID 3, 9, 10 or 11,
        /// so a FuelType outside those IDs keeps its row but gets a null Type. FieldFuelValue is
        /// the value from the highest AssessmentID. Unit is the fixed text l/yr.
        /// </summary>
        public static readonly string sqlGetFieldFuel = @"select a.*, b.Type, 'l/yr' as Unit, (select top 1 FieldFuelValue from T_GHG_FFBFieldFuelValue x where x.FieldFuelID = a.FieldFuelID order by AssessmentID desc) as FieldFuelValue
                                                            from T_GHG_FFBFieldFuel a
                                                            left join
                                                            (
                                                            Select [ID], [EmissionSource] as [Type] from T_GHG_DefaultValuePlantation where [ID] in (3, 9, 10, 11)
                                                            ) b
                                                            on b.ID = a.FuelType
                                                            where a.SupplierListID=@SupplierListID";
        #endregion

        #region Peat Management
        /// <summary>
        /// Lists only fields with a nonzero %Peat. HaInPeat is the peat share of the planted area,
        /// rounded to 2 places; for example, %Peat 40 on 12.5 ha gives 40 × 12.5 / 100 = 5. The
        /// peat parameter row is joined through PeatDefaultValue, so a field without one gets null
        /// ParameterName, depth and defValue.
        /// </summary>
        public static readonly string sqlGetPeatManagementList = @"select a.PlantingDataID, a.FieldID, a.[%Peat], a.[PlantedArea], Round(a.[%Peat] * a.PlantedArea / 100,2) as HaInPeat, a.PeatDefaultValue, b.ParameterName, b.DefaultDepthOfWater, a.PeatManagementValue, b.defValue, b.ID as ParameterId
                                                                    from T_GHG_FFBPlantingData a
                                                                    left join T_GHG_DefaultValuePeatForAdmin b
                                                                    on b.ID = a.PeatDefaultValue
                                                                    where SupplierListID = @SupplierListID and a.[%Peat] <> 0
                                                                    ";
        #endregion

        #region Crop Sequestration																		
        /// <summary>
        /// No alias is given, so the caller must read the max by column position. It is null when
        /// the table is empty.
        /// </summary>
        public static readonly string sqlGetMaxCropSequestrationID = @"select max(CropSequestrationID) from T_GHG_FFBCropSequestration";
        /// <summary>
        /// Returns the stored profile ID for the list, and no row when the list has no
        /// sequestration entry.
        /// </summary>
        public static readonly string sqlGetSequestrationProfile = @"select SequestrationProfile from T_GHG_FFBCropSequestration where SupplierListID=@SupplierListID";
        public static readonly string sqlGetCropSequestrationList = @"select a.*, Round(b.tCO2eHaYear25Avg, 2) as CO2ePerHaYear, Round(a.TotalHa * b.tCO2eHaYear25Avg, 2) as TotalCO2ePerHaYear, (a.TotalHa * b.tCO2eHaYear25Avg) as TotalCO2ePerHaYearX, (select palmGHGOption from T_GHG_Mill where MillID=@MillID) as palmGHGOption
                                                                        from
                                                                        (
                                                                            select (@StartingYear+1) - a.YearPlanted as Age, a.YearPlanted, Round(sum(PlantedArea),2) as TotalHa
                                                                            from T_GHG_FFBPlantingData a
                                                                            where a.SupplierListID=@SupplierListID
                                                                            group by a.YearPlanted
                                                                        ) a
                                                                        left join 
                                                                        (
                                                                            select *
                                                                            from
                                                                            (
                                                                                select b.*,null as MillAssessmentId
                                                                                from T_GHG_DefaultValueCropProfileForAdmin b
                                                                                union all 
                                                                                select c.* 
                                                                                from T_GHG_CustomValueCropProfile c
                                                                            )d
                                                                            where d.ProfileID = @ProfileID
                                                                        ) b
                                                                        on b.PlantingYear = a.Age
                                                                        order by a.YearPlanted desc";

        public static readonly string sqlGetCropSequestrationListOption2 = @"select a.*, b.CO2ePerHaYear, Round(a.TotalHa * b.CO2ePerHaYear, 2) as TotalCO2ePerHaYear
                                                                        from
                                                                        (
                                                                            select (@StartingYear ) - a.YearPlanted as Age, a.YearPlanted, sum(PlantedArea) as TotalHa
                                                                            from T_GHG_FFBPlantingData a
                                                                            where a.SupplierListID=@SupplierListID
                                                                            group by a.YearPlanted
                                                                        ) a
                                                                        left join 
                                                                        (
                                                                            select *
                                                                            from
                                                                            (
                                                                                select b.*,null as MillAssessmentId
                                                                                from T_GHG_DefaultValueCropProfileForAdmin b
                                                                                union all 
                                                                                select c.* 
                                                                                from T_GHG_CustomValueCropProfile c
                                                                            )d
                                                                            where d.ProfileID = @ProfileID
                                                                        ) b
                                                                        on b.PlantingYear = a.Age
                                                                        order by a.YearPlanted desc";
        /// <summary>
        /// Sums CO2ePerHaYear over PlantingYear 1 to 25 of the profile stored for the list. The
        /// union supplies both admin and custom rows, so a ProfileID present in both tables is
        /// counted from each. When no profile or no rows match, the sum is null.
        /// </summary>
        public static readonly string sqlGetLanduseEmissionFromSequestrationProfile = @"select sum(CO2ePerHaYear) as LanduseEmission
                                                                                        from
                                                                                        (
                                                                                        select *,null as MillAssessmentId
                                                                                        from T_GHG_DefaultValueCropProfileForAdmin a
                                                                                        union all
                                                                                        select *
                                                                                        from T_GHG_CustomValueCropProfile a
                                                                                        )a
                                                                                        where a.ProfileID = (select SequestrationProfile from T_GHG_FFBCropSequestration where SupplierListID=@SupplierListID)
                                                                                                   and a.PlantingYear <= 25";
        #endregion

        #region Conservation
        /// <summary>
        /// No alias is given, so the caller reads the max by position; it is null on an empty
        /// table.
        /// </summary>
        public static readonly string sqlGetMaxConservationID = @"select max(ConservationID) from T_GHG_FFBConservation";
        /// <summary>
        /// Returns every conservation row for the list.
        /// </summary>
        public static readonly string sqlGetConservation = @"select * from T_GHG_FFBConservation where SupplierListID=@SupplierListID";
        #endregion

        #region FFBSummary
        /// <summary>
        /// No alias is given, so the caller reads the max by position; it is null on an empty
        /// table.
        /// </summary>
        public static readonly string sqlGetMaxFFBSummaryID = @"select max(FFBSummaryID) from T_GHG_FFBSummary";
        #endregion


        #region Calculation Sheet
        public static readonly string sqlGetPlantingDataCalculationSheet = @"SELECT a.FieldID, (@StartingYear - a.YearPlanted) as Age, a.YearPlanted, a.PlantedArea, Round(a.[%Mineral] / 100 * a.PlantedArea, 2) as MineralHa,
                                                                                       Round(a.[%Peat] / 100 * a.PlantedArea, 2) as PeatHa, b.Type as PreviousLU, 25 as CropCycle, round(b.tCO2Ha, 2) as tCO2Ha, Round(b.tCO2Ha * a.PlantedArea, 2) as
                                                                                       TotaltCO2Ha, Round(b.tCO2Ha * a.PlantedArea / 25, 2) as tCO2HaPerYear, Round((b.tCO2Ha * a.PlantedArea / 25)+((b.tCO2Ha * a.PlantedArea / 25)*c.[%ofOtherLandUse]/100), 2) as tCO2HaPerYearIncludeOtherLand, r.selectedType as UserSelectedLUC
                                                                            FROM (((T_GHG_FFBPlantingData a)
                                                                            left join
                                                                            (
                                                                            select a.ID, a.Type, a.tCO2Ha
                                                                            from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin a
                                                                            union all
                                                                            select b.ID, b.Type, b.tCO2Ha
                                                                            from T_GHG_DefaultValuePreviousLandUseCategoryForUser b
                                                                            ) b
                                                                            on b.ID = a.PreviousLU) 
                                                                            left join
                                                                            (
                                                                            select q.ID as selectedID, q.Type as selectedType, q.tCO2Ha as selectedtCO2Ha
                                                                            from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin q
                                                                            union all
                                                                            select s.ID, s.Type, s.tCO2Ha
                                                                            from T_GHG_DefaultValuePreviousLandUseCategoryForUser s
                                                                            ) r
                                                                            on r.selectedID = a.UserSelectedLUC )
                                                                            left join t_GHG_SupplierList c on a.SupplierListID = c.SupplierListID 
                                                                            
                                                                            WHERE a.SupplierListID = @SupplierListID order by a.fieldID asc";
        /// <summary>
        /// Each row carries the source distances and the fertiliser's nitrogen and material
        /// figures. SeaEmission, LandEmission, PerUnitEmission and TotalEmission are the constant
        /// 1.1 in every row, and No is the constant 0, so this query computes none of those
        /// columns. Value is the consumption value with the highest AssessmentID, and the unit text
        /// is mt/yr.
        /// </summary>
        public static readonly string sqlGetFertiliserCalculationSheet = @"select 0 as [No], c.ShortName as Type, 'mt/yr' as Unit, b.FertiliserSourceName as Source, b.ShippingDistance as SeaDistance, 
                                                                                b.RoadTransportDistance as LandDistance, c.[%N], c.[NLostThroughRunOff], c.[NLostThroughVolatilisation], 1.1 as SeaEmission, 1.1 as LandEmission,
                                                                                c.MaterialKgCO2et as MaterialEmission, 1.1 as PerUnitEmission, 1.1 as TotalEmission, (select top 1 FertiliserConsumptionValue from T_GHG_FFBFertiliserConsumptionValue x where x.FertiliserConsumptionID = a.FertiliserConsumptionID order by AssessmentID desc) as [Value]
                                                                            from (T_GHG_FFBFertiliserConsumption a
                                                                            left join T_GHG_FFBFertiliserSource b
                                                                            on b.FertiliserSourceID = a.FertiliserSourceID)
                                                                            left join
                                                                            (
                                                                            select a.ID, a.ShortName, a.[%N], a.[NLostThroughRunOff], a.[NLostThroughVolatilisation], a.MaterialKgCO2et
                                                                            from T_GHG_DefaultValueFertiliserForAdmin a
                                                                            union all 
                                                                            select b.ID, b.ShortName, b.[%N], b.[NLostThroughRunOff], b.[NLostThroughVolatilisation], b.MaterialKgCO2et
                                                                            from T_GHG_DefaultValueFertiliserForUser b
                                                                            )c
                                                                            on c.ID = a.FertiliserType
                                                                            where a.SupplierListID = @SupplierListID";
        /// <summary>
        /// Later columns reuse earlier aliases, and each x column turns a null into 0 for a type
        /// without defaults. Count1 = N × d5 × 1000 × 1.57 / 100, where dK is DefaultValue of admin
        /// row K; N 46 and d5 0.01 give 7.222. Count2 = N / 100 × (RunOff / 100 × d6 +
        /// Volatilisation / 100 × d7) × 1.57 × 1000. Count3xx = (Count1x + Count2x) × 298, while
        /// Count3 = (Count1 + Count2) × d4, and Count4 = Count3 / 1000 ×
        /// FertiliserConsumptionValue. Every value row is joined, so there is one row per
        /// assessment.
        /// </summary>
        public static readonly string sqlGetFertiliserCalculationSheet2 = @"select 0 as [No], a.*, c.shortName, b.FertiliserConsumptionValue, IIf(IsNull(c.N),0, c.N) as N, Round((c.N*(select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 5)*1000*(1.57)/100),9) as Count1, IIf(IsNull(Count1),0, Count1) as Count1x, Round((c.N/100*(((c.NLostThroughRunOff/100*((select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 6) )))+(c.NLostThroughVolatilisation/100*((select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 7) ))))*(1.57)*1000,9) as Count2, IIf(IsNull(Count2),0, Count2) as Count2x,  ((Count2x+Count1x)*298) as Count3xx, Round(((c.N*(select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 5)*1000*(1.57)/100)+((c.N/100*(((c.NLostThroughRunOff/100*(select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 6)))+(c.NLostThroughVolatilisation/100*(select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 7))))*(1.57)*1000))*(select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 4),9) as Count3, IIf(IsNull(Count3),0, Count3) as Count3x, Round(((c.N*(select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 5)*1000*(1.57)/100)+((c.N/100*(((c.NLostThroughRunOff/100*(select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 6)))+(c.NLostThroughVolatilisation/100*(select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 7))))*(1.57)*1000))*(select defaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 4)/1000*b.FertiliserConsumptionValue,9) as Count4, IIf(IsNull(Count4),0, Count4) as Count4x from (T_GHG_FFBFertiliserConsumption a
                                                                            left join T_GHG_FFBFertiliserConsumptionValue b on a.FertiliserConsumptionID = b.FertiliserConsumptionID)  
                                                                            left join (select ID, ShortName, [%N] as N, NLostThroughRunOff, NLostThroughVolatilisation from T_GHG_DefaultValueFertiliserForAdmin union all select ID, ShortName, [%N] as N, NLostThroughRunOff, NLostThroughVolatilisation from T_GHG_DefaultValueFertiliserForUser) c on a.FertiliserType = c.id 
where a.SupplierListID = @SupplierListID";
        /// <summary>
        /// Only consumptions with fertiliserType 4 are included. Count1 =
        /// FertiliserConsumptionValue × d12 × 44/12, where d12 is DefaultValue of admin row 12, and
        /// Count1X rounds it to 2 places with null turned into 0. Each assessment's value row
        /// produces its own row.
        /// </summary>
        public static readonly string sqlGetFertiliserCalculationSheet3 = @"select 0 as [No], a.supplierListID, a.fertiliserType, c.shortName, b.FertiliserConsumptionValue, (b.FertiliserConsumptionValue*(select DefaultValue from T_GHG_DefaultValuePlantationForAdmin where id = 12)*(44/12)) as Count1, Round(IIf(IsNull(Count1), 0, Count1),2) as Count1X from (T_GHG_FFBFertiliserConsumption a
                                                                            left join T_GHG_FFBFertiliserConsumptionValue b on a.FertiliserConsumptionID = b.FertiliserConsumptionID)  
                                                                            left join (select ID, ShortName, [%N] as N, NLostThroughRunOff, NLostThroughVolatilisation from T_GHG_DefaultValueFertiliserForAdmin union all select ID, ShortName, [%N] as N, NLostThroughRunOff, NLostThroughVolatilisation from T_GHG_DefaultValueFertiliserForUser) c on a.FertiliserType = c.id 
where a.SupplierListID = @SupplierListID and a.fertiliserType = 4";
        /// <summary>
        /// Lists only fields with positive %Peat. Count1 = peat hectares × 7.48576, rounded to 2
        /// places; for example, PlantedArea 20 at 50% peat gives peatHa 10 and Count1 74.86.
        /// </summary>
        public static readonly string sqlGetPeatN2O = @"select 0 as [No], SupplierListID, FieldID, PlantedArea, (PlantedArea*[%Peat]/100) as peatHa, Round((PlantedArea*[%Peat]/100)*7.48576,2) as Count1 from T_GHG_FFBPlantingData where [%Peat] > 0 and SupplierListID = @SupplierListID";
        /// <summary>
        /// The inner part joins each of the list's fuels to every one of its value rows, so there
        /// is one row per assessment rather than only the latest. The factor per default ID is this
        /// mill's custom value when one exists, otherwise the admin default, and the outer WHERE
        /// matches it to FuelType. A fuel without a matching admin row drops out. TotaltCO2e =
        /// Value × kgCO2ePerLiter / 1000; for example, 2000 l/yr at 2.5 gives 5.
        /// </summary>
        public static readonly string sqlGetFuelCalculationSheetLava = @"select 0 as [No], *, [Value] * kgCO2ePerLiter / 1000 as TotaltCO2e from (select *,'l/yr' as Unit, ffbfuelvalue.fieldfuelvalue as [Value] from (select * from T_GHG_FFBFieldFuel a
                                                                    left join
                                                                    (
                                                                        Select [ID], [EmissionSource] as [Type] from T_GHG_DefaultValuePlantation where [ID] in (3, 9, 10, 11)
                                                                    ) b
                                                                    on b.ID = a.FuelType
                                                                    where a.SupplierListID=@SupplierListID ) ffbfuel, T_GHG_FFBFieldFuelValue ffbfuelvalue
where ffbfuel.fieldfuelid=ffbfuelvalue.fieldfuelid) ffbVals,  (select IIF(b.CustomValue is null, x.DefaultValue, b.CustomValue) as kgCO2ePerLiter, x.id as defId
                                                                                from T_GHG_DefaultValuePlantationForAdmin x
                                                                                left join 
                                                                                (
                                                                                    select * from
                                                                                    T_GHG_CustomValuePlantation b
                                                                                    where b.MillID = (select MillID from T_GHG_SupplierList c where               c.SupplierListID=@SupplierListID)
                                                                                ) b
                                                                                on b.ID = x.ID  ) defVals  where defVals.defid=ffbVals.FuelType";
        /// <summary>
        /// Unlike the Lava variant, this gives one row per fuel, using the value with the highest
        /// AssessmentID. kgCO2ePerLiter comes from a correlated subquery that prefers this mill's
        /// custom value over the admin default. A missing factor or value makes TotaltCO2e null,
        /// and that fuel's row still appears. The TotaltCO2e formula is the same: 2000 l/yr at 2.5
        /// gives 5.
        /// </summary>
        public static readonly string sqlGetFuelCalculationSheet = @"select 0 as [No], *, [Value] * kgCO2ePerLiter / 1000 as TotaltCO2e
                                                                    from
                                                                    (
                                                                    select b.Type, 'l/yr' as Unit, (select top 1 FieldFuelValue from T_GHG_FFBFieldFuelValue x where x.FieldFuelID = a.FieldFuelID order by AssessmentID desc) as [Value], 
                                                                            (select IIF(b.CustomValue is null, x.DefaultValue, b.CustomValue) as TheValue
                                                                                from T_GHG_DefaultValuePlantationForAdmin x
                                                                                left join 
                                                                                (
                                                                                    select * from
                                                                                    T_GHG_CustomValuePlantation b
                                                                                    where b.MillID = (select MillID from T_GHG_SupplierList c where               c.SupplierListID=@SupplierListID)
                                                                                ) b
                                                                                on b.ID = x.ID 
                                                                                where x.ID=a.FuelType) as kgCO2ePerLiter
                                                                    from T_GHG_FFBFieldFuel a
                                                                    left join
                                                                    (
                                                                        Select [ID], [EmissionSource] as [Type] from T_GHG_DefaultValuePlantation where [ID] in (3, 9, 10, 11)
                                                                    ) b
                                                                    on b.ID = a.FuelType
                                                                    where a.SupplierListID=@SupplierListID) a";
        /// <summary>
        /// cm is the field's own PeatManagementValue when PeatDefaultValue is 4, otherwise the
        /// parameter's DefaultDepthOfWater. CO2Emission = cm × defValue and TotalCO2 = CO2Emission
        /// × HaInPeat; for example, 60 cm at 0.91 gives 54.6, and on 5 peat ha that is 273. The
        /// filter is %Peat &gt; 0, while sqlGetPeatManagementList uses &lt;&gt; 0, so negative
        /// percentages appear only in that list.
        /// </summary>
        public static readonly string sqlGetPeatManagementCalculationSheet = @"select a.PlantingDataID, a.FieldID, a.[%Peat], a.[PlantedArea], Round(a.[%Peat] * a.PlantedArea / 100,2) as HaInPeat, a.PeatDefaultValue, 
                                                                    b.ParameterName as WaterManagement, IIF(a.PeatDefaultValue = 4, a.PeatManagementValue, b.DefaultDepthOfWater) as cm,   cm*defValue as CO2Emission, CO2Emission*HaInPeat as TotalCO2, b.defValue
                                                                    from T_GHG_FFBPlantingData a
                                                                    left join T_GHG_DefaultValuePeatForAdmin b
                                                                    on b.ID = a.PeatDefaultValue
                                                                    where SupplierListID = @SupplierListID AND a.[%Peat] > 0";
        /// <summary>
        /// Pads the admin half of the profile union with a null column, as Option2 does, to match
        /// the custom table. Age has no +1 offset.
        /// </summary>
        public static readonly string sqlGetCropSequestrationCalculationSheet = @"select a.*, b.CO2ePerHaYear, Round(a.TotalHa * b.CO2ePerHaYear, 2) as TotalCO2ePerHaYear
                                                                        from
                                                                        (
                                                                            select (@StartingYear) - a.YearPlanted as Age, a.YearPlanted, sum(PlantedArea) as TotalHa
                                                                            from T_GHG_FFBPlantingData a
                                                                            where a.SupplierListID=@SupplierListID
                                                                            group by a.YearPlanted
                                                                        ) a
                                                                        left join 
                                                                        (
                                                                            select *
                                                                            from
                                                                            (
                                                                                select b.*,null as MillAssessmentId
                                                                                from T_GHG_DefaultValueCropProfileForAdmin b
                                                                                union all 
                                                                                select c.* 
                                                                                from T_GHG_CustomValueCropProfile c
                                                                            )d
                                                                            where d.ProfileID = @ProfileID
                                                                        ) b
                                                                        on b.PlantingYear = a.Age
                                                                        order by a.YearPlanted desc";
        /// <summary>
        /// Returns each field's area breakdown, renaming PlantedArea to PlantedHa and OtherLU to
        /// OtherHa for the sheet.
        /// </summary>
        public static readonly string sqlGetConservationCalculationSheet = @"select FieldID, GrossHa, PlantedArea as PlantedHa, ConservationHa, OtherLU as OtherHa
                                                                            from T_GHG_FFBPlantingData
                                                                            where SupplierListID=@SupplierListID";
        #endregion

        #region data insertion
        #region Placement

        // T_GHG_Supplier
        public static readonly string sqlInsertDataSupplier = @"Insert into T_GHG_Supplier (SupplierID, SupplierName, FFBSalesLicense, GroupName, CompanyName, Street, District, State, Country, PostalCode, CoordinateX, CoordinateY, ContactName, Email, Phone, Fax, ZENBERELMembershipNo, ZENBERELCertifiedStatus, MillAssessmentID, supplierTypeID)
                                                            values (@SupplierID, @SupplierName, @FFBSalesLicense, @GroupName, @CompanyName, @Street, @District, @State, @Country, @PostalCode, @CoordinateX, @CoordinateY, @ContactName, @Email, @Telephone, @Fax, @ZENBERELMembershipNo, @ZENBERELCertifiedStatus, @MillAssessmentID, @supplierTypeID)";

        // T_GHG_SupplierList
        public static readonly string sqlInsertDataSupplierList = @"Insert into T_GHG_SupplierList (SupplierListID, MillID, SupplierID, Type, CompleteDatasetForOutgrower, [%ofOtherLandUse])
                                                            values (@SupplierListID, @MillID, @SupplierID, @Association, '1', 5.5)";

        // T_GHG_SupplierProductionValue
        public static readonly string sqlInsertTableSupplierProductionValue = @"Insert into T_GHG_SupplierProductionValue (SupplierListID, AssessmentID, SupplierProduction)
                                                                                 values (@SupplierListID, @AssessmentID, @MillAmount)";

        // T_GHG_MillSupplier
        public static readonly string sqlInsertMillSupplier = @"Insert into T_GHG_MillSupplier (MillID, SupplierID, Type, MillAssessmentID) values (@MillID, @SupplierID, @Association, @MillAssessmentID)";

        #endregion

        #endregion

        #region data Updation
        #region Placement

        // T_GHG_Supplier
        public static readonly string sqlUpdateTableSupplier = @"Update T_GHG_Supplier set SupplierName = @SupplierName, FFBSalesLicense=@FFBSalesLicense, GroupName=@GroupName, CompanyName = @CompanyName, Street = @Street, District = @District, State = @State, Country = @Country, PostalCode = @PostalCode, CoordinateX = @CoordinateX, CoordinateY = @CoordinateY, 
                                                            ContactName = @ContactName, Email = @Email, Phone = @Telephone, Fax = @Fax, ZENBERELMembershipNo = @ZENBERELMembershipNo, ZENBERELCertifiedStatus = @ZENBERELCertifiedStatus , supplierTypeID=@supplierTypeID where SupplierID = @SupplierID";

        // T_GHG_SupplierList
        public static readonly string sqlUpdateTableSupplierList = @"Update T_GHG_SupplierList set Type = @Association where SupplierID = @SupplierID and MillID = @MillID";

        // T_GHG_SupplierProductionValue
        public static readonly string sqlUpdateTableSupplierProductionValue = @"Update T_GHG_SupplierProductionValue set SupplierProduction = @MillAmount where SupplierListID = @SupplierListID and AssessmentID = @AssessmentID";

        // T_GHG_MillSupplier
        public static readonly string sqlUpdateTableMillSupplier = @"Update T_GHG_MillSupplier set Type = @Association where SupplierID = @SupplierID";

        #endregion

        #endregion

        #region data deletion
        #region Placement

        /// <summary>
        /// Removes only the T_GHG_Supplier row. List, mill-supplier and production value rows for
        /// the supplier are not touched by this statement.
        /// </summary>
        public static readonly string sqlDeleteSupplierBySupplierID = @"Delete from T_GHG_Supplier where SupplierID=@SupplierID";

        // Delete all related fertilizer data    
        public static readonly string sqlDeleteSupplierFertilizerSourceById = "Delete from T_GHG_FFBFertiliserSource where FertiliserSourceID=@FertiliserSourceID";
        /// <summary>
        /// Removes every consumption of the source. Run
        /// sqlDeleteSupplierFertilizerConsumptionValueByConsumptionId first, because its subquery
        /// finds the value rows through these consumption rows.
        /// </summary>
        public static readonly string sqlDeleteSupplierFertilizerConsumptionBySourceId = "Delete from T_GHG_FFBFertiliserConsumption where FertiliserSourceID=@FertiliserSourceID";
        /// <summary>
        /// Finds the value rows through consumptions that still reference the source. If the
        /// consumptions are deleted first, this subquery finds nothing, and their value rows stay
        /// behind.
        /// </summary>
        public static readonly string sqlDeleteSupplierFertilizerConsumptionValueByConsumptionId = "Delete from T_GHG_FFBFertiliserConsumptionValue where FertiliserConsumptionID in (select FertiliserConsumptionID from T_GHG_FFBFertiliserConsumption where FertiliserSourceID=@FertiliserSourceID )";

        /// <summary>
        /// Returns production values for the list across every assessment, not only one.
        /// </summary>
        public static readonly string sqlReadTableSupplierProductionValue = @"select * from T_GHG_SupplierProductionValue where SupplierListID = @SupplierListID ";

        #endregion

        #endregion

        #region data insertion
        #region engineering_ffb_supplier

        #region ffb oil mill related information

        /// <summary>
        /// The row ID is passed in, not generated here. [Type] and [Group] are bracketed because
        /// TYPE and GROUP would otherwise clash with SQL keywords. Per-assessment amounts go into
        /// T_GHG_FFBOilMillValue through the next statement.
        /// </summary>
        public static readonly string sqlInsertFFBOilMill = @"Insert into T_GHG_FFBOilMill ([FFBOilMillID], [SupplierListID], [Type], [FFBOilMillName], [FFBPurchaseLicense], [Company], [Group], [MembershipNo], [ZENBERELCertified], [Street], [District], [State], [Country], [PostCode], [Phone], [Fax], [ContactPerson], [Email], [CoordinateX], [CoordinateY]) values (@FFBOilMillID, @SupplierListID, @Type, @FFBOilMillName, @FFBPurchaseLicense, @Company, @Group, @MembershipNo, @ZENBERELCertified, @Street, @District, @State, @Country, @PostCode, @Phone, @Fax, @ContactPerson, @Email, @CoordinateX, @CoordinateY)";
        /// <summary>
        /// Adds one amount per oil mill and assessment. The oil mill list queries then read the row
        /// with the highest AssessmentID.
        /// </summary>
        public static readonly string sqlInsertFFBOilMillValue = @"Insert into T_GHG_FFBOilMillValue (FFBOilMillID, AssessmentID, FFBOilMillValue) values (@FFBOilMillID, @AssessmentID, @FFBOilMillValue)";
        /// <summary>
        /// Same pattern as the oil mill insert: the ID is passed in, and per-assessment amounts go
        /// into a separate value table.
        /// </summary>
        public static readonly string sqlInsertFFBCollectionCenter = @"Insert into T_GHG_FFBCollectionCenter (FFBCollectionCenterID, SupplierListID, FFBCollectionCenterName, FFBPurchaseLicense, Company, [Group], Street, District, State, Country, PostCode, Phone, Fax, ContactPerson, Email, CoordinateX, CoordinateY)
                                                            values (@FFBCollectionCenterID, @SupplierListID, @FFBCollectionCenterName, @FFBPurchaseLicense, @Company, @Group, @Street, @District, @State, @Country, @PostCode, @Phone, @Fax, @ContactPerson, @Email, @CoordinateX, @CoordinateY)";
        /// <summary>
        /// Adds the collection centre's amount for one assessment. The detail query returns every
        /// such row, and the list query returns only the latest.
        /// </summary>
        public static readonly string sqlInsertFFBCollectionCenterValue = @"Insert into T_GHG_FFBCollectionCenterValue (FFBCollectionCenterID, AssessmentID, FFBCollectionCenterValue) values (@FFBCollectionCenterID, @AssessmentID, @FFBCollectionCenterValue)";
        /// <summary>
        /// Adds one crop production figure per list and assessment. sqlGetFFBCropProduction later
        /// reads the one with the highest AssessmentID.
        /// </summary>
        public static readonly string sqlInsertFFBCropProduction = @"Insert into T_GHG_FFBCropProduction (SupplierListID, AssessmentID, FFBCropProduction) values (@SupplierListID, @AssessmentID, @FFBCropProduction)";

        #endregion

        #endregion

        #endregion



        #region data deletion
        #region Placement

        #region engineering_ffb_supplier

        #region ffb oil mill related information

        /// <summary>
        /// Removes only the oil mill row. Its value rows need sqlDeleteFFBOilMillValue, which
        /// matches on the same ID.
        /// </summary>
        public static readonly string sqlDeleteFFBOilMill = @"Delete from T_GHG_FFBOilMill where [FFBOilMillID]=@FFBOilMillID";
        /// <summary>
        /// Removes the oil mill's amounts for every assessment.
        /// </summary>
        public static readonly string sqlDeleteFFBOilMillValue = @"Delete from T_GHG_FFBOilMillValue where FFBOilMillID=@FFBOilMillID";
        /// <summary>
        /// Removes only the centre row. Its value rows need sqlDeleteFFBCollectionCenterValue.
        /// </summary>
        public static readonly string sqlDeleteFFBCollectionCenter = @"Delete from T_GHG_FFBCollectionCenter where [FFBCollectionCenterID]=@FFBCollectionCenterID";
        /// <summary>
        /// Removes the centre's amounts for every assessment.
        /// </summary>
        public static readonly string sqlDeleteFFBCollectionCenterValue = @"Delete from T_GHG_FFBCollectionCenterValue where FFBCollectionCenterID=@FFBCollectionCenterID";
        /// <summary>
        /// Removes crop production rows for every assessment of the list.
        /// </summary>
        public static readonly string sqlDeleteFFBCropProduction = @"Delete from T_GHG_FFBCropProduction where SupplierListID=@SupplierListID";
        /// <summary>
        /// Finds value rows through oil mills still linked to the list, so it must run before
        /// sqlDeleteAllSupplierListRelatedOilMill. Once those oil mill rows are gone, the subquery
        /// finds nothing.
        /// </summary>
        public static readonly string sqlDeleteAllSupplierListRelatedOilMillValue = @"Delete from T_GHG_FFBOilMillValue where FFBOilMillID in (select FFBOilMillID from T_GHG_FFBOilMill where SupplierListID=@SupplierListID)";
        /// <summary>
        /// Finds value rows through the list's collection centres, so it must run before
        /// sqlDeleteAllSupplierListRelatedCollectionCenter.
        /// </summary>
        public static readonly string sqlDeleteAllSupplierListRelatedCollectionCenterValue = @"Delete from T_GHG_FFBCollectionCenterValue where FFBCollectionCenterID in (select FFBCollectionCenterID from T_GHG_FFBCollectionCenter where SupplierListID=@SupplierListID)";
        /// <summary>
        /// Removes the list's oil mills. Run it after the related value delete, whose subquery
        /// depends on these rows.
        /// </summary>
        public static readonly string sqlDeleteAllSupplierListRelatedOilMill = @"Delete from T_GHG_FFBOilMill where SupplierListID=@SupplierListID";
        /// <summary>
        /// Removes the list's collection centres. Run it after the related value delete, whose
        /// subquery depends on these rows.
        /// </summary>
        public static readonly string sqlDeleteAllSupplierListRelatedCollectionCenter = @"Delete from T_GHG_FFBCollectionCenter where SupplierListID=@SupplierListID";

        #endregion

        #endregion

        #endregion

        #endregion

        #region data Updation

        #region engineering_ffb_supplier

        #region ffb oil mill related information

        /// <summary>
        /// Rewrites every descriptive column of one oil mill. Its FFBOilMillID and SupplierListID
        /// are left as they are.
        /// </summary>
        public static readonly string sqlUpdateFFBOilMill = @"Update T_GHG_FFBOilMill set [Type]=@Type, FFBOilMillName=@FFBOilMillName, FFBPurchaseLicense=@FFBPurchaseLicense, Company=@Company, [Group]=@Group, MembershipNo=@MembershipNo, ZENBERELCertified=@ZENBERELCertified, Street=@Street, District=@District, State=@State, Country=@Country, PostCode=@PostCode, Phone=@Phone, Fax=@Fax, ContactPerson=@ContactPerson, Email=@Email, CoordinateX=@CoordinateX, CoordinateY=@CoordinateY where FFBOilMillID=@FFBOilMillID";
        /// <summary>
        /// Changes an existing amount for one assessment. When no row exists for that assessment,
        /// nothing is updated, and sqlInsertFFBOilMillValue is the statement that adds one.
        /// </summary>
        public static readonly string sqlUpdateFFBOilMillValue = @"Update T_GHG_FFBOilMillValue set FFBOilMillValue=@FFBOilMillValue where FFBOilMillID=@FFBOilMillID and AssessmentID=@AssessmentID";
        /// <summary>
        /// Rewrites the centre's descriptive columns. Its ID and SupplierListID are left as they
        /// are.
        /// </summary>
        public static readonly string sqlUpdateFFBCollectionCenter = @"Update T_GHG_FFBCollectionCenter set FFBCollectionCenterName=@FFBCollectionCenterName, FFBPurchaseLicense=@FFBPurchaseLicense, Company=@Company, [Group]=@Group, Street=@Street, District=@District, State=@State, Country=@Country, PostCode=@PostCode, Phone=@Phone, Fax=@Fax, ContactPerson=@ContactPerson, Email=@Email, CoordinateX=@CoordinateX, CoordinateY=@CoordinateY where FFBCollectionCenterID=@FFBCollectionCenterID";
        /// <summary>
        /// Affects only an existing row for the given centre and assessment; zero rows change when
        /// none exists.
        /// </summary>
        public static readonly string sqlUpdateFFBCollectionCenterValue = @"Update T_GHG_FFBCollectionCenterValue set FFBCollectionCenterValue=@FFBCollectionCenterValue where FFBCollectionCenterID=@FFBCollectionCenterID and AssessmentID=@AssessmentID";


        /// <summary>
        /// Affects only an existing row for that list and assessment; otherwise nothing changes.
        /// </summary>
        public static readonly string sqlUpdateFFBCropProduction = @"Update T_GHG_FFBCropProduction set FFBCropProduction=@FFBCropProduction where SupplierListID=@SupplierListID and AssessmentID=@AssessmentID";
        /// <summary>
        /// Returns crop production rows across all assessments, in no set order.
        /// </summary>
        public static readonly string sqlReadFFBCropProduction = @"select * from T_GHG_FFBCropProduction  where SupplierListID=@SupplierListID ";



        #endregion

        #endregion
        #region engineering_ffb_supplier

        #region update outgrower

        /// <summary>
        /// Writes CompleteDatasetForOutgrower, TotaltCO2etFFB and DataSource on one list row. That
        /// row's TotaltCO2etFFB is what sqlGetDataSupplierByID reads back.
        /// </summary>
        public static readonly string sqlUpdateOutgrowerSupplier = @"Update T_GHG_SupplierList set CompleteDatasetForOutgrower=@CompleteDatasetForOutgrower, TotaltCO2etFFB=@TotaltCO2etFFB, DataSource=@DataSource where SupplierListID=@SupplierListID";

        #endregion

        #endregion
        #endregion

        #region data insertion
        #region engineering_ffb_supplier

        #region Planting Data
        public static readonly string sqlInsertPlantingData = @"Insert into T_GHG_FFBPlantingData (PlantingDataID, SupplierListID, FieldID, GrossHa, ConservationHa, ConservationType, OtherLU, PlantedArea, PreviousLU, YearPlanted, [%Peat], [%Mineral], PeatDefaultValue,UserSelectedLUC)
                                                                values (@PlantingDataID, @SupplierListID, @FieldID, @GrossHa, @ConservationHa, @ConservationType, @OtherLU, @PlantedArea, @PreviousLU, @YearPlanted, @PeatPercentage, @MineralPercentage, @PeatDefaultValue, @UserSelectedLUC)";
        #endregion
        #endregion
        #endregion

        #region data deletion
        #region engineering_ffb_supplier

        /// <summary>
        /// Removes every field of the list. It does not touch the list's UserComment or
        /// %ofOtherLandUse, which live on T_GHG_SupplierList.
        /// </summary>
        public static readonly string sqlDeletePlantingData = @"Delete from T_GHG_FFBPlantingData where SupplierListID=@SupplierListID";
        #endregion
        #endregion

        #region data update
        #region engineering_ffb_supplier

        #region Planting Data
        /// <summary>
        /// Changes only the peat parameter and the field's own depth. The depth is used by the peat
        /// calculation sheet when PeatDefaultValue is 4.
        /// </summary>
        public static readonly string sqlUpdatePlantingData = @"Update T_GHG_FFBPlantingData set PeatDefaultValue=@PeatDefaultValue, PeatManagementValue=@PeatManagementValue where PlantingDataID=@PlantingDataID";
        public static readonly string sqlUpdateUserComment = @"Update T_GHG_SupplierList set UserComment=@UserComment, [%ofOtherLandUse] = @ofLandUse where SupplierListID=@SupplierListID";
        /// <summary>
        /// Removes one field by its ID. Other fields of the list stay.
        /// </summary>
        public static readonly string sqlDeletePlantingDataById = @"Delete from T_GHG_FFBPlantingData where PlantingDataID=@PlantingDataID";
        #endregion
        #endregion
        #endregion

        #region checking and updating database layout
        #region plantingData UserSelectedLUC currently wrong ( set null as number)
        // to check whether table contains the column
        public static readonly string sqlSelectUserSelectedLUCColumn = @"select top 1 UserSelectedLUC  from T_GHG_FFBPlantingData";

        // alter table if the FFBplantingData doesn't contain the column
        public static readonly string sqlAlterPlantingDataTableAddUserSelectedLUCColumn = "alter table T_GHG_FFBPlantingData add column UserSelectedLUC number";

        #endregion

        #region update group table to allow long text

        /// <summary>
        /// Widens GroupName to LongText. Running it when the column is already LongText leaves the
        /// type the same.
        /// </summary>
        public static readonly string sqlAlterGHGGroupTable1 = @"ALTER TABLE T_GHG_Group ALTER COLUMN GroupName LongText";
        /// <summary>
        /// Widens groupCode the same way.
        /// </summary>
        public static readonly string sqlAlterGHGGroupTable2 = @"ALTER TABLE T_GHG_Group ALTER COLUMN groupCode LongText";
        #endregion

        #endregion

        #region data insertion
        #region engineering_ffb_fertilizer

        #region Fertilizer
        public static readonly string sqlInsertFertiliserSource = @"Insert into T_GHG_FFBFertiliserSource ( MillID, FertiliserSourceName, LocalPort, FertiliserStorage, ShippingDistance, RoadTransportDistance, SupplierListId) 
                                                                    values ( @MillID, @FertiliserSourceName, @LocalPort, @FertiliserStorage, @ShippingDistance, @RoadTransportDistancess, @SupplierListId)";
        /// <summary>
        /// The ID and the group are both passed in. FertiliserType is matched later against the
        /// admin and user fertiliser default IDs.
        /// </summary>
        public static readonly string sqlInsertFertiliserConsumption = @"Insert into T_GHG_FFBFertiliserConsumption (FertiliserConsumptionID, SupplierListID, FertiliserGroupID, FertiliserSourceID, FertiliserType)
                                                                         values (@FertiliserConsumptionID, @SupplierListID, @FertiliserGroupID, @FertiliserSourceID, @FertiliserType)";
        /// <summary>
        /// Adds one consumption amount per assessment.
        /// </summary>
        public static readonly string sqlInsertFertiliserConsumptionValue = @"Insert into T_GHG_FFBFertiliserConsumptionValue (FertiliserConsumptionID, AssessmentID, FertiliserConsumptionValue) values (@FertiliserConsumptionID, @AssessmentID, @FertiliserConsumptionValue)";
        #endregion
        #endregion
        #endregion

        #region data deletion
        #region engineering_ffb_fertilizer

        #region Fertilizer
        /// <summary>
        /// Removes the source row only. Its consumptions and their values need the source-based
        /// deletes, run first.
        /// </summary>
        public static readonly string sqlDeleteFertiliserSource = @"Delete from T_GHG_FFBFertiliserSource where FertiliserSourceID = @FertiliserSourceID";
        /// <summary>
        /// Removes one consumption. Its value rows need sqlDeleteFertiliserConsumptionValue, which
        /// matches on the same ID.
        /// </summary>
        public static readonly string sqlDeleteFertiliserConsumption = @"Delete from T_GHG_FFBFertiliserConsumption where FertiliserConsumptionID=@FertiliserConsumptionID";
        /// <summary>
        /// Removes the consumption's amounts for every assessment.
        /// </summary>
        public static readonly string sqlDeleteFertiliserConsumptionValue = @"Delete from T_GHG_FFBFertiliserConsumptionValue where FertiliserConsumptionID=@FertiliserConsumptionID";
        #endregion
        #endregion
        #endregion

        #region data Updation
        #region engineering_ffb_fertilizer

        #region Fertilizer
        public static readonly string sqlUpdateFertiliserSource = @"Update T_GHG_FFBFertiliserSource set FertiliserSourceName = @fertiliserSourceName, localPort = @localPort, FertiliserStorage = @FertiliserStorage, ShippingDistance = @ShippingDistance, RoadTransportDistance = @RoadTransportDistance, SupplierListId=@SupplierListId where FertiliserSourceID = @FertiliserSourceID";
        #endregion
        #endregion
        #endregion

        #region data deletion

        #region engineering_ffb_fertilizer

        #region Fertilizer
        /// <summary>
        /// Finds value rows through the list's consumptions, so it must run before
        /// sqlDeleteAllSupplierListRelatedFertiliserConsumption.
        /// </summary>
        public static readonly string sqlDeleteAllSupplierListRelatedFertiliserConsumptionValue = @"Delete from T_GHG_FFBFertiliserConsumptionValue where FertiliserConsumptionID in (select FertiliserConsumptionID from T_GHG_FFBFertiliserConsumption where SupplierListID=@SupplierListID)";
        /// <summary>
        /// Removes all of the list's consumptions; run it after the related value delete.
        /// </summary>
        public static readonly string sqlDeleteAllSupplierListRelatedFertiliserConsumption = @"Delete from T_GHG_FFBFertiliserConsumption where SupplierListID=@SupplierListID";
        #endregion
        #endregion
        #endregion

        #region data Updation

        #region engineering_ffb_fertilizer

        #region Fertilizer
        /// <summary>
        /// Matches on FertiliserSourceID, so every consumption of that source takes the same
        /// FertiliserType.
        /// </summary>
        public static readonly string sqlUpdateFertiliserConsumption = @"Update T_GHG_FFBFertiliserConsumption set  FertiliserType=@FertiliserType where FertiliserSourceID=@FertiliserSourceID";
        /// <summary>
        /// A two-table update joined in the WHERE clause. It sets the given value on every value
        /// row, for that assessment, of every consumption under the source. A source with two
        /// consumptions therefore has both set to the same value.
        /// </summary>
        public static readonly string sqlUpdateFertiliserConsumptionValue = @"Update T_GHG_FFBFertiliserConsumptionValue, T_GHG_FFBFertiliserConsumption set T_GHG_FFBFertiliserConsumptionValue.FertiliserConsumptionValue=@FertiliserConsumptionValue where T_GHG_FFBFertiliserConsumption.FertiliserSourceID= @FertiliserSourceID  and T_GHG_FFBFertiliserConsumption.FertiliserConsumptionID=T_GHG_FFBFertiliserConsumptionValue.FertiliserConsumptionID and T_GHG_FFBFertiliserConsumptionValue.AssessmentID= @AssessmentID ";
        #endregion
        #endregion
        #endregion

        #region data insertion

        #region engineering_ffb_field_fuel

        #region Field Fuel
        /// <summary>
        /// The ID is passed in. FuelType is later matched against the plantation default IDs 3, 9,
        /// 10 and 11.
        /// </summary>
        public static readonly string sqlInsertFieldFuel = @"Insert into T_GHG_FFBFieldFuel (FieldFuelID, SupplierListID, FuelType) values (@FieldFuelID, @SupplierListID, @FuelType)";
        /// <summary>
        /// Adds one fuel amount per assessment.
        /// </summary>
        public static readonly string sqlInsertFieldFuelValue = @"Insert into T_GHG_FFBFieldFuelValue (FieldFuelID, AssessmentID, FieldFuelValue) values (@FieldFuelID, @AssessmentID, @FieldFuelValue)";
        #endregion

        #endregion
        #endregion

        #region data deletion

        #region engineering_ffb_field_fuel

        #region Field Fuel
        /// <summary>
        /// Removes one fuel row. Its value rows need sqlDeleteFieldFuelValue.
        /// </summary>
        public static readonly string sqlDeleteFieldFuel = @"Delete from T_GHG_FFBFieldFuel where FieldFuelID=@FieldFuelID";
        /// <summary>
        /// Removes every fuel row of the list. The value rows are not removed here, so
        /// sqlDeleteAllSupplierListRelatedFieldFuelValue must run before it.
        /// </summary>
        public static readonly string sqlClearFieldFuel = @"Delete from T_GHG_FFBFieldFuel where SupplierListID = @SupplierListID";
        /// <summary>
        /// Removes all assessments' amounts for one fuel.
        /// </summary>
        public static readonly string sqlDeleteFieldFuelValue = @"Delete from T_GHG_FFBFieldFuelValue where FieldFuelID=@FieldFuelID";
        /// <summary>
        /// Same statement text as sqlDeleteFieldFuelValue.
        /// </summary>
        public static readonly string sqlClearFieldFuelValue = @"Delete from T_GHG_FFBFieldFuelValue where FieldFuelID=@FieldFuelID";
        /// <summary>
        /// Finds value rows through the list's fuels, so it must run before the list-wide fuel
        /// delete.
        /// </summary>
        public static readonly string sqlDeleteAllSupplierListRelatedFieldFuelValue = @"Delete from T_GHG_FFBFieldFuelValue where FieldFuelID in (select FieldFuelID from T_GHG_FFBFieldFuel where SupplierListID=@SupplierListID)";
        /// <summary>
        /// Same statement text as sqlClearFieldFuel; run it after the related value delete.
        /// </summary>
        public static readonly string sqlDeleteAllSupplierListRelatedFieldFuel = @"Delete from T_GHG_FFBFieldFuel where SupplierListID=@SupplierListID";
        #endregion


        #endregion
        #endregion

        #region data Updation

        #region engineering_ffb_field_fuel

        #region Field Fuel
        /// <summary>
        /// Changes the fuel type only; existing amounts remain attached to the same FieldFuelID.
        /// </summary>
        public static readonly string sqlUpdateFieldFuel = @"Update T_GHG_FFBFieldFuel set FuelType=@FuelType where FieldFuelID=@FieldFuelID";
        /// <summary>
        /// Affects only an existing value for that fuel and assessment; zero rows change when none
        /// exists.
        /// </summary>
        public static readonly string sqlUpdateFieldFuelValue = @"Update T_GHG_FFBFieldFuelValue set FieldFuelValue=@FieldFuelValue where FieldFuelID=@FieldFuelID and AssessmentID=@AssessmentID";
        #endregion

        #endregion
        #endregion

        #region data insertion

        #region engineering_ffb_crop_sequestration
        #region Crop Sequestration
        /// <summary>
        /// Stores the chosen profile ID for the list. sqlGetSequestrationProfile and the land use
        /// emission sum read it back by SupplierListID.
        /// </summary>
        public static readonly string sqlInsertCropSequestrationProfile = @"Insert into T_GHG_FFBCropSequestration (CropSequestrationID, SupplierListID, SequestrationProfile) values (@CropSequestrationID, @SupplierListID, @SequestrationProfile)";
        #endregion
        #endregion

        #region engineering_ffb_conservation
        #region Conservation
        /// <summary>
        /// The ID is passed in, along with the calculation choice and mean sequestration for the
        /// list.
        /// </summary>
        public static readonly string sqlInsertConservation = @"Insert into T_GHG_FFBConservation (ConservationID, SupplierListID, Calculation, MeanCSeq) values (@ConservationID, @SupplierListID, @Calculation, @MeanCSeq)";
        #endregion
        #endregion

        #region engineering_ffb_summary
        #region FFBSummary
        /// <summary>
        /// Stores one summary row per call, with its ID passed in. sqlDeleteSummary removes all of
        /// a list's summaries at once.
        /// </summary>
        public static readonly string sqlInsertSummary = @"Insert into T_GHG_FFBSummary (FFBSummaryID, SupplierListID, SummaryID, TotalEmission, TotalEmissionPerHa, TotalEmissionPerFFB, TotalEmissionAllocated, PlantedHaAllocated, FFBAllocated) values (@FFBSummaryID, @SupplierListID, @SummaryID, @TotalEmission, @TotalEmissionPerHa, @TotalEmissionPerFFB, @TotalEmissionAllocated, @PlantedHaAllocated, @FFBAllocated)";
        #endregion
        #endregion
        #endregion

        #region data deletion
        #region engineering_ffb_crop_sequestration
        #region Crop Sequestration
        /// <summary>
        /// Removes every stored profile choice for the list.
        /// </summary>
        public static readonly string sqlDeleteCropSequestrationProfile = @"Delete from T_GHG_FFBCropSequestration where SupplierListID=@SupplierListID";
        #endregion
        #endregion

        #region engineering_ffb_conservation
        #region Conservation
        /// <summary>
        /// Removes every conservation row for the list.
        /// </summary>
        public static readonly string sqlDeleteConservation = @"Delete from T_GHG_FFBConservation where SupplierListID=@SupplierListID";
        #endregion
        #endregion

        #region engineering_ffb_summary
        #region FFBSummary
        /// <summary>
        /// Removes all summary rows for the list.
        /// </summary>
        public static readonly string sqlDeleteSummary = @"Delete from T_GHG_FFBSummary where SupplierListID=@SupplierListID";
        #endregion
        #endregion
        #endregion

    }
}
