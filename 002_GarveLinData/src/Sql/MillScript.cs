/*
 * Holds the SQL text, as public static strings, that the data layer runs against the GHG tables
 * for mills, assessment years, FFB suppliers, mill activity data, summaries and final reports. The
 * statements use the Access SQL dialect (Switch, IIf, DCount, TOP, & concatenation, bracketed
 * names) and take their inputs as @-prefixed parameters, so callers must bind every named
 * parameter a statement uses. Most rows are tied together through MillAssessmentID, which links a
 * mill (T_GHG_Mill) to an assessment year (T_GHG_AssessmentYear) through T_GHG_MillAssessment. The
 * activity, supplier and summary statements read and write child tables keyed by that ID. Some
 * statements span every row of a table, such as the selected-mill reset and the summary and
 * assessment-year deletes, and the comments on them spell out those scopes.
 */
using System;
using System.Linq;

namespace GarveLin.Data.Sql
{
    /// <summary>
    /// Static class with no state beyond readonly strings; each field is a complete statement or
    /// query, and none of them is built or changed at run time.
    /// </summary>
    public static class MillScript
    {
        #region SQL SELECT STATEMENTS
        /// <summary>
        /// Max over an empty table yields one row whose MillID is Null rather than zero rows, so a
        /// reader must handle DBNull.
        /// </summary>
        public static readonly string sqlGetMaxMillID = "Select max(MillID) as MillID from T_GHG_Mill";
        /// <summary>
        /// Same shape as the mill query: one row, Null when T_GHG_MillAssessment is empty.
        /// </summary>
        public static readonly string sqlGetMaxMillAssessmentID = "Select max(MillAssessmentID) as MillAssessmentID from T_GHG_MillAssessment";
        /// <summary>
        /// Switch returns the text 'false' or 'true', not a boolean or number: with no mills the
        /// count is 0 and MillCount is 'false'; with three mills it is 'true'.
        /// </summary>
        public static readonly string sqlIsMillExist = @"Select switch (count(a.MillID) = 0, 'false', count(a.MillID) > 0, 'true') as MillCount from T_GHG_Mill a";
        public static readonly string sqlGetMillDetailByID = @"Select top 1 (@assessmentYear) as StartingYear, a.*, c.MillAssessmentID, b.Type, b.GroupName, b.Region, d.AssessmentID, d.AssessmentYear, c.AssessmentStatus, c.Value, a.MillID as TempMillID from 
                                                                ((T_GHG_Mill a 
                                                                left join T_GHG_Group b 
                                                                on a.GroupID = b.GroupID) 
                                                                left join T_GHG_MillAssessment c 
                                                                on a.MillID = c.MillID) 
                                                                left join T_GHG_AssessmentYear d 
                                                                on c.AssessmentID = d.AssessmentID  
                                                                where a.MillID = @MillID
                                                                order by c.AssessmentID desc";
        /// <summary>
        /// Returns every mill with no user filter, unlike the two queries below.
        /// </summary>
        public static readonly string sqlGetMillList = "select MillID, MillName, PalmGHGOption from T_GHG_Mill";
        public static readonly string sqlGetAllMillList = "select * from T_GHG_Mill where UpdatedUserId=@userId";
        public static readonly string sqlGetSelectedMill = "select * from T_GHG_Mill where selected =1 and UpdatedUserId=@userId";

        //Dashboard

        public static readonly string sqlSumFfbByMillAssessmentAndSupplierType = @"select sum(T_GHG_FFBSummary.TotalEmissionAllocated) as TotalEmissionAllocated, sum(T_GHG_FFBSummary.TotalEmission) as totalEmission, sum(T_GHG_FFBSummary.TotalEmissionPerHa) as totalEmissionPerHa, sum(T_GHG_FFBSummary.TotalEmissionPerFFB) as totalEmissionPerFfb
                                                                                    from T_GHG_FFBSummary, t_GHG_supplierList, t_GHG_supplier
                                                                                    where t_GHG_supplier.MillAssessmentID=@MillAssessmentID  
                                                                                    and t_GHG_supplierList.SupplierID=t_GHG_supplier.SupplierID
                                                                                    and T_GHG_FFBSummary.SupplierListID=t_GHG_supplierList.SupplierListID
                                                                                    and t_GHG_supplierList.Type=@supplierType
                                                                                    and T_GHG_FFBSummary.summaryid not in (8,9)";

  
        /// <summary>
        /// Yields one row per supplier type with the summed emission, allocated FFB and allocated
        /// planted area. The three placeholder selects add one zero row per T_GHG_AssessmentYear
        /// row for types 1, 2 and 3. The zeros do not change the sums, but they make those types
        /// appear with 0 totals even when no FFB data exists, and only while the assessment-year
        /// table has at least one row. DISTINCT collapses repeated summary rows of one supplier
        /// list, so each allocation is counted once. No mill or assessment parameter filters any
        /// part.
        /// </summary>
        public static readonly string sqlSumHaSumFFB = @"select x.type, sum(x.SumOftotalEmission) as SumOftotalEmission, sum(x.FFBAllocate) as FFBAllocate, sum(x.PlantedHaAllocate) as PlantedHaAllocate from (
                                                        select 1 as type, 0 as SumOftotalEmission, 0 as FFBAllocate, 0 as PlantedHaAllocate from T_GHG_AssessmentYear
                                                        union all 
                                                        select 2 as type, 0 as SumOftotalEmission, 0 as FFBAllocate, 0 as PlantedHaAllocate from T_GHG_AssessmentYear
                                                        union all 
                                                        select 3 as type, 0 as SumOftotalEmission, 0 as FFBAllocate, 0 as PlantedHaAllocate from T_GHG_AssessmentYear
                                                        union all
                                                        select a.type, SumOftotalEmission, sum(FFBAllocated) as FFBAllocate, sum(PlantedHaAllocated) as PlantedHaAllocate from (
                                                        select  distinct a.supplierListID, FFBAllocated, PlantedHaAllocated, b.type from t_GHG_FFBSummary a
                                                        left join t_GHG_supplierList b on a.supplierListID = b.supplierListID) a 
                                                        left join (SELECT b.type, Sum(a.totalEmission) as SumOftotalEmission
                                                        FROM t_ghg_ffbsummary AS a LEFT JOIN t_ghg_supplierList AS b ON a.supplierListID = b.supplierListID
                                                        GROUP BY b.type
                                                        ) b on a.type = b.type group by a.type, SumOftotalEmission) x group by x.type
";

        /// <summary>
        /// Left join from assessment to mill: if the mill row is missing, MillID still comes back
        /// and MillName is Null.
        /// </summary>
        public static readonly string sqlGetMillListByAssessment = @"select a.MillID, b.MillName
                                                                        from T_GHG_MillAssessment a
                                                                        left join T_GHG_Mill b
                                                                        on b.MillID = a.MillID
                                                                        where a.MillAssessmentID = @MillAssessmentID";

        //Supplier
        public static readonly string sqlGetSummaryFFB = @"select a.*, c.TypeName 
                                                            from(T_GHG_FFBSummary a 
                                                            left join T_GHG_SupplierList b 
                                                            on a.SupplierListID = b.SupplierListID) 
                                                            left join T_GHG_SupplierType c 
                                                            on b.Type = c.TypeID 
                                                            where a.SummaryID = @SummaryID 
                                                                and c.TypeName = @Association 
                                                                and b.supplierid in (select supplierid from T_GHG_Supplier where MillAssessmentID=@MillAssessmentID)";
        
        /// <summary>
        /// Although the join is a left join, the MillID condition sits in WHERE and filters on the
        /// assessment side. Only years that have an assessment row for the mill are returned,
        /// newest AssessmentID first.
        /// </summary>
        public static readonly string sqlGetFollowingYearRatedValue = @"select a.AssessmentID, b.AssessmentStatus, b.MillAssessmentID, b.MillID, a.AssessmentYear, b.Value
                                                                        from T_GHG_AssessmentYear a
                                                                        left join T_GHG_MillAssessment b
                                                                        on a.AssessmentID = b.AssessmentID
                                                                        where MillID = @MillID
                                                                        order by a.AssessmentID desc";

        /// <summary>
        /// RowCount is a running number built by DCount over the whole T_GHG_SupplierList table,
        /// not only this assessment. If the table holds lists 1 to 9 and this assessment owns 4, 7
        /// and 9, they get RowCount 4, 7 and 9 rather than 1, 2 and 3. MillAmount is the single
        /// production row met by the join, while SupplierProduction sums every production row of
        /// that list. A list with several production rows therefore appears once per row. ratio
        /// repeats the admin default with ID 2 on every row.
        /// </summary>
        public static readonly string sqlGetFFBValue = @"select *, (select defaultValue from T_GHG_DefaultValueMillForAdmin where ID = 2) as ratio from (select DCount('SupplierListID','T_GHG_SupplierList','SupplierListID <=' & [a.SupplierListID]) as RowCount, 
                                                            a.SupplierListID, b.SupplierID, a.MillID, d.AssessmentID, b.SupplierName, a.Type, c.TypeName, a.CompleteDatasetForOutgrower,
                                                            IIF(b.ZENBERELCertifiedStatus = 1, 'Yes', 'No') as ZENBERELCertified, d.SupplierProduction as MillAmount, 
                                                            (
                                                                Select Sum(x.SupplierProduction) from
                                                                T_GHG_SupplierProductionValue x 
                                                                where x.SupplierListID = a.SupplierListID
                                                            ) as SupplierProduction
                                                        from ((T_GHG_SupplierList a 
                                                        left join T_GHG_Supplier b
                                                        on a.SupplierID = b.SupplierID)
                                                        left join T_GHG_SupplierType c
                                                        on a.Type = c.TypeID)
                                                        left join T_GHG_SupplierProductionValue d
                                                        on a.SupplierListID = d.SupplierListID
                                                        where a.SupplierID=b.SupplierID and b.MillAssessmentID=@MillAssessmentID
                                                        
                                                        )detail
                                                        order by detail.RowCount asc";

        /// <summary>
        /// Implicit inner joins: only production rows whose list and supplier chain back to the
        /// given assessment are summed, and with none the total is Null.
        /// </summary>
        public static readonly string sqlGetSupplierProductionInfor = @"select sum(T_GHG_SupplierProductionValue.SupplierProduction) as totalFfbProcessed
                    from T_GHG_SupplierProductionValue, T_GHG_Supplier, T_GHG_SupplierList
                    where  T_GHG_Supplier.MillAssessmentID=@MillAssessmentID
                    and T_GHG_Supplier.SupplierID=T_GHG_SupplierList.SupplierID
                    and T_GHG_SupplierList.SupplierListID=T_GHG_SupplierProductionValue.SupplierListID";

        /// <summary>
        /// The inner subquery keeps list and production rows only for the highest AssessmentID in
        /// T_GHG_AssessmentYear. Because the outer join is a left join, a supplier with no list for
        /// that year still returns one row, with the list and production columns Null.
        /// </summary>
        public static readonly string sqlGetDetailSupplierValue = @"select a.SupplierID, b.SupplierListID, b.MillID, b.AssessmentID, a.SupplierName, a.CompanyName, a.GroupName, a.FFBSalesLicense, 
                                                                        a.Street, a.District, a.State, a.Country, a.PostalCode, a.CoordinateX, a.CoordinateY, a.ContactName, 
                                                                        a.Email, a.Phone, a.Fax, a.ZENBERELMembershipNo, a.ZENBERELCertifiedStatus, b.SupplierProduction, b.TotaltCO2eha, 
                                                                        b.TotaltCO2etFFB, b.Type 
                                                                    from T_GHG_Supplier a
                                                                    left join
                                                                    (
                                                                        select x.*, y.AssessmentID, y.SupplierProduction
                                                                        from T_GHG_SupplierList x
                                                                        left join T_GHG_SupplierProductionValue y
                                                                        on x.SupplierListID = y.SupplierListID
                                                                        where y.AssessmentID = (select Max(AssessmentID) from T_GHG_AssessmentYear)
                                                                    )b
                                                                    on a.SupplierID = b.SupplierID
                                                                    where a.SupplierID = @SupplierID";

        //MillActivityData
        public static readonly string sqlGetMaxMillFuelID = "select Max(MillFuelID) + 1 as TempMillFuelID from T_GHG_MillFuel";
        /// <summary>
        /// Returns extraction rows 1 and 2 with the mill's stored value for each. Because y.ID =
        /// a.ID sits in the subquery WHERE, DescriptionValue and TempMID are both Null when the
        /// assessment has no stored row for that ID. TempMID is otherwise the assessment ID.
        /// </summary>
        public static readonly string sqlGetProductionValue = @"Select *, (select y.DescriptionValue from T_GHG_MillAssessment x left join T_GHG_MillExtraction y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID and y.ID = a.ID) as DescriptionValue,
                                                (select x.MillAssessmentID from T_GHG_MillAssessment x left join T_GHG_MillExtraction y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID and y.ID = a.ID) as TempMID
                                                from T_GHG_Extraction a where a.ID in (1, 2)";
        /// <summary>
        /// Plain lookup of extraction rows 3 and 4 with no mill-specific value attached.
        /// </summary>
        public static readonly string sqlGetExtractionValue = "Select * From T_GHG_Extraction where ID in (3, 4)";

        /// <summary>
        /// Sums crop production of the mill's supplier lists for one assessment year; Null when no
        /// rows match.
        /// </summary>
        public static readonly string sqlGetTotalFFBProcessed = @"select  sum(FFBCropProduction) as TotalFFBProcessed  from T_GHG_SupplierList sl, T_GHG_FFBCropProduction fcp where fcp.SupplierListID=sl.SupplierListID and fcp.AssessmentID=@AssessmentID and sl.MillID=@MillID";

        /// <summary>
        /// Both MillID and AssessmentID must match, so at most the mill's row for that year is
        /// returned.
        /// </summary>
        public static readonly string sqlGetMillAssessmentId = "select * from T_GHG_MillAssessment where MillID=@MillID and AssessmentID=@AssessmentID";

        /// <summary>
        /// Lists every PK crushing row in ID order with the mill's stored value and status. The
        /// Status and TempMID subqueries have no ID filter, so they assume
        /// T_GHG_MillPKCrushingStatus holds at most one row per MillAssessmentID. Access rejects a
        /// scalar subquery that returns more than one record.
        /// </summary>
        public static readonly string sqlGetPKSCrushingValueByMillID = @"Select *, (select x.MillAssessmentID from T_GHG_MillAssessment x left join T_GHG_MillPKCrushing y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID and y.ID = a.ID) as MillAssessmentID, 
											(select y.DescriptionValue from T_GHG_MillAssessment x left join T_GHG_MillPKCrushing y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID and y.ID = a.ID) as DescriptionValue, 
											(select y.Status from T_GHG_MillAssessment x left join T_GHG_MillPKCrushingStatus y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID) as Status,
											(select y.MillAssessmentID from T_GHG_MillAssessment x left join T_GHG_MillPKCrushingStatus y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID) as TempMID
											from T_GHG_PKCrushing a order by a.ID asc";
        /// <summary>
        /// An empty result means no crushing status row has been inserted for the assessment yet.
        /// </summary>
        public static readonly string sqlCheckingMillPKCrushingStatus = "select * from T_GHG_MillPKCrushingStatus where MillAssessmentID = @MillAssessmentID";

        /// <summary>
        /// Returns up to two status rows for the mill in the given calendar year, highest
        /// AssessmentID first; inner in effect, since the WHERE tests columns of the joined tables.
        /// </summary>
        public static readonly string sqlCheckingFollowingYearPKCrushing = @"select top 2 b.MillID, a.MillAssessmentID, a.Status, b.AssessmentStatus 
                                                                        from (T_GHG_MillPKCrushingStatus a
                                                                        left join T_GHG_MillAssessment b
                                                                        on a.MillAssessmentID = b.MillAssessmentID)
                                                                        left join T_GHG_AssessmentYear c
                                                                        on b.AssessmentID = c.AssessmentID
                                                                        where b.MillID = @MillID
                                                                        and c.AssessmentYear = @AssessmentYear
                                                                        order by b.AssessmentID desc";

        public static readonly string sqlGetPKSValue = @"select a.*, b.MillAssessmentID, b.DescriptionValue,
                                                            (
                                                                select x.MillAssessmentID from 
                                                                T_GHG_MillAssessment x 
                                                                where x.MillAssessmentID = @MillAssessmentID
                                                            ) as TempMID
                                                        from T_GHG_PalmKernelShell a
                                                        left join
                                                        (
                                                            select *
                                                            from T_GHG_MillPalmKernelShell x
                                                            where x.MillAssessmentID = @MillAssessmentID
                                                        ) b
                                                        on a.ID = b.ID
                                                        where a.ID <> 9999";

        /// <summary>
        /// Reads the single row with ID 9999 that the list query above leaves out;
        /// sqlUpdatePKSValue writes its Description.
        /// </summary>
        public static readonly string sqlGetPKSDescription = "Select * from T_GHG_PalmKernelShell where ID = 9999";

        /// <summary>
        /// Same layout as the crushing query, but TOP 1 on the per-ID subqueries tolerates
        /// duplicate stored rows. The Status and TempMID subqueries still need a single status row
        /// per assessment. Row 9999 is excluded here and read by the admin description query.
        /// </summary>
        public static readonly string sqlGetPOMEValueByMillID = @"Select *, (select top 1 x.MillAssessmentID from T_GHG_MillAssessment x left join T_GHG_MillPOME y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID and y.ID = a.ID) as MillAssessmentID, 
											(select top 1 y.DescriptionValue from T_GHG_MillAssessment x left join T_GHG_MillPOME y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID and y.ID = a.ID) as DescriptionValue,
                                            (select y.Status from T_GHG_MillAssessment x left join T_GHG_MillPOMEStatus y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID) as Status,
                                            (select y.MillAssessmentID from T_GHG_MillAssessment x left join T_GHG_MillPOMEStatus y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID) as TempMID
											from T_GHG_POME a where a.ID <> 9999 order by a.ID asc";

        /// <summary>
        /// Empty when no POME status row exists for the assessment.
        /// </summary>
        public static readonly string sqlCheckingMillPOMEStatus = "Select * from T_GHG_MillPOMEStatus where MillAssessmentID = @MillAssessmentID";
        /// <summary>
        /// Row 9999 of T_GHG_POME is shared by all mills; sqlUpdateInfoAdmin writes its
        /// Description.
        /// </summary>
        public static readonly string sqlGetDescriptionInfoForAdmin = "Select * from T_GHG_POME where ID = 9999";

        /// <summary>
        /// Mirrors the crushing year check against the POME status table: up to two rows for the
        /// mill and year, newest first.
        /// </summary>
        public static readonly string sqlCheckingFollowingYearPOME = @"select top 2 b.MillID, a.MillAssessmentID, a.Status, b.AssessmentStatus 
                                                                        from (T_GHG_MillPomeStatus a
                                                                        left join T_GHG_MillAssessment b
                                                                        on a.MillAssessmentID = b.MillAssessmentID)
                                                                        left join T_GHG_AssessmentYear c
                                                                        on b.AssessmentID = c.AssessmentID
                                                                        where b.MillID = @MillID
                                                                        and c.AssessmentYear = @AssessmentYear
                                                                        order by b.AssessmentID desc";

        /// <summary>
        /// Every electricity row is returned; the scalar subquery needs at most one stored row per
        /// ID for the assessment.
        /// </summary>
        public static readonly string sqlGetElectricityValue = @"Select *, (select y.DescriptionValue from T_GHG_MillAssessment x left join T_GHG_MillElectricity y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID and y.ID = a.ID) as DescriptionValue 
                                                from T_GHG_Electricity a";

        /// <summary>
        /// One row per stored fuel entry of the assessment, with a running number from DCount over
        /// the whole fuel table and a fixed unit text. The emission source comes from the per-litre
        /// defaults whose value is not Null, matched on TypeID. A type without such a default gives
        /// a Null EmissionSource but keeps the row.
        /// </summary>
        public static readonly string sqlGetMillFuelValue = @"Select DCount('MillFuelID','T_GHG_MillFuel','MillFuelID <=' & [MillFuelID]) as RowCount, a.*, b.Description, c.EmissionSource, 'l/yr' as UOM, 
                                                                    (
                                                                        select MIN(ID) from T_GHG_MillFuel x where x.ID = a.ID
                                                                    ) as MINID
                                                                from (T_GHG_MillFuel a
                                                                left join T_GHG_Fuel b
                                                                on a.ID = b.ID)
                                                                left join 
                                                                (
                                                                    Select * 
                                                                    from T_GHG_DefaultValuePlantation
                                                                    where UOM = 'kg CO₂/liter'
                                                                    and DefaultValue IS NOT NULL
                                                                    order by ID asc
                                                                ) c
                                                                on a.TypeID = c.ID
                                                                where a.MillAssessmentID = @MillAssessmentID";

        /// <summary>
        /// Unlike the Null test above, this excludes defaults equal to zero; Null values are also
        /// dropped, since Null &lt;&gt; 0 is not true.
        /// </summary>
        public static readonly string sqlGetMillFuelTypeValue = "Select * from T_GHG_DefaultValuePlantation where UOM = 'kg CO₂/liter' and (DefaultValue <> 0) order by ID asc ";
        /// <summary>
        /// UNION, not UNION ALL, so identical rows from both parts appear once. The second part
        /// adds admin defaults that have a custom row for this mill and assessment. Its explicit
        /// column list must stay in the same order and count as the columns that SELECT * returns
        /// from T_GHG_DefaultValuePlantation, or the union fails or misaligns values.
        /// </summary>
        public static readonly string sqlGetMillFuelTypeCustomValue = @"(Select * from T_GHG_DefaultValuePlantation where UOM = 'kg CO₂/liter' and (DefaultValue <> 0) order by ID asc )  union  (select  T_GHG_DefaultValuePlantationForAdmin.ID as ID , T_GHG_DefaultValuePlantationForAdmin.EmissionSource as EmissionSource,T_GHG_DefaultValuePlantationForAdmin.UOM as UOM ,T_GHG_DefaultValuePlantationForAdmin.DefaultValue as DefaultValue,T_GHG_DefaultValuePlantationForAdmin.MinDefaultValue as MinDefaultValue,T_GHG_DefaultValuePlantationForAdmin.MaxDefaultValue as MaxDefaultValue,T_GHG_DefaultValuePlantationForAdmin.AllowCustomValue as AllowCustomValue,T_GHG_DefaultValuePlantationForAdmin.Reference as Reference,T_GHG_DefaultValuePlantationForAdmin.createdDate as createdDate,T_GHG_DefaultValuePlantationForAdmin.modifiedDateTime as modifiedDateTime,T_GHG_DefaultValuePlantationForAdmin.CreatedUserID as CreatedUserID from T_GHG_DefaultValuePlantationForAdmin, T_GHG_CustomValuePlantation where T_GHG_DefaultValuePlantationForAdmin.ID=T_GHG_CustomValuePlantation.ID and T_GHG_DefaultValuePlantationForAdmin.UOM = 'kg CO₂/liter' and T_GHG_CustomValuePlantation.MillAssessmentId=@MillAssessmentId and T_GHG_CustomValuePlantation.MillID=@MillID)";



        /// <summary>
        /// Full fuel description list in ID order.
        /// </summary>
        public static readonly string sqlGetMillFuelDescriptionValue = "Select * from T_GHG_Fuel order by ID asc";

        /// <summary>
        /// Same columns as the fuel list for a single entry. SumOfValue adds every entry with the
        /// same description ID in the assessment: entries of 100 and 250 under one ID both show
        /// 350.
        /// </summary>
        public static readonly string sqlGetMillFuelValueByMillFuelID = @"Select DCount('MillFuelID','T_GHG_MillFuel','MillFuelID <=' & [MillFuelID]) as RowCount, a.*, b.Description, c.EmissionSource, 'l/yr' as UOM,
                                (select Sum(x.DescriptionValue) from T_GHG_MillFuel x where x.MillAssessmentID = a.MillAssessmentID and x.ID = a.ID) as SumOfValue
                                from (T_GHG_MillFuel a left join T_GHG_Fuel b on a.ID = b.ID) left join 
                                (Select * from T_GHG_DefaultValuePlantation where UOM = 'kg CO₂/liter' and DefaultValue IS NOT NULL order by ID asc) 
                                c on a.TypeID = c.ID where a.MillFuelID = @MillFuelID and a.MillAssessmentID = @MillAssessmentID";

        /// <summary>
        /// The resolved value is the custom value when one exists, otherwise the default: custom
        /// Null with default 2.5 gives 2.5, custom 3 gives 3. The join is on ID alone, so several
        /// custom rows for one ID yield several rows. Rows whose resolved value is not above zero
        /// are dropped.
        /// </summary>
        public static readonly string GetMillCustomValue = @"select * from (Select a.[ID], [EmissionSource] as [Type], IIf(IsNull(b.customValue), a.defaultValue, b.customValue) as [defaultvalue] 
                                                                from T_GHG_DefaultValuePlantation a 
                                                                left outer join T_GHG_CustomValuePlantation b ON a.id = b.id where a.[ID] in (3, 9, 10, 11) ) where defaultValue > 0
                                                                ";

        /// <summary>
        /// Same resolution as above without the value filter, so zero or negative results are kept.
        /// </summary>
        public static readonly string GetMillCustomValueMill = @"select * from (Select a.[ID], [EmissionSource] as [Type], IIf(IsNull(b.customValue), a.defaultValue, b.customValue) as [defaultvalue] 
                                                                from T_GHG_DefaultValuePlantation a 
                                                                left outer join T_GHG_CustomValuePlantation b ON a.id = b.id where a.[ID] in (3, 9, 10, 11) )
                                                                ";
        /// <summary>
        /// Joins each fuel entry to its type row and then to the resolved factor, which is the same
        /// query as GetMillCustomValue. sumResult is the entry times the factor divided by 1000,
        /// rounded to two places: 1500 with factor 2 gives 3. When no positive factor resolves,
        /// defaultValue and sumResult are Null. No is a constant 0 column.
        /// </summary>
        public static readonly string sqlGetMillFuelCalcSheet = @"select 0 as [No], a.*, c.defaultValue, b.EmissionSource, Round(a.descriptionValue * c.defaultValue / 1000, 2) as sumResult,
                                                                    (
                                                                        select Sum(x.DescriptionValue)
                                                                        from 
                                                                        T_GHG_MillFuel x 
                                                                        where x.MillAssessmentID = a.MillAssessmentID 
                                                                        and x.ID = a.ID
                                                                    ) as SumOfValue
                                                                from 
                                                                (T_GHG_MillFuel a
                                                                left outer join T_GHG_DefaultValuePlantation b on a.typeID = b.ID)
                                                                left outer join (select * from (Select a.[ID], [EmissionSource] as [Type], IIf(IsNull(b.customValue), a.defaultValue, b.customValue) as [defaultvalue] 
                                                                from T_GHG_DefaultValuePlantation a 
                                                                left outer join T_GHG_CustomValuePlantation b ON a.id = b.id where a.[ID] in (3, 9, 10, 11) ) where defaultValue > 0) c on b.ID = c.ID
                                                                where a.ID = @ID 
                                                                and a.MillAssessmentID = @millAssessmentID 
                                                                order by a.MillFuelID asc";

        /// <summary>
        /// Row 9999 is left out here and read by the description query below.
        /// </summary>
        public static readonly string sqlGetEFBValue = @"Select *, (select y.DescriptionValue from T_GHG_MillAssessment x left join T_GHG_MillEFB y on x.MillAssessmentID = y.MillAssessmentID where x.MillAssessmentID = @MillAssessmentID and y.ID = a.ID) as DescriptionValue 
                                                from T_GHG_EFB a where a.ID <> 9999";
        /// <summary>
        /// sqlUpdateDescriptionEFB writes this shared row.
        /// </summary>
        public static readonly string sqlGetEFBDescription = "select * from T_GHG_EFB where ID = 9999";
        /// <summary>
        /// The scalar subquery needs at most one stored compost row per ID and assessment, and
        /// gives Null when there is none.
        /// </summary>
        public static readonly string sqlGetCompostValue = @"select *, (select DescriptionValue from T_GHG_MillCompost x where x.ID = a.ID and x.MillAssessmentID = @MillAssessmentID) as DescriptionValue from T_GHG_Compost a";
        /// <summary>
        /// All summary rows for one supplier list, whatever their SummaryID.
        /// </summary>
        public static readonly string sqlSummaryFFBBySupplierListID = @"select * from T_GHG_FFBSummary where SupplierListID = @SupplierListID";

        //Final Report
        public static readonly string sqlGetSummaryFinalMill = @"select * from T_GHG_SummaryMill where SummaryGroup <> 0";
        /// <summary>
        /// Returns the number of rows as TempID, not the largest ID: five rows give 5 whatever
        /// their ID values are.
        /// </summary>
        public static readonly string sqlGetMaxIDFinalReport = "select Count(ID) as TempID from T_GHG_FinalReport";
        /// <summary>
        /// Reports from every assessment of the mill, highest ID first.
        /// </summary>
        public static readonly string sqlGetListFinalReport = @"select a.* 
                                                                from T_GHG_FinalReport a
                                                                where MillAssessmentID in (select MillAssessmentID from T_GHG_MillAssessment where MillID=@MillID)
                                                                order by a.[ID] desc";
        #endregion

        #region SQL INSERT STATEMENTS
        public static readonly string sqlInsertMill = @"Insert into T_GHG_Mill (DatabaseType, MillID, MillName, GroupID, CompanyName, PalmGHGOption, District, State, Country, CoordinateX, CoordinateY, ContactName, Email, Phone, ZENBERELMembershipNo, ZENBERELCertifiedStatus, IsMill, UpdatedUserId, LastModifiedAt)
                                                       values (@dbType, @MillID, @MillName, @GroupID, @CompanyName, @PalmGHGOption, @District, @State, @Country, @CoordinateX, @CoordinateY, @ContactName, @Email, @Phone, @ZENBERELMembershipNo, @ZENBERELCertifiedStatus, @IsMill, @UpdatedUserId, @LastModifiedAt )";
        #endregion

        #region SQL UPDATE STATEMENTS
        /// <summary>
        /// MillID is used only to find the row and is never changed. The statement writes GroupName
        /// and leaves GroupID untouched.
        /// </summary>
        public static readonly string sqlUpdateMIll = @"Update T_GHG_Mill set databaseType = @dbType, MillName=@MillName, CompanyName=@CompanyName, PalmGHGOption=@PalmGHGOption, District=@District, State=@State, Country=@Country, CoordinateX=@CoordinateX, CoordinateY=@CoordinateY, 
                                                        ContactName=@ContactName, Email=@Email, Phone=@Phone, ZENBERELMembershipNo=@ZENBERELMembershipNo, ZENBERELCertifiedStatus=@ZENBERELCertifiedStatus, GroupName=@GroupName, UpdatedUserId=@UpdatedUserId, LastModifiedAt=@LastModifiedAt where MillID=@MillID";
        /// <summary>
        /// Has no WHERE, so it clears the flag on every mill, for all users.
        /// </summary>
        public static readonly string sqlResetSelectedMill = "update T_GHG_Mill set selected=0 ";
        /// <summary>
        /// Must run after the reset above; otherwise earlier selections stay set and
        /// sqlGetSelectedMill can return several mills.
        /// </summary>
        public static readonly string sqlUpdateSelectedMill = "update T_GHG_Mill set selected=1 where MillID=@MillID";

        #endregion

        #region SQL DELETE STATEMENTS
        #endregion

        #region INSERT IntoAssessmentYear

        /// <summary>
        /// AssessmentID is supplied by the caller, not generated.
        /// </summary>
        public static readonly string sqlInsertAssessmentYear = "Insert into T_GHG_AssessmentYear (AssessmentID, AssessmentYear) values (@AssessmentID, @AssessmentYear)";

        #endregion

        #region Update AssessmentYear
        /// <summary>
        /// Changes the calendar year of an existing ID; rows keyed by AssessmentID keep pointing to
        /// it.
        /// </summary>
        public static readonly string sqlUpdateAssessmentYear = "Update T_GHG_AssessmentYear set AssessmentYear = @AssessmentYear where AssessmentID = @AssessmentID";
        #endregion

        #region Delete Assessment Year

        /// <summary>
        /// Has no WHERE and empties the whole table. sqlSumHaSumFFB returns no placeholder rows
        /// while it is empty.
        /// </summary>
        public static readonly string sqlDeleteAssessmentYear = "Delete from T_GHG_AssessmentYear";

        #endregion

        #region INSERT INTO MillAssessment

        /// <summary>
        /// Value is bracketed so the column name is read as an identifier; MillAssessmentID is
        /// supplied by the caller, for example from the max query above.
        /// </summary>
        public static readonly string sqlInsertMillAssessment = "Insert into T_GHG_MillAssessment (MillAssessmentID, MillID, AssessmentID, AssessmentStatus, [Value]) values (@MillAssessmentID, @MillID, @AssessmentID, @AssessmentStatus, @Value)";

        #endregion

        #region Update MillAssessment

        /// <summary>
        /// Finds the row by MillAssessmentID and overwrites only its year and status.
        /// </summary>
        public static readonly string sqlUpdateMillAssessment = "Update T_GHG_MillAssessment set AssessmentYear = @AssessmentYear, AssessmentStatus = @AssessmentStatus where MillAssessmentID = @MillAssessmentID";

        /// <summary>
        /// Keyed on MillID alone, so it sets Value on every assessment row of the mill, across all
        /// years.
        /// </summary>
        public static readonly string sqlUpdateInfoAssessmentValue = "Update T_GHG_MillAssessment set [Value] = @RatedMill where [MillID] = @MillID";

        #endregion

        #region Update Mill
        /// <summary>
        /// Changes only the option column of the one mill.
        /// </summary>
        public static readonly string sqlUpdateInfoPalmGHGOption = "Update T_GHG_Mill set [PalmGHGOption] = @PalmOption where [MillID] = @MillID";

        #endregion

        #region Statement for Supplier (FFB)
        #region Delete
        /// <summary>
        /// Each delete in this group touches a single table; rows in the other tables keyed to the
        /// same supplier or list are left as they are.
        /// </summary>
        public static readonly string sqlDeleteSupplierFFBTableSupplier = "Delete from T_GHG_Supplier where SupplierID = @SupplierID";
        /// <summary>
        /// Removes one supplier list row by its own ID.
        /// </summary>
        public static readonly string sqlDeleteSupplierFFBTableSupplierList = "Delete from T_GHG_SupplierList where SupplierListID = @SupplierListID";
        /// <summary>
        /// Keyed on SupplierID, so it removes every mill link of the supplier.
        /// </summary>
        public static readonly string sqlDeleteSupplierFFBTableMillSupplier = "Delete from T_GHG_MillSupplier where SupplierID = @SupplierID";
        /// <summary>
        /// Removes all production rows of the list, across every assessment year.
        /// </summary>
        public static readonly string sqlDeleteSupplierFFBTableSupplierProductionValue = "Delete from T_GHG_SupplierProductionValue where SupplierListID = @SupplierListID";

        #endregion
        #endregion

        #region Statement for ActivityData

        #region Insert

        /// <summary>
        /// Each activity insert stores one value per (MillAssessmentID, ID). The matching delete
        /// below removes every row of the assessment, so repeating an insert without it adds a
        /// second row that the scalar lookups may reject.
        /// </summary>
        public static readonly string sqlInsertProductionValue = "Insert into T_GHG_MillExtraction(MillAssessmentID, ID, DescriptionValue) Values (@MillAssessmentID, @ID, @Value)";

        /// <summary>
        /// Values are read back per ID by sqlGetPKSCrushingValueByMillID.
        /// </summary>
        public static readonly string sqlInsertPKCrushingValue = "Insert into T_GHG_MillPKCrushing(MillAssessmentID, ID, DescriptionValue) values (@MillAssessmentID, @ID, @Value)";

        /// <summary>
        /// Inserts the single status row the crushing lookups expect; later changes go through
        /// sqlUpdateStatusPKCrushing.
        /// </summary>
        public static readonly string sqlInsertStatusPKCrushing = "Insert into T_GHG_MillPKCrushingStatus(MillAssessmentID, Status) values (@MillAssessmentID, @Status)";

        /// <summary>
        /// Read back through the filtered join in sqlGetPKSValue.
        /// </summary>
        public static readonly string sqlInsertPKSValue = @"Insert into T_GHG_MillPalmKernelShell(MillAssessmentID, ID, DescriptionValue) 
                                                        values (@MillAssessmentID, @ID, @Value)";

        /// <summary>
        /// Read back per ID by sqlGetElectricityValue.
        /// </summary>
        public static readonly string sqlInsertElectricityValue = @"Insert into T_GHG_MillElectricity(MillAssessmentID, ID, DescriptionValue)
                                                        values (@MillAssessmentID, @ID, @Value)";

        /// <summary>
        /// Read back through sqlGetPOMEValueByMillID.
        /// </summary>
        public static readonly string sqlInsertPOMEValue = "Insert into T_GHG_MillPOME(MillAssessmentID, ID, DescriptionValue) values (@MillAssessmentID, @ID, @Value)";

        /// <summary>
        /// One status row per assessment is expected by the POME lookups; the update statements
        /// below change it afterwards.
        /// </summary>
        public static readonly string sqlInsertStatusPOMEValue = "Insert into T_GHG_MillPOMEStatus(MillAssessmentID, Status) values (@MillAssessmentID, @Status)";

        public static readonly string sqlInsertMillFuelValues = @"Insert into T_GHG_MillFuel(MillFuelID, MillAssessmentID, ID, TypeID, DescriptionValue)
                                                        values (@MillFuelID, @MillAssessmentID, @DescID, @TypeID, @Values)";

        /// <summary>
        /// Read back per ID by sqlGetEFBValue.
        /// </summary>
        public static readonly string sqlInsertEFBValue = @"Insert into T_GHG_MillEFB(MillAssessmentID, ID, DescriptionValue)
                                                        values (@MillAssessmentID, @ID, @Value)";

        /// <summary>
        /// Read back per ID by sqlGetCompostValue.
        /// </summary>
        public static readonly string sqlInsertCompostValue = @"Insert into T_GHG_MillCompost(MillAssessmentID, ID, DescriptionValue)
                                                        values (@MillAssessmentID, @ID, @Value)";

        #endregion

        #region Update

        /// <summary>
        /// Updates the existing status row, and does nothing if none has been inserted.
        /// </summary>
        public static readonly string sqlUpdateStatusPKCrushing = "Update T_GHG_MillPKCrushingStatus set [Status] = @Status where [MillAssessmentID] = @MillAssessmentID";

        /// <summary>
        /// Writes the shared 9999 row of the lookup table, so the text changes for every mill.
        /// </summary>
        public static readonly string sqlUpdatePKSValue = "Update T_GHG_PalmKernelShell set Description = @DescInfo where ID = 9999";

        /// <summary>
        /// Sets the status from the parameter; the two statements below write the fixed values 0
        /// and 1.
        /// </summary>
        public static readonly string sqlUpdateStatusPOMEValue = "Update T_GHG_MillPOMEStatus set [Status] = @Status where [MillAssessmentID] = @MillAssessmentID";

        /// <summary>
        /// Fixed value 0, with no status parameter to bind.
        /// </summary>
        public static readonly string sqlUpdateStatusPOMEValueAbsolute = "Update T_GHG_MillPOMEStatus set [Status] = 0 where [MillAssessmentID] = @MillAssessmentID";

        /// <summary>
        /// Fixed value 1 for the same row.
        /// </summary>
        public static readonly string sqlUpdateStatusPOMEValueAbsoluteYes = "Update T_GHG_MillPOMEStatus set [Status] = 1 where [MillAssessmentID] = @MillAssessmentID";

        /// <summary>
        /// Writes the shared POME row read by sqlGetDescriptionInfoForAdmin, for all mills at once.
        /// </summary>
        public static readonly string sqlUpdateInfoAdmin = "Update T_GHG_POME set Description = @Description where ID = 9999";

        /// <summary>
        /// Keyed on MillFuelID, so one entry can change its description, type and value without
        /// touching the others of the assessment.
        /// </summary>
        public static readonly string sqlUpdateMillFuelValues = @"Update T_GHG_MillFuel set [ID] = @DescID, [TypeID] = @TypeID, [DescriptionValue] = @Values where [MillFuelID] = @MillFuelID";

        /// <summary>
        /// Changes the shared EFB description row for every mill.
        /// </summary>
        public static readonly string sqlUpdateDescriptionEFB = "Update T_GHG_EFB set Description = @Description where ID = 9999";

        #endregion

        #region Delete

        /// <summary>
        /// Removes every extraction value of the assessment.
        /// </summary>
        public static readonly string sqlDeleteProductionValue = "Delete from T_GHG_MillExtraction where MillAssessmentID = @MillAssessmentID";
        /// <summary>
        /// Adding the ID condition removes a single value and keeps the rest.
        /// </summary>
        public static readonly string sqlDeleteProductionValueByMillAsseementIdAndId = "Delete from T_GHG_MillExtraction where MillAssessmentID = @MillAssessmentID and ID=@ID";

        /// <summary>
        /// Clears all crushing values of the assessment; the status row lives in another table and
        /// stays.
        /// </summary>
        public static readonly string sqlDeletePKCrushingValue = "Delete from T_GHG_MillPKCrushing where [MillAssessmentID] = @MillAssessmentID";

        /// <summary>
        /// Clears all shell values of the assessment.
        /// </summary>
        public static readonly string sqlDeletePKSValue = "Delete from T_GHG_MillPalmKernelShell where MillAssessmentID = @MillAssessmentID";

        /// <summary>
        /// Clears all electricity values of the assessment.
        /// </summary>
        public static readonly string sqlDeleteElectricityValue = "Delete from T_GHG_MillElectricity where [MillAssessmentID] = @MillAssessmentID";

        /// <summary>
        /// Clears the POME values but not the POME status row.
        /// </summary>
        public static readonly string sqlDeletePOMEValue = "Delete from T_GHG_MillPOME where [MillAssessmentID] = @MillAssessmentID";

        /// <summary>
        /// Unlike the other deletes here, this removes one fuel entry by its own ID rather than the
        /// whole assessment.
        /// </summary>
        public static readonly string sqlDeleteMillFuelValues = "Delete from T_GHG_MillFuel where [MillFuelID] = @MillFuelID";

        /// <summary>
        /// Clears all EFB values of the assessment.
        /// </summary>
        public static readonly string sqlDeleteEFBValue = "Delete from T_GHG_MillEFB where [MillAssessmentID] = @MillAssessmentID";

        /// <summary>
        /// Clears all compost values of the assessment.
        /// </summary>
        public static readonly string sqlDeleteCompostValue = "Delete from T_GHG_MillCompost where [MillAssessmentID] = @MillAssessmentID";

        #endregion
        #endregion

        #region Statement for SummaryPage
        #region Insert

        /// <summary>
        /// Each summary row carries three figures per supplier group (Own, Group, Outgrower): total
        /// tCO2e, per hectare and per FFB, bound from the parameters suffixed 1, 2 and 3. There is
        /// no mill or assessment column, so the table holds one summary at a time.
        /// </summary>
        public static readonly string sqlInsertSummaryMill = @"Insert into T_GHG_SummaryMill(SummaryID, Description, OwntCO2e, OwntCO2eha, OwntCO2effb, GrouptCO2e, GrouptCO2eha, GrouptCO2effb, OutgrowertCO2e, OutgrowertCO2eha, OutgrowertCO2effb, SummaryGroup)
                                                        values (@SummaryID, @Description, @Own1, @Own2, @Own3, @Group1, @Group2, @Group3, @Outgrower1, @Outgrower2, @Outgrower3, @Group)";


        #endregion
        #region Delete
        /// <summary>
        /// Has no WHERE and empties the whole summary table.
        /// </summary>
        public static readonly string sqlDeleteSummaryMill = "Delete from T_GHG_SummaryMill";

        #endregion
        #endregion

        #region INSERT INTO FinalReport

        public static readonly string sqlInsertHistoryFinalReport = @"Insert into T_GHG_FinalReport(ID, MillAssessmentID, FileName, PostingDate, DBFileName)
                                                        values (@ID, @MillAssessmentID, @FileName, @Date, @DBFileName)";

        #endregion
    }
}
