/*
 * Holds the SQL text, as read-only static strings, for reading and editing default and custom
 * value tables for plantation and mill parameters, fertilisers, previous land-use categories, crop
 * profiles and peat. Most areas come in three layers: a base table, a ForAdmin copy that the
 * user-level queries treat as the defaults, and custom or ForUser rows tied to a mill or a mill
 * assessment. The read queries left join these layers, so every default row still appears and a
 * custom value or a translated reference replaces it only when one exists. Callers bind the named
 * @ parameters and run the statements, because nothing here opens a connection or executes
 * anything. The Rollback strings copy rows back into ForAdmin tables.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;


namespace GarveLin.Data.Sql
{
    /// <summary>
    /// Static holder with no state beyond its readonly strings. Each field is fixed at type
    /// initialisation and can be shared freely. The suffix of a field name tells which layer of
    /// tables it touches: ForDeveloper means the base table, ForAdmin the ForAdmin copy, and
    /// ForUser the custom or ForUser tables.
    /// </summary>
    public static class DefaultValueScript
    {
        /// <summary>
        /// Returns one row whose single value is NULL when T_GHG_CustomValuePlantation is empty. A
        /// caller that derives the next CustomID from it has to handle that NULL before adding to
        /// it.
        /// </summary>
        public static readonly string sqlGetPlantationMaxCustomID = "select max(CustomID) from T_GHG_CustomValuePlantation";

        /// <summary>
        /// Lists every base plantation row once, in ID order. The translation subquery keeps only
        /// rows in the requested language. When a row has no translation for that language,
        /// b.Reference is NULL, and a NULL or empty translation fails the &lt;&gt; '' test, so
        /// ReferenceTranslation falls back to the row's own Reference. DefaultAllowCustom just
        /// repeats AllowCustomValue, giving this result the same column name that the admin query
        /// fills from the base table.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationForDeveloper = @"Select a.*, a.AllowCustomValue as DefaultAllowCustom,  IIF(b.Reference <> '', b.Reference, a.Reference) as ReferenceTranslation
                                                                                    from T_GHG_DefaultValuePlantation a 
                                                                                    left join
                                                                                    (
                                                                                    select x.ID, x.Reference
                                                                                    from T_GHG_DefaultValuePlantationReference x
                                                                                    where x.LanguageCode = @LanguageCode
                                                                                    ) as b
                                                                                    on b.ID = a.ID
                                                                                    order by a.ID asc";

        /// <summary>
        /// Drives the result from the ForAdmin table, and the parentheses make the base-table join
        /// happen first. DefaultAllowCustom therefore reports the base table's AllowCustomValue,
        /// while a.* carries the admin's own setting. An admin row with no matching base ID gets
        /// NULL in DefaultAllowCustom. Translations come from the ForAdmin reference table, with
        /// the same fallback to a.Reference when the translation is missing or empty.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationForAdmin = @"Select a.* , b.AllowCustomValue as DefaultAllowCustom, IIF(c.Reference <> '', c.Reference, a.Reference) as ReferenceTranslation
                                                                                from (T_GHG_DefaultValuePlantationForAdmin a
                                                                                left join T_GHG_DefaultValuePlantation b
                                                                                on b.ID = a.ID)
                                                                                left join
                                                                                (
                                                                                select x.ID, x.Reference
                                                                                from T_GHG_DefaultValuePlantationReferenceForAdmin x
                                                                                where x.LanguageCode = @LanguageCode
                                                                                ) as c
                                                                                on c.ID = a.ID
                                                                                order by a.ID asc";

        public static readonly string sqlGetDefaultValuePlantationForUser = @"Select a.*, b.CustomID, b.MillID, b.CustomValue, b.CustomReference,  IIF(a.AllowCustomValue = 0, 'no', 'true') as UseCustom, IIF(c.Reference <> '', c.Reference, a.Reference) as ReferenceTranslation
                                                                            from (T_GHG_DefaultValuePlantationForAdmin a
                                                                            left join
                                                                            (
                                                                            select b.*
                                                                            from T_GHG_CustomValuePlantation b
                                                                            where b.MillID=@MillID and b.MillAssessmentId=@MillAssessmentId
                                                                            ) as b
                                                                            on b.ID = a.ID)
                                                                            left join
                                                                            (
                                                                            select x.ID, x.Reference
                                                                            from T_GHG_DefaultValuePlantationReferenceForAdmin x
                                                                            where x.LanguageCode = @LanguageCode
                                                                            ) as c
                                                                            on c.ID = a.ID
                                                                            order by a.ID asc";

        /// <summary>
        /// Reads a single value by fixed ID from the base plantation table and renames it
        /// GWP100OfN2O, so callers read it by that column name. It returns no row if ID 4 is
        /// missing.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationGWP100OfN2OForDeveloper = "Select DefaultValue as GWP100OfN2O from T_GHG_DefaultValuePlantation where ID=4";

        /// <summary>
        /// Same lookup as the developer version, but against the ForAdmin table.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationGWP100OfN2OForAdmin = "Select DefaultValue as GWP100OfN2O from T_GHG_DefaultValuePlantationForAdmin where ID=4";

        /// <summary>
        /// Resolves the effective value for ID 4: the mill's CustomValue when a custom row exists
        /// and holds a value, otherwise the admin DefaultValue. For example, a default of 1.0 with
        /// no custom row gives 1.0, and a custom row holding 1.5 gives 1.5. Custom rows are
        /// filtered by MillID alone, so the query yields exactly one row only while that mill has
        /// at most one custom row for this ID.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationGWP100OfN2OForUser = @"Select IIF(b.CustomValue is null, a.DefaultValue, b.CustomValue) as GWP100OfN2O
                                                                                        from T_GHG_DefaultValuePlantationForAdmin a
                                                                                        left join
                                                                                        (
                                                                                        select b.ID, b.CustomValue
                                                                                        from T_GHG_CustomValuePlantation b
                                                                                        where b.MillID=@MillID
                                                                                        ) b
                                                                                        on b.ID = a.ID
                                                                                        where a.ID=4";

        /// <summary>
        /// Base-table value for fixed ID 5, returned under the column name DirectN2OProduction.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationDirectN2OProductionForDeveloper = "Select DefaultValue as DirectN2OProduction from T_GHG_DefaultValuePlantation where ID=5";

        /// <summary>
        /// ForAdmin counterpart of the previous query, reading the same ID and returning the same
        /// column name.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationDirectN2OProductionForAdmin = "Select DefaultValue as DirectN2OProduction from T_GHG_DefaultValuePlantationForAdmin where ID=5";

        /// <summary>
        /// Same override pattern as the GWP100OfN2O user query, applied to ID 5. A non-null custom
        /// value for the mill wins over the admin default. Matching is by MillID only, with no
        /// assessment filter.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationDirectN2OProductionForUser = @"Select IIF(b.CustomValue is null, a.DefaultValue, b.CustomValue) as DirectN2OProduction
                                                                                        from T_GHG_DefaultValuePlantationForAdmin a
                                                                                        left join
                                                                                        (
                                                                                        select b.ID, b.CustomValue
                                                                                        from T_GHG_CustomValuePlantation b
                                                                                        where b.MillID=@MillID
                                                                                        ) b
                                                                                        on b.ID = a.ID
                                                                                        where a.ID=5";

        /// <summary>
        /// Base-table value for fixed ID 6, returned as IndirectN2OProductionRunOff.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationIndirectN2OProductionRunOffForDeveloper = "Select DefaultValue as IndirectN2OProductionRunOff from T_GHG_DefaultValuePlantation where ID=6";

        /// <summary>
        /// ForAdmin counterpart for ID 6, with the same column name.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationIndirectN2OProductionRunOffForAdmin = "Select DefaultValue as IndirectN2OProductionRunOff from T_GHG_DefaultValuePlantationForAdmin where ID=6";

        /// <summary>
        /// Effective value for ID 6 for one mill, using the custom value when it is not NULL and
        /// falling back to the admin default otherwise. It returns no row when the admin table
        /// lacks ID 6, even if a custom row exists, because the admin table drives the join.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationIndirectN2OProductionRunOffForUser = @"Select IIF(b.CustomValue is null, a.DefaultValue, b.CustomValue) as IndirectN2OProductionRunOff
                                                                                        from T_GHG_DefaultValuePlantationForAdmin a
                                                                                        left join
                                                                                        (
                                                                                        select b.ID, b.CustomValue
                                                                                        from T_GHG_CustomValuePlantation b
                                                                                        where b.MillID=@MillID
                                                                                        ) b
                                                                                        on b.ID = a.ID
                                                                                        where a.ID=6";



        /// <summary>
        /// Base-table value for fixed ID 7, returned as IndirectN2OProductionVolatilisation.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationIndirectN2OProductionVolatilisationForDeveloper = "Select DefaultValue as IndirectN2OProductionVolatilisation from T_GHG_DefaultValuePlantation where ID=7";

        /// <summary>
        /// ForAdmin counterpart for ID 7.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationIndirectN2OProductionVolatilisationForAdmin = "Select DefaultValue as IndirectN2OProductionVolatilisation from T_GHG_DefaultValuePlantationForAdmin where ID=7";

        public static readonly string sqlGetDefaultValuePlantationIndirectN2OProductionVolatilisationForUser = @"Select IIF(b.CustomValue is null, a.DefaultValue, b.CustomValue) as IndirectN2OProductionVolatilisation
                                                                                        from T_GHG_DefaultValuePlantationForAdmin a
                                                                                        left join
                                                                                        (
                                                                                        select b.ID, b.CustomValue
                                                                                        from T_GHG_CustomValuePlantation b
                                                                                        where b.MillID=@MillID
                                                                                        ) b
                                                                                        on b.ID = a.ID
                                                                                        where a.ID=7";

        /// <summary>
        /// Builds combo-box entries from the base plantation rows whose IDs are in the fixed list.
        /// Each entry has ID, EmissionSource renamed to Type, and the effective value.
        /// IIf(IsNull(...)) picks the custom value for the given assessment over the default. The
        /// outer filter then drops any entry whose effective value is zero, negative or NULL. For
        /// example, a default of 0 with a custom value of 2 is kept, and a default of 3 with a
        /// custom value of 0 is dropped.
        /// </summary>
        public static readonly string sqlGetFuelTypeListForComboBox = @"select * from (Select a.[ID], [EmissionSource] as [Type], IIf(IsNull(b.customValue), a.defaultValue, b.customValue) as [defaultvalue] 
                                                                    from T_GHG_DefaultValuePlantation a 
                                                                    left  join (select * from T_GHG_CustomValuePlantation k where k.MillAssessmentId=@MillAssessmentId) b ON a.id = b.id where a.[ID] in (3, 9, 10, 11) ) where defaultValue > 0
                                                                    ";

        public static readonly string sqlGetValueByID = @"select IIF(b.CustomValue is null, a.DefaultValue, b.CustomValue) as TheValue
                                                            from T_GHG_DefaultValuePlantationForAdmin a
                                                            left join 
                                                            (
                                                            select * from
                                                            T_GHG_CustomValuePlantation b
                                                            where b.MillID = (select MillID from T_GHG_SupplierList c where c.SupplierListID=@SupplierListID)
                                                            ) b
                                                            on b.ID = a.ID 
                                                            where a.ID=@ID";

        /// <summary>
        /// Fetches the translation row for one base plantation ID in one language. It returns
        /// nothing when no translation exists for that pair.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationReferenceForDeveloper = "select * from T_GHG_DefaultValuePlantationReference where ID=@ID and LanguageCode=@LanguageCode";

        /// <summary>
        /// Same lookup, against the ForAdmin translation table.
        /// </summary>
        public static readonly string sqlGetDefaultValuePlantationReferenceForAdmin = "select * from T_GHG_DefaultValuePlantationReferenceForAdmin where ID=@ID and LanguageCode=@LanguageCode";

        /// <summary>
        /// Single-row maximum of CustomID across all mill custom rows. The value is NULL when the
        /// table is empty.
        /// </summary>
        public static readonly string sqlGetMillMaxCustomID = "select max(CustomID) from T_GHG_CustomValueMill";

        /// <summary>
        /// Mill counterpart of the developer plantation query. It lists each base mill parameter
        /// with its own AllowCustomValue exposed as DefaultAllowCustom, plus ReferenceTranslation,
        /// which falls back to the row's Reference when the requested language has no non-empty
        /// translation.
        /// </summary>
        public static readonly string sqlGetDefaultValueMillForDeveloper = @"Select a.*, a.AllowCustomValue as DefaultAllowCustom, IIF(c.Reference <> '', c.Reference, a.Reference) as ReferenceTranslation
                                                                            from T_GHG_DefaultValueMill a 
                                                                            left join
                                                                            (
                                                                            select x.ID, x.Reference
                                                                            from T_GHG_DefaultValueMillReference x
                                                                            where x.LanguageCode = @LanguageCode
                                                                            ) as c
                                                                            on c.ID = a.ID
                                                                            order by a.ID asc";

        /// <summary>
        /// Lists ForAdmin mill parameters. The first, parenthesised join brings in the base row's
        /// AllowCustomValue as DefaultAllowCustom, and the second join adds the admin-layer
        /// translation. Rows come back in ID order, and an admin row without a base counterpart
        /// shows NULL in DefaultAllowCustom.
        /// </summary>
        public static readonly string sqlGetDefaultValueMillForAdmin = @"Select a.* , b.AllowCustomValue as DefaultAllowCustom, IIF(c.Reference <> '', c.Reference, a.Reference) as ReferenceTranslation
                                                                        from (T_GHG_DefaultValueMillForAdmin a
                                                                        left join T_GHG_DefaultValueMill b
                                                                        on b.ID = a.ID)
                                                                        left join
                                                                        (
                                                                        select x.ID, x.Reference
                                                                        from T_GHG_DefaultValueMillReferenceForAdmin x
                                                                        where x.LanguageCode = @LanguageCode
                                                                        ) as c
                                                                        on c.ID = a.ID
                                                                        order by a.ID asc";

        public static readonly string sqlGetDefaultValueMillForUser = @"Select a.*, (select DescriptionValue from T_GHG_MillEFB where ID = 2 and MillAssessmentID = @millAssessmentID) as saleofEFB, b.CustomID, b.MillID, b.CustomValue, b.CustomReference, IIF(a.AllowCustomValue = 0, 'no', 'true') as UseCustom,  IIF(c.Reference <> '', c.Reference, a.Reference) as ReferenceTranslation
                                                                        from (T_GHG_DefaultValueMillForAdmin a
                                                                        left join
                                                                        (
                                                                        select b.*
                                                                        from T_GHG_CustomValueMill b
                                                                        where b.MillID=@MillID and b.MillAssessmentId=@millAssessmentID
                                                                        ) as b
                                                                        on b.ID = a.ID)
                                                                        left join
                                                                        (
                                                                        select x.ID, x.Reference
                                                                        from T_GHG_DefaultValueMillReferenceForAdmin x
                                                                        where x.LanguageCode = @LanguageCode
                                                                        ) as c
                                                                        on c.ID = a.ID
                                                                        order by a.ID asc";

        public static readonly string GetDefaultValueEFB = "";

        /// <summary>
        /// Translation row for one base mill parameter and language, keyed on both ID and
        /// LanguageCode.
        /// </summary>
        public static readonly string sqlGetDefaultValueMillReferenceForDeveloper = "select * from T_GHG_DefaultValueMillReference where ID=@ID and LanguageCode=@LanguageCode";

        /// <summary>
        /// Same lookup, against the ForAdmin mill translation table.
        /// </summary>
        public static readonly string sqlGetDefaultValueMillReferenceForAdmin = "select * from T_GHG_DefaultValueMillReferenceForAdmin where ID=@ID and LanguageCode=@LanguageCode";

        /// <summary>
        /// Returns every fertiliser nutrient row with all its columns and no ordering.
        /// </summary>
        public static readonly string sqlGetDefaultValueNutrientType = "select * from T_GHG_DefaultValueFertilizerNutrient";

        /// <summary>
        /// Returns id and nutrient for the rows whose category is exactly 'N'. The two queries that
        /// follow differ only in the category text they match.
        /// </summary>
        public static readonly string sqlGetDefaultValueNutrientTypeN = "select id, nutrient from T_GHG_DefaultValueFertilizerNutrient where category = 'N'";
        /// <summary>
        /// Nutrient rows with category 'P2O5'.
        /// </summary>
        public static readonly string sqlGetDefaultValueNutrientTypeP2O5 = "select id, nutrient from T_GHG_DefaultValueFertilizerNutrient where category = 'P2O5'";
        /// <summary>
        /// Nutrient rows with category 'K2O'.
        /// </summary>
        public static readonly string sqlGetDefaultValueNutrientTypeK2O = "select id, nutrient from T_GHG_DefaultValueFertilizerNutrient where category = 'K2O'";

        /// <summary>
        /// Largest fertiliser ID in the base table, or NULL when the table is empty.
        /// </summary>
        public static readonly string sqlGetDefaultValueFertiliserMaxIDForDeveloper = "select max(ID) from T_GHG_DefaultValueFertiliser";

        /// <summary>
        /// Largest fertiliser ID in the ForAdmin table, or NULL when it is empty.
        /// </summary>
        public static readonly string sqlGetDefaultValueFertiliserMaxIDForAdmin = "select max(ID) from T_GHG_DefaultValueFertiliserForAdmin";

        /// <summary>
        /// Largest ID across all ForUser fertiliser rows, from every assessment. It is NULL when
        /// the table is empty.
        /// </summary>
        public static readonly string sqlGetDefaultValueFertiliserMaxIDForUser = "select max(ID) from T_GHG_DefaultValueFertiliserForUser";

        /// <summary>
        /// Returns every base fertiliser row, prefixed with the constant column ShowControl set to
        /// 1, in ID order.
        /// </summary>
        public static readonly string sqlGetDefaultValueFertiliserForDeveloper = "Select 1 as ShowControl, * from T_GHG_DefaultValueFertiliser order by ID asc";

        /// <summary>
        /// Names the admin columns explicitly instead of using *, so the result carries the same
        /// column names and order no matter what other columns the table holds. ShowControl is
        /// fixed at 1 for every row.
        /// </summary>
        public static readonly string sqlGetDefaultValueFertiliserForAdmin = "Select 1 as ShowControl, [ID], [ShortName], [CommonName], ScientificName, ChemicalFormula, [%N],  [%MgO], [%K2O], [%P2O5], [%Ca], [%S], [%CuO], [%FeSO4], [%B2O3], [%ZnO], [MaterialKgCO2et], [NLostThroughRunOff], NLostThroughVolatilisation, Reference from T_GHG_DefaultValueFertiliserForAdmin order by ID asc";

        /// <summary>
        /// Combines all shared ForAdmin fertilisers, tagged ShowControl 0, with the ForUser
        /// fertilisers of one assessment, tagged 1. Because union all pairs columns by position,
        /// the two tables' * expansions must produce the same number of compatible columns in the
        /// same order. The result takes its column names from the ForAdmin part, and no ordering is
        /// applied.
        /// </summary>
        public static readonly string sqlGetDefaultValueFertiliserForUser = @"Select 0 as ShowControl, * from T_GHG_DefaultValueFertiliserForAdmin
                                                                                union all
                                                                                select  1 as ShowControl, *
                                                                                from T_GHG_DefaultValueFertiliserForUser where MillAssessmentId=@MillAssessmentId";

        /// <summary>
        /// Returns the base fertiliser row with the given ID, or nothing when there is none.
        /// </summary>
        public static readonly string sqlGetDefaultValueFertiliserForDeveloperByID = "Select * from T_GHG_DefaultValueFertiliser where ID=@ID";

        /// <summary>
        /// ForAdmin fertiliser row by ID.
        /// </summary>
        public static readonly string sqlGetDefaultValueFertiliserForAdminByID = "Select * from T_GHG_DefaultValueFertiliserForAdmin where ID=@ID";

        /// <summary>
        /// ForUser fertiliser row by ID. The lookup does not filter by assessment, so ID alone
        /// selects the row.
        /// </summary>
        public static readonly string sqlGetDefaultValueFertiliserForUserByID = "Select * from T_GHG_DefaultValueFertiliserForUser where ID=@ID";

        /// <summary>
        /// Fertiliser choices made from admin rows and ForUser rows that have a MaterialKgCO2et
        /// value. Rows with a NULL value are left out of both parts. The ForUser part is not
        /// filtered by MillAssessmentId, so it includes user rows of every assessment. An ID can
        /// appear twice if it exists in both tables.
        /// </summary>
        public static readonly string sqlGetFertiliserListForComboBox = @"select a.ID, a.ShortName, a.MaterialKgCO2et
                                                                        from T_GHG_DefaultValueFertiliserForAdmin a where a.MaterialKgCO2et is not null
                                                                        union all 
                                                                        select b.ID, b.ShortName, b.MaterialKgCO2et
                                                                        from T_GHG_DefaultValueFertiliserForUser b where b.MaterialKgCO2et is not null";

        /// <summary>
        /// Largest ID in the base previous land-use table, or NULL when the table is empty.
        /// </summary>
        public static readonly string sqlGetDefaultValuePreviousLUCMaxIDForDeveloper = "select max(ID) from T_GHG_DefaultValuePreviousLandUseCategory";

        /// <summary>
        /// Largest ID in the ForAdmin previous land-use table.
        /// </summary>
        public static readonly string sqlGetDefaultValuePreviousLUCMaxIDForAdmin = "select max(ID) from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin";

        /// <summary>
        /// Largest ID across all ForUser previous land-use rows.
        /// </summary>
        public static readonly string sqlGetDefaultValuePreviousLUCMaxIDForUser = "select max(ID) from T_GHG_DefaultValuePreviousLandUseCategoryForUser";

        /// <summary>
        /// Largest value in the ID column of the custom previous land-use table. It reads ID, not
        /// CustomID, even though rows there are deleted and updated by CustomID.
        /// </summary>
        public static readonly string sqlGetCustomValuePreviousLUCMaxIDForUser = "select max(ID) from T_GHG_CustomValuePreviousLandUseCategory";

        public static readonly string sqlGetDefaultValuePreviousLUCForDeveloper = @"Select a.*, IIF(c.Reference <> '', c.Reference, a.Reference) as ReferenceTranslation
                                                                                    from T_GHG_DefaultValuePreviousLandUseCategory a
                                                                                    left join
                                                                                    (
                                                                                    select x.ID, x.Reference
                                                                                    from T_GHG_DefaultValuePreviousLandUseCategoryReference x
                                                                                    where x.LanguageCode = @LanguageCode
                                                                                    ) as c
                                                                                    on c.ID = a.ID
                                                                                    order by a.ID asc";

        /// <summary>
        /// Admin view with an explicit column list. tCO2Ha is rounded to two decimals, so a stored
        /// 36.667 is shown as 36.67 while the table keeps the unrounded value. The translation
        /// fallback is the same as in the developer query.
        /// </summary>
        public static readonly string sqlGetDefaultValuePreviousLUCForAdmin = @"Select a.ID, a.Type, a.Reference, a.tCHa, Round(a.tCO2Ha, 2) as tCO2Ha, a.AllowCustom, IIF(c.Reference <> '', c.Reference, a.Reference) as ReferenceTranslation
                                                                                    from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin a
                                                                                    left join
                                                                                    (
                                                                                    select x.ID, x.Reference
                                                                                    from T_GHG_DefaultValuePreviousLandUseCategoryReferenceForAdmin x
                                                                                    where x.LanguageCode = @LanguageCode
                                                                                    ) as c
                                                                                    on c.ID = a.ID
                                                                                    order by a.ID asc";

        /// <summary>
        /// Returns all ForAdmin previous land-use rows and columns, unrounded and with no ordering
        /// or translation.
        /// </summary>
        public static readonly string sqlGetDefaultValuePreviousLUCForAdminNew = "select * from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin";
        
        /// <summary>
        /// Returns all ForUser previous land-use rows in ID order, from every assessment.
        /// </summary>
        public static readonly string sqlGetDefaultValuePreviousLUCForUser = "Select * from T_GHG_DefaultValuePreviousLandUseCategoryForUser order by ID asc";

        /// <summary>
        /// Unions two shapes of row. The first part returns admin rows with the mill's custom
        /// overrides (b) and the translation (c) attached. The second part returns the assessment's
        /// own ForUser rows. That second select lists 14 columns to match the first part by
        /// position: 6 admin-shaped values, 6 placeholders for the custom row, and 2 for the
        /// translation join. Column names come from the first part, so the aliases bref, IDx and
        /// IDy are not visible in the result. Order by 1 sorts both parts together by their first
        /// column, the ID.
        /// </summary>
        public static readonly string sqlGetDefaultAndCustomValuePreviousLUCForUser = @" select *  from (T_GHG_DefaultValuePreviousLandUseCategoryForAdmin a
                                                                                        left join 
                                                                                        (
                                                                                        select * from 
                                                                                        T_GHG_CustomValuePreviousLandUseCategory b
                                                                                        where b.MillID=@MillID  
                                                                                        )b
                                                                                        on b.ID = a.ID)
                                                                                        left join
                                                                                        (
                                                                                        select x.ID, x.Reference as xref
                                                                                        from T_GHG_DefaultValuePreviousLandUseCategoryReferenceForAdmin x
                                                                                        where x.LanguageCode = @LanguageCode
                                                                                        ) as c
                                                                                        on c.ID = a.ID
                                                                                        union all
                                                                                        select b.ID, b.Type, b.Reference as bref,b.tcha,b.tco2ha, 1 as AllowCustom, Null as CustomID, Null as MillID, 0 as IDx, Null as CustomReference, Null as CustomtCHa, Null as CustomtCO2Ha, 0 as IDy, Null as ReferenceTranslation
                                                                                        from T_GHG_DefaultValuePreviousLandUseCategoryForUser b where b.MillAssessmentId=@MillAssessmentId
                                                                                        order by 1 asc";

        /// <summary>
        /// Combines ID and Type from the ForUser and ForAdmin previous land-use tables into one
        /// list sorted by ID. User rows from every assessment are included, and duplicates are
        /// kept.
        /// </summary>
        public static readonly string sqlGetPreviousLUCListForComboBox = @"select *
                                                                        from
                                                                        (
                                                                        select a.ID, a.Type
                                                                        from T_GHG_DefaultValuePreviousLandUseCategoryForUser a
                                                                        union all
                                                                        select b.ID, b.Type
                                                                        from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin b
                                                                        ) a
                                                                        order by a.ID asc";


        public static readonly string sqlGetPreviousLUCListForComboBoxByType = @"select top 1 *
                                                                        from
                                                                        (
                                                                        select a.ID, a.Type
                                                                        from T_GHG_DefaultValuePreviousLandUseCategoryForUser a
                                                                        union all
                                                                        select b.ID, b.Type
                                                                        from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin b
                                                                        ) a
                                                                        where [Type]=@Type
                                                                        order by a.ID asc";


        /// <summary>
        /// Finds the first entry with the given ID across both tables. If the same ID exists in
        /// both, the tie between equal IDs is not broken by the ordering, so which table's Type
        /// comes back is not fixed.
        /// </summary>
        public static readonly string sqlGetPreviousLUCListForComboBoxByID = @"select top 1 *
                                                                        from
                                                                        (
                                                                        select a.ID, a.Type
                                                                        from T_GHG_DefaultValuePreviousLandUseCategoryForUser a
                                                                        union all
                                                                        select b.ID, b.Type
                                                                        from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin b
                                                                        ) a
                                                                        where [ID]=@ID
                                                                        order by a.ID asc";

        /// <summary>
        /// Translation row for one base previous land-use ID and language.
        /// </summary>
        public static readonly string sqlGetDefaultValuePreviousLUCReferenceForDeveloper = "select * from T_GHG_DefaultValuePreviousLandUseCategoryReference where ID=@ID and LanguageCode=@LanguageCode";

        /// <summary>
        /// Same lookup, against the ForAdmin translation table.
        /// </summary>
        public static readonly string sqlGetDefaultValuePreviousLUCReferenceForAdmin = "select * from T_GHG_DefaultValuePreviousLandUseCategoryReferenceForAdmin where ID=@ID and LanguageCode=@LanguageCode";

        /// <summary>
        /// Returns all base crop profiles in ProfileID order.
        /// </summary>
        public static readonly string sqlGetDefaultValueProfileForDeveloper = "Select * from T_GHG_DefaultValueProfile order by ProfileID asc";

        /// <summary>
        /// Returns all ForAdmin crop profiles in ProfileID order.
        /// </summary>
        public static readonly string sqlGetDefaultValueProfileForAdmin = "Select * from T_GHG_DefaultValueProfileForAdmin order by ProfileID asc";

        /// <summary>
        /// The user-level profile list reads the ForAdmin table, not a per-mill table. Its text is
        /// identical to the admin query.
        /// </summary>
        public static readonly string sqlGetDefaultValueProfileForUser = "Select * from T_GHG_DefaultValueProfileForAdmin order by ProfileID asc";

        /// <summary>
        /// Looks up a profile name by ProfileID across admin profiles and custom profiles of every
        /// mill. It yields one row only while each ProfileID is used in at most one of the two
        /// tables.
        /// </summary>
        public static readonly string sqlGetProfileForCalcSheet = @"select * from 
                                                                    (Select a.ProfileID, a.ProfileName from T_GHG_DefaultValueProfileForAdmin a
                                                                     union all 
                                                                     Select b.ProfileID, b.ProfileName from T_GHG_CustomValueProfile b) 
                                                                    c where c.ProfileID = @ProfileID";

        public static readonly string sqlGetProfileSequstration = "select SequestrationProfile from T_GHG_FFBCropSequestration where SupplierListID = @SupplierList";

        /// <summary>
        /// Returns the yearly crop rows of one base profile sorted by PlantingYear, adding
        /// TotalBiomass as the sum of the four biomass parts rounded to two decimals. For example,
        /// 1.234 + 2 + 3 + 4.005 gives 10.24. If any part is NULL, the sum and therefore
        /// TotalBiomass is NULL.
        /// </summary>
        public static readonly string sqlGetCropDetailByProfileForDeveloper = @"Select a.*, Round((a.PalmRoots + a.GroundCover + a.FrontPiles + a.PalmLitter),2) as TotalBiomass 
                                                                                from T_GHG_DefaultValueCropProfile a
                                                                                where a.ProfileID=@ProfileID order by a.PlantingYear asc";

        /// <summary>
        /// Same as the developer query, but over the ForAdmin crop profile table.
        /// </summary>
        public static readonly string sqlGetCropDetailByProfileForAdmin = @"Select a.*, Round((a.PalmRoots + a.GroundCover + a.FrontPiles + a.PalmLitter),2) as TotalBiomass 
                                                                                from T_GHG_DefaultValueCropProfileForAdmin a
                                                                                where a.ProfileID=@ProfileID order by a.PlantingYear asc";

        public static readonly string sqlGetCropDetailByProfileForUser = @"Select *
                                                                        from
                                                                        (
                                                                        Select a.*, NULL as MillAssessmentId, Round((a.PalmRoots + a.GroundCover + a.FrontPiles + a.PalmLitter),2) as TotalBiomass
                                                                        from T_GHG_DefaultValueCropProfileForAdmin a
                                                                        union all
                                                                        Select a.*, Round((a.PalmRoots + a.GroundCover + a.FrontPiles + a.PalmLitter),2) as TotalBiomass
                                                                        from T_GHG_CustomValueCropProfile a
                                                                        ) a
                                                                        where a.ProfileID=@ProfileID order by a.PlantingYear asc";

        public static readonly string sqlGetProfileListForComboBox = @"Select a.ProfileID, a.ProfileName
                                                                        from T_GHG_DefaultValueProfileForAdmin a
                                                                        union all 
                                                                        select b.ProfileID, b.ProfileName
                                                                        from T_GHG_CustomValueProfile b
                                                                        where b.MillID=@MillID";

        /// <summary>
        /// Returns all columns of the custom profiles that belong to one mill.
        /// </summary>
        public static readonly string sqlGetCustomValueProfileByMill = @"select *
                                                                        from T_GHG_CustomValueProfile b
                                                                        where b.MillID=@MillID";

        /// <summary>
        /// Returns the custom profile header with the given ProfileID.
        /// </summary>
        public static readonly string sqlGetCustomValueProfileDetail = "Select * from T_GHG_CustomValueProfile where ProfileID=@ProfileID";

        public static readonly string sqlGetMaxCustomValueProfileID = "Select max(ProfileID) from T_GHG_CustomValueCropProfile";

        /// <summary>
        /// Highest ID among custom crop profile rows, or NULL when there are none.
        /// </summary>
        public static readonly string sqlGetMaxCustomValueCropProfileID = "Select max([ID]) from T_GHG_CustomValueCropProfile";
        
        /// <summary>
        /// Base peat rows in ID order, leaving out the row with ID 4.
        /// </summary>
        public static readonly string sqlGetDefaultValuePeatForDeveloper = "Select * from T_GHG_DefaultValuePeat where [ID] <> 4 order by ID asc";

        /// <summary>
        /// ForAdmin peat rows in ID order, with the same ID 4 exclusion.
        /// </summary>
        public static readonly string sqlGetDefaultValuePeatForAdmin = "Select * from T_GHG_DefaultValuePeatForAdmin where [ID] <> 4 order by ID asc";

        /// <summary>
        /// The user-level peat list uses the same text as the admin list, reading the ForAdmin
        /// table.
        /// </summary>
        public static readonly string sqlGetDefaultValuePeatForUser = "Select * from T_GHG_DefaultValuePeatForAdmin where [ID] <> 4 order by ID asc";

        /// <summary>
        /// Peat rows of one assessment in ID order. Unlike the three list queries above, this one
        /// does not exclude ID 4.
        /// </summary>
        public static readonly string sqlGetDefaultValuePeatForComboBox = "Select * from T_GHG_DefaultValuePeatForAdmin where MillAssessmentId=@MillAssessmentId order by ID asc";

        /// <summary>
        /// Peat rows whose ParameterName matches exactly, across every assessment, in ID order.
        /// </summary>
        public static readonly string sqlGetDefaultValuePeatForComboBoxByParameterName = "Select * from T_GHG_DefaultValuePeatForAdmin where ParameterName=@ParameterName order by ID asc";

        
        /// <summary>
        /// Inserts a full base plantation row. The caller supplies the ID, because no key is
        /// generated here.
        /// </summary>
        public static readonly string sqlInsertDefaultValuePlantationForDeveloper = "Insert into T_GHG_DefaultValuePlantation ([ID], [EmissionSource], [Reference], [UOM], [DefaultValue], [MinDefaultValue], [MaxDefaultValue], [AllowCustomValue]) values (@ID, @EmissionSource, @Reference, @UOM, @DefaultValue, @MinDefaultValue, @MaxDefaultValue, @AllowCustomValue)";

        /// <summary>
        /// Inserts the same columns into the ForAdmin plantation table.
        /// </summary>
        public static readonly string sqlInsertDefaultValuePlantationForAdmin = "Insert into T_GHG_DefaultValuePlantationForAdmin ([ID], [EmissionSource], [Reference], [UOM], [DefaultValue], [MinDefaultValue], [MaxDefaultValue], [AllowCustomValue]) values (@ID, @EmissionSource, @Reference, @UOM, @DefaultValue, @MinDefaultValue, @MaxDefaultValue, @AllowCustomValue)";

        /// <summary>
        /// Inserts a custom override for one mill and assessment. CustomID is supplied by the
        /// caller, for example from sqlGetPlantationMaxCustomID, and ID links the override to the
        /// default row that the user queries join on.
        /// </summary>
        public static readonly string sqlInsertCustomValuePlantationForUser = "Insert into T_GHG_CustomValuePlantation ([CustomID], [MillID], [ID], [CustomValue], [CustomReference], [MillAssessmentId]) values (@CustomID, @MillID, @ID, @CustomValue, @CustomReference, @MillAssessmentId)";
        
        /// <summary>
        /// Adds one language's translation for a base plantation row. The pair of ID and
        /// LanguageCode is what the lookup and delete statements key on.
        /// </summary>
        public static readonly string sqlInsertDefaultValuePlantationReferenceTranslationForDeveloper = "Insert into T_GHG_DefaultValuePlantationReference ([ID], [LanguageCode], [Reference]) values (@ID, @LanguageCode, @Reference)";

        /// <summary>
        /// Adds a translation to the ForAdmin plantation translation table.
        /// </summary>
        public static readonly string sqlInsertDefaultValuePlantationReferenceTranslationForAdmin = "Insert into T_GHG_DefaultValuePlantationReferenceForAdmin ([ID], [LanguageCode], [Reference]) values (@ID, @LanguageCode, @Reference)";

        /// <summary>
        /// Removes one base plantation row by ID. Its translation rows are not touched by this
        /// statement.
        /// </summary>
        public static readonly string sqlDeleteDefaultValuePlantationForDeveloper = "Delete from T_GHG_DefaultValuePlantation where [ID]=@ID";

        /// <summary>
        /// Removes one ForAdmin plantation row by ID.
        /// </summary>
        public static readonly string sqlDeleteDefaultValuePlantationForAdmin = "Delete from T_GHG_DefaultValuePlantationForAdmin where [ID]=@ID";

        /// <summary>
        /// Removes a single custom override by CustomID, leaving the other overrides for that ID
        /// intact.
        /// </summary>
        public static readonly string sqlDeleteCustomValuePlantationForUser = "Delete from T_GHG_CustomValuePlantation where [CustomID]=@CustomID";
        
        /// <summary>
        /// Removes the translation for exactly one ID and language pair.
        /// </summary>
        public static readonly string sqlDeleteDefaultValuePlantationReferenceTranslationForDeveloper = "Delete from T_GHG_DefaultValuePlantationReference where [ID]=@ID and [LanguageCode]=@LanguageCode";

        /// <summary>
        /// ForAdmin counterpart of the translation delete.
        /// </summary>
        public static readonly string sqlDeleteDefaultValuePlantationReferenceTranslationForAdmin = "Delete from T_GHG_DefaultValuePlantationReferenceForAdmin where [ID]=@ID and [LanguageCode]=@LanguageCode";

        /// <summary>
        /// Updates every editable base column, including EmissionSource and UOM.
        /// </summary>
        public static readonly string sqlUpdateDefaultValuePlantationForDeveloper = "Update T_GHG_DefaultValuePlantation set [EmissionSource]=@EmissionSource, [UOM]=@UOM, [Reference]=@Reference, [DefaultValue]=@DefaultValue, [MinDefaultValue]=@MinDefaultValue, [MaxDefaultValue]=@MaxDefaultValue, [AllowCustomValue]=@AllowCustomValue where [ID]=@ID";

        /// <summary>
        /// Admin update leaves EmissionSource and UOM unchanged and sets only Reference, the value
        /// limits and AllowCustomValue.
        /// </summary>
        public static readonly string sqlUpdateDefaultValuePlantationForAdmin = "Update T_GHG_DefaultValuePlantationForAdmin set [Reference]=@Reference, [DefaultValue]=@DefaultValue, [MinDefaultValue]=@MinDefaultValue, [MaxDefaultValue]=@MaxDefaultValue, [AllowCustomValue]=@AllowCustomValue where [ID]=@ID";

        /// <summary>
        /// Writes the admin-level column set into the base plantation table, leaving EmissionSource
        /// and UOM as they were.
        /// </summary>
        public static readonly string sqlUpdateDefaultValuePlantation = "Update T_GHG_DefaultValuePlantation set [Reference]=@Reference, [DefaultValue]=@DefaultValue, [MinDefaultValue]=@MinDefaultValue, [MaxDefaultValue]=@MaxDefaultValue, [AllowCustomValue]=@AllowCustomValue where [ID]=@ID";

        /// <summary>
        /// Changes only the value and reference of an existing override. The mill, assessment and
        /// parameter links stay fixed.
        /// </summary>
        public static readonly string sqlUpdateCustomValuePlantationForUser = "Update T_GHG_CustomValuePlantation set [CustomValue]=@CustomValue, [CustomReference]=@CustomReference where [CustomID]=@CustomID";

        /// <summary>
        /// Inserts a base mill parameter. Its column list and order differ from the plantation
        /// insert, because ParameterName replaces EmissionSource and Reference comes last.
        /// </summary>
        public static readonly string sqlInsertDefaultValueMillForDeveloper = "Insert into T_GHG_DefaultValueMill ([ID], [ParameterName], [UOM], [DefaultValue], [MinDefaultValue], [MaxDefaultValue], [AllowCustomValue], [Reference]) values (@ID, @ParameterName, @UOM, @DefaultValue, @MinDefaultValue, @MaxDefaultValue, @AllowCustomValue, @Reference)";

        /// <summary>
        /// Same insert for the ForAdmin mill table.
        /// </summary>
        public static readonly string sqlInsertDefaultValueMillForAdmin = "Insert into T_GHG_DefaultValueMillForAdmin ([ID], [ParameterName], [UOM], [DefaultValue], [MinDefaultValue], [MaxDefaultValue], [AllowCustomValue], [Reference]) values (@ID, @ParameterName, @UOM, @DefaultValue, @MinDefaultValue, @MaxDefaultValue, @AllowCustomValue, @Reference)";

        /// <summary>
        /// Inserts a per-mill, per-assessment mill override. CustomID can be taken from
        /// sqlGetMillMaxCustomID.
        /// </summary>
        public static readonly string sqlInsertCustomValueMillForUser = "Insert into T_GHG_CustomValueMill ([CustomID], [MillID], [ID], [CustomValue], [CustomReference], [MillAssessmentId]) values (@CustomID, @MillID, @ID, @CustomValue, @CustomReference, @MillAssessmentId)";

        /// <summary>
        /// Adds a base mill translation keyed by ID and LanguageCode.
        /// </summary>
        public static readonly string sqlInsertDefaultValueMillReferenceTranslationForDeveloper = "Insert into T_GHG_DefaultValueMillReference ([ID], [LanguageCode], [Reference]) values (@ID, @LanguageCode, @Reference)";

        /// <summary>
        /// Adds a ForAdmin mill translation.
        /// </summary>
        public static readonly string sqlInsertDefaultValueMillReferenceTranslationForAdmin = "Insert into T_GHG_DefaultValueMillReferenceForAdmin ([ID], [LanguageCode], [Reference]) values (@ID, @LanguageCode, @Reference)";

        /// <summary>
        /// Deletes one base mill parameter by ID.
        /// </summary>
        public static readonly string sqlDeleteDefaultValueMillForDeveloper = "Delete from T_GHG_DefaultValueMill where [ID]=@ID";

        /// <summary>
        /// Deletes one ForAdmin mill parameter by ID.
        /// </summary>
        public static readonly string sqlDeleteDefaultValueMillForAdmin = "Delete from T_GHG_DefaultValueMillForAdmin where [ID]=@ID";

        /// <summary>
        /// Deletes one mill override by CustomID.
        /// </summary>
        public static readonly string sqlDeleteCustomValueMillForUser = "Delete from T_GHG_CustomValueMill where [CustomID]=@CustomID";

        /// <summary>
        /// Deletes one base mill translation for an ID and language pair.
        /// </summary>
        public static readonly string sqlDeleteDefaultValueMillReferenceTranslationForDeveloper = "Delete from T_GHG_DefaultValueMillReference where [ID]=@ID and [LanguageCode]=@LanguageCode";

        /// <summary>
        /// Deletes one ForAdmin mill translation.
        /// </summary>
        public static readonly string sqlDeleteDefaultValueMillReferenceTranslationForAdmin = "Delete from T_GHG_DefaultValueMillReferenceForAdmin where [ID]=@ID and [LanguageCode]=@LanguageCode";

        /// <summary>
        /// Developer update can rename the parameter and change its UOM as well as its values.
        /// </summary>
        public static readonly string sqlUpdateDefaultValueMillForDeveloper = "Update T_GHG_DefaultValueMill set [ParameterName]=@ParameterName, [UOM]=@UOM, [Reference]=@Reference, [DefaultValue]=@DefaultValue, [MinDefaultValue]=@MinDefaultValue, [MaxDefaultValue]=@MaxDefaultValue, [AllowCustomValue]=@AllowCustomValue where [ID]=@ID";

        /// <summary>
        /// Admin update changes only Reference, the value limits and AllowCustomValue.
        /// </summary>
        public static readonly string sqlUpdateDefaultValueMillForAdmin = "Update T_GHG_DefaultValueMillForAdmin set [Reference]=@Reference, [DefaultValue]=@DefaultValue, [MinDefaultValue]=@MinDefaultValue, [MaxDefaultValue]=@MaxDefaultValue, [AllowCustomValue]=@AllowCustomValue where [ID]=@ID";

        /// <summary>
        /// Updates an override's value and reference by CustomID.
        /// </summary>
        public static readonly string sqlUpdateCustomValueMillForUser = "Update T_GHG_CustomValueMill set [CustomValue]=@CustomValue, [CustomReference]=@CustomReference where [CustomID]=@CustomID";



        public static readonly string sqlInsertDefaultValueFertiliserForDeveloper = "Insert into T_GHG_DefaultValueFertiliser ([ID], [ShortName], [CommonName], [ScientificName], [ChemicalFormula], [%N], [%MgO], [%K2O], [%P2O5], [MaterialKgCO2et], [NLostThroughRunOff], [NLostThroughVolatilisation], [Reference]) values (@ID, @ShortName, @CommonName, @ScientificName, @ChemicalFormula, @N, @MgO, @K2O, @P2O5, @MaterialKgCO2et, 30, 10, @Reference)";

        /// <summary>
        /// Inserts an admin fertiliser with the full nutrient breakdown. As in the developer
        /// insert, the two N-loss columns are fixed at 30 and 10 whatever the caller passes.
        /// </summary>
        public static readonly string sqlInsertDefaultValueFertiliserForAdmin = "Insert into T_GHG_DefaultValueFertiliserForAdmin ([ID], [CommonName], [Shortname], [%N], [%MgO], [%K2O], [%P2O5], [%Ca], [%S], [%CuO], [%FeSO4], [%B2O3], [%ZnO], [MaterialKgCO2et], [NLostThroughRunOff], [NLostThroughVolatilisation], [Reference], [NFromUrea], [NFromAmmoniumNitrate], [NFromAmmoniumSulphate], [NFromAmmoniumChloride], [NFromDiammoniumPhosphate], [P2O5FromDiammoniumPhosphate], [P2O5FromTripleSuperPhosphate], [P2O5FromRockPhosphate], [K2OFromPotassiumChloride], [K2OFromPotassiumSulphate]) values (@ID, @CommonName, @ShortName, @N, @MgO, @K2O, @P2O5, @Ca, @S, @CuO, @FeSO4, @B2O3, @ZnO, @MaterialKgCO2et, 30, 10, @Reference, @NFromUrea, @NFromAmmoniumNitrate, @NFromAmmoniumSulphate, @NFromAmmoniumChloride, @NFromDiammoniumPhosphate, @P2O5FromDiammoniumPhosphate, @P2O5FromTripleSuperPhosphate, @P2O5FromRockPhosphate, @K2OFromPotassiumChloride, @K2OFromPotassiumSulphate)";

        /// <summary>
        /// Same shape as the admin insert, plus MillAssessmentId, which ties the row to one
        /// assessment. The user fertiliser query filters on that column.
        /// </summary>
        public static readonly string sqlInsertDefaultValueFertiliserForUser = "Insert into T_GHG_DefaultValueFertiliserForUser ([ID], [CommonName], [Shortname], [%N], [%MgO], [%K2O], [%P2O5], [%Ca], [%S], [%CuO], [%FeSO4], [%B2O3], [%ZnO], [MaterialKgCO2et], [NLostThroughRunOff], [NLostThroughVolatilisation], [Reference], [NFromUrea], [NFromAmmoniumNitrate], [NFromAmmoniumSulphate], [NFromAmmoniumChloride], [NFromDiammoniumPhosphate], [P2O5FromDiammoniumPhosphate], [P2O5FromTripleSuperPhosphate], [P2O5FromRockPhosphate], [K2OFromPotassiumChloride], [K2OFromPotassiumSulphate], [MillAssessmentId]) values (@ID, @CommonName, @ShortName, @N, @MgO, @K2O, @P2O5, @Ca, @S, @CuO, @FeSO4, @B2O3, @ZnO, @MaterialKgCO2et, 30, 10, @Reference, @NFromUrea, @NFromAmmoniumNitrate, @NFromAmmoniumSulphate, @NFromAmmoniumChloride, @NFromDiammoniumPhosphate, @P2O5FromDiammoniumPhosphate, @P2O5FromTripleSuperPhosphate, @P2O5FromRockPhosphate, @K2OFromPotassiumChloride, @K2OFromPotassiumSulphate, @MillAssessmentId)";

        public static readonly string sqlRollbackDefaultValueFertiliserForAdmin = "Insert into T_GHG_DefaultValueFertiliserForAdmin ([ID], [CommonName], [Shortname], [%N], [%MgO], [%K2O], [%P2O5], [%Ca], [%S], [%CuO], [%FeSO4], [%B2O3], [%ZnO], [MaterialKgCO2et], [NLostThroughRunOff], [NLostThroughVolatilisation], [Reference], [NFromUrea], [NFromAmmoniumNitrate], [NFromAmmoniumSulphate], [NFromAmmoniumChloride], [NFromDiammoniumPhosphate], [P2O5FromDiammoniumPhosphate], [P2O5FromTripleSuperPhosphate], [P2O5FromRockPhosphate], [K2OFromPotassiumChloride], [K2OFromPotassiumSulphate]) values (@ID, @CommonName, @ShortName, @N, @MgO, @K2O, @P2O5, @Ca, @S, @CuO, @FeSO4, @B2O3, @ZnO, @MaterialKgCO2et, @NLostThroughRunOff, @NLostThroughVolatilisation, @Reference, @NFromUrea, @NFromAmmoniumNitrate, @NFromAmmoniumSulphate, @NFromAmmoniumChloride, @NFromDiammoniumPhosphate, @P2O5FromDiammoniumPhosphate, @P2O5FromTripleSuperPhosphate, @P2O5FromRockPhosphate, @K2OFromPotassiumChloride, @K2OFromPotassiumSulphate)";

        /// <summary>
        /// Deletes one base fertiliser by ID.
        /// </summary>
        public static readonly string sqlDeleteDefaultValueFertiliserForDeveloper = "Delete from T_GHG_DefaultValueFertiliser where ID=@ID";

        /// <summary>
        /// Deletes one ForAdmin fertiliser by ID.
        /// </summary>
        public static readonly string sqlDeleteDefaultValueFertiliserForAdmin = "Delete from T_GHG_DefaultValueFertiliserForAdmin where ID=@ID";

        /// <summary>
        /// Deletes one ForUser fertiliser by ID, whatever its assessment.
        /// </summary>
        public static readonly string sqlDeleteDefaultValueFertiliserForUser = "Delete from T_GHG_DefaultValueFertiliserForUser where ID=@ID";

        /// <summary>
        /// Empties the base fertiliser table, with no filter.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValueFertiliserForDeveloper = "Delete from T_GHG_DefaultValueFertiliser";

        /// <summary>
        /// Empties the ForAdmin fertiliser table.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValueFertiliserForAdmin = "Delete from T_GHG_DefaultValueFertiliserForAdmin";

        /// <summary>
        /// Empties the ForUser fertiliser table for every assessment at once, not just one.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValueFertiliserForUser = "Delete from T_GHG_DefaultValueFertiliserForUser";

        /// <summary>
        /// Developer update covers names, formula, the four main nutrients, material emissions,
        /// both N-loss values and Reference.
        /// </summary>
        public static readonly string sqlUpdateDefaultValueFertiliserForDeveloper = "Update T_GHG_DefaultValueFertiliser set [ShortName]=@ShortName, [CommonName]=@CommonName, [ScientificName]=@ScientificName, [ChemicalFormula]=@ChemicalFormula, [%N]=@N, [%MgO]=@MgO, [%K2O]=@K2O, [%P2O5]=@P2O5, [MaterialKgCO2et]=@MaterialKgCO2et, [NLostThroughRunOff]=@NLostThroughRunOff, [NLostThroughVolatilisation]=@NLostThroughVolatilisation, [Reference]=@Reference where ID=@ID";

        /// <summary>
        /// Admin update covers the extended nutrient columns and the N-source splits. It does not
        /// include Reference.
        /// </summary>
        public static readonly string sqlUpdateDefaultValueFertiliserForAdmin = "Update T_GHG_DefaultValueFertiliserForAdmin set [ShortName]=@ShortName, [CommonName]=@CommonName, [%N]=@N, [%MgO]=@MgO, [%K2O]=@K2O, [%P2O5]=@P2O5, [%Ca] = @Ca, [%S] = @S, [%CuO] = @CuO, [%FeSO4] = @FeSO4, [%B2O3] = @B2O3, [%ZnO] = @ZnO, [MaterialKgCO2et]=@MaterialKgCO2et, [NLostThroughRunOff]=@NLostThroughRunOff, [NLostThroughVolatilisation]=@NLostThroughVolatilisation, [NFromUrea]=@NFromUrea, [NFromAmmoniumNitrate]=@NFromAmmoniumNitrate, [NFromAmmoniumSulphate]=@NFromAmmoniumSulphate, [NFromAmmoniumChloride]=@NFromAmmoniumChloride, [NFromDiammoniumPhosphate]=@NFromDiammoniumPhosphate, [P2O5FromDiammoniumPhosphate]=@P2O5FromDiammoniumPhosphate, [P2O5FromTripleSuperPhosphate]=@P2O5FromTripleSuperPhosphate, [P2O5FromRockPhosphate]=@P2O5FromRockPhosphate, [K2OFromPotassiumChloride]=@K2OFromPotassiumChloride, [K2OFromPotassiumSulphate]=@K2OFromPotassiumSulphate where ID=@ID";

        /// <summary>
        /// Same column set as the admin update, applied to a ForUser row by ID. MillAssessmentId is
        /// not changed.
        /// </summary>
        public static readonly string sqlUpdateDefaultValueFertiliserForUser = "Update T_GHG_DefaultValueFertiliserForUser set [ShortName]=@ShortName, [CommonName]=@CommonName, [%N]=@N, [%MgO]=@MgO, [%K2O]=@K2O, [%P2O5]=@P2O5, [%Ca] = @Ca, [%S] = @S, [%CuO] = @CuO, [%FeSO4] = @FeSO4, [%B2O3] = @B2O3, [%ZnO] = @ZnO, [MaterialKgCO2et]=@MaterialKgCO2et, [NLostThroughRunOff]=@NLostThroughRunOff, [NLostThroughVolatilisation]=@NLostThroughVolatilisation, [NFromUrea]=@NFromUrea, [NFromAmmoniumNitrate]=@NFromAmmoniumNitrate, [NFromAmmoniumSulphate]=@NFromAmmoniumSulphate, [NFromAmmoniumChloride]=@NFromAmmoniumChloride, [NFromDiammoniumPhosphate]=@NFromDiammoniumPhosphate, [P2O5FromDiammoniumPhosphate]=@P2O5FromDiammoniumPhosphate, [P2O5FromTripleSuperPhosphate]=@P2O5FromTripleSuperPhosphate, [P2O5FromRockPhosphate]=@P2O5FromRockPhosphate, [K2OFromPotassiumChloride]=@K2OFromPotassiumChloride, [K2OFromPotassiumSulphate]=@K2OFromPotassiumSulphate where ID=@ID";

        /// <summary>
        /// Inserts a base previous land-use row. AllowCustom is not in the column list, so it takes
        /// whatever the table gives unspecified columns.
        /// </summary>
        public static readonly string sqlInsertDefaultValuePreviousLUCForDeveloper = "Insert into T_GHG_DefaultValuePreviousLandUseCategory ([ID], [Type], [Reference], [tCHa], [tCO2Ha]) values (@ID, @Type, @Reference, @tCHa, @tCO2Ha)";

        /// <summary>
        /// Inserts a ForAdmin previous land-use row with the same five columns.
        /// </summary>
        public static readonly string sqlInsertDefaultValuePreviousLUCForAdmin = "Insert into T_GHG_DefaultValuePreviousLandUseCategoryForAdmin ([ID], [Type], [Reference], [tCHa], [tCO2Ha]) values (@ID, @Type, @Reference, @tCHa, @tCO2Ha)";

        /// <summary>
        /// Inserts a ForUser previous land-use row tied to one assessment.
        /// </summary>
        public static readonly string sqlInsertDefaultValuePreviousLUCForUser = "Insert into T_GHG_DefaultValuePreviousLandUseCategoryForUser ([ID], [Type], [Reference], [tCHa], [tCO2Ha], [MillAssessmentId]) values (@ID, @Type, @Reference, @tCHa, @tCO2Ha, @MillAssessmentId)";

        /// <summary>
        /// Inserts a mill's override of a default previous land-use row, linked by ID and
        /// identified by CustomID.
        /// </summary>
        public static readonly string sqlInsertCustomValuePreviousLUCForUser = "Insert into T_GHG_CustomValuePreviousLandUseCategory ([CustomID], [MillID], [ID], [Reference], [tCHa], [tCO2Ha]) values (@CustomID, @MillID, @ID, @Reference, @tCHa, @tCO2Ha)";

        /// <summary>
        /// Copies every base previous land-use row into the ForAdmin table by column position. This
        /// only inserts, so rows already in the ForAdmin table stay. Running
        /// sqlDeleteAllDefaultValuePreviousLUCForAdmin first leaves the ForAdmin table an exact
        /// copy of the base table.
        /// </summary>
        public static readonly string sqlRollbackDefaultValuePreviousLUCForAdmin = "insert into T_GHG_DefaultValuePreviousLandUseCategoryForAdmin select * from T_GHG_DefaultValuePreviousLandUseCategory";

        /// <summary>
        /// Adds a base previous land-use translation.
        /// </summary>
        public static readonly string sqlInsertDefaultValuePreviousLUCReferenceTranslationForDeveloper = "Insert into T_GHG_DefaultValuePreviousLandUseCategoryReference ([ID], [LanguageCode], [Reference]) values (@ID, @LanguageCode, @Reference)";

        /// <summary>
        /// Adds a ForAdmin previous land-use translation.
        /// </summary>
        public static readonly string sqlInsertDefaultValuePreviousLUCReferenceTranslationForAdmin = "Insert into T_GHG_DefaultValuePreviousLandUseCategoryReferenceForAdmin ([ID], [LanguageCode], [Reference]) values (@ID, @LanguageCode, @Reference)";

        /// <summary>
        /// Deletes one base previous land-use row by ID.
        /// </summary>
        public static readonly string sqlDeleteDefaultValuePreviousLUCForDeveloper = "Delete from T_GHG_DefaultValuePreviousLandUseCategory where [ID]=@ID";

        /// <summary>
        /// Deletes one ForAdmin previous land-use row by ID.
        /// </summary>
        public static readonly string sqlDeleteDefaultValuePreviousLUCForAdmin = "Delete from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin where [ID]=@ID";

        /// <summary>
        /// Deletes one ForUser previous land-use row by ID.
        /// </summary>
        public static readonly string sqlDeleteDefaultValuePreviousLUCForUser = "Delete from T_GHG_DefaultValuePreviousLandUseCategoryForUser where [ID]=@ID";

        /// <summary>
        /// Deletes one mill override by CustomID.
        /// </summary>
        public static readonly string sqlDeleteCustomValuePreviousLUCForUser = "Delete from T_GHG_CustomValuePreviousLandUseCategory where [CustomID]=@CustomID";

        /// <summary>
        /// Empties the base previous land-use table.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValuePreviousLUCForDeveloper = "Delete from T_GHG_DefaultValuePreviousLandUseCategory";

        /// <summary>
        /// Empties the ForAdmin previous land-use table. It is the step that makes the following
        /// Rollback insert a clean copy.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValuePreviousLUCForAdmin = "Delete from T_GHG_DefaultValuePreviousLandUseCategoryForAdmin";

        /// <summary>
        /// Empties the ForUser previous land-use table across all assessments.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValuePreviousLUCForUser = "Delete from T_GHG_DefaultValuePreviousLandUseCategoryForUser";


        /// <summary>
        /// Removes one base previous land-use translation for an ID and language pair.
        /// </summary>
        public static readonly string sqlDeleteDefaultValuePreviousLUCReferenceTranslationForDeveloper = "Delete from T_GHG_DefaultValuePreviousLandUseCategoryReference where [ID]=@ID and [LanguageCode]=@LanguageCode";

        /// <summary>
        /// Removes one ForAdmin previous land-use translation.
        /// </summary>
        public static readonly string sqlDeleteDefaultValuePreviousLUCReferenceTranslationForAdmin = "Delete from T_GHG_DefaultValuePreviousLandUseCategoryReferenceForAdmin where [ID]=@ID and [LanguageCode]=@LanguageCode";

        /// <summary>
        /// Developer update, which can also change the AllowCustom flag.
        /// </summary>
        public static readonly string sqlUpdateDefaultValuePreviusLUCForDeveloper = "Update T_GHG_DefaultValuePreviousLandUseCategory set [Type]=@Type, [Reference]=@Reference, [tCHa]=@tCHa, [tCO2Ha]=@tCO2Ha, [AllowCustom]=@AllowCustom where [ID]=@ID";

        /// <summary>
        /// Admin update with the same columns as the developer one, including AllowCustom.
        /// </summary>
        public static readonly string sqlUpdateDefaultValuePreviusLUCForAdmin = "Update T_GHG_DefaultValuePreviousLandUseCategoryForAdmin set [Type]=@Type, [Reference]=@Reference, [tCHa]=@tCHa, [tCO2Ha]=@tCO2Ha, [AllowCustom]=@AllowCustom where [ID]=@ID";

        /// <summary>
        /// User update with no AllowCustom column. ForUser rows are reported with AllowCustom 1 by
        /// the combined user query anyway.
        /// </summary>
        public static readonly string sqlUpdateDefaultValuePreviusLUCForUser = "Update T_GHG_DefaultValuePreviousLandUseCategoryForUser set [Type]=@Type, [Reference]=@Reference, [tCHa]=@tCHa, [tCO2Ha]=@tCO2Ha where [ID]=@ID";

        /// <summary>
        /// Updates a mill override's reference and carbon values by CustomID.
        /// </summary>
        public static readonly string sqlUpdateCustomValuePreviousLUCForUser = "Update T_GHG_CustomValuePreviousLandUseCategory set [Reference]=@Reference, [tCHa]=@tCHa, [tCO2Ha]=@tCO2Ha where [CustomID]=@CustomID";



        /// <summary>
        /// Copies all base profiles into ForAdmin by column position. It adds rows without clearing
        /// any, so it pairs with sqlDeleteAllDefaultValueProfileForAdmin.
        /// </summary>
        public static readonly string sqlRollbackDefaultValueProfileForAdmin = "insert into T_GHG_DefaultValueProfileForAdmin select * from T_GHG_DefaultValueProfile";

        /// <summary>
        /// Copies all base crop rows into ForAdmin by position. It likewise adds to whatever rows
        /// are already present.
        /// </summary>
        public static readonly string sqlRollbackDefaultValueCropProfileForAdmin = "insert into T_GHG_DefaultValueCropProfileForAdmin select * from T_GHG_DefaultValueCropProfile";

        /// <summary>
        /// Creates a custom profile header owned by one mill. ProfileID is supplied by the caller
        /// and must not clash with an admin ProfileID, or the combined profile lookups stop
        /// returning a single row.
        /// </summary>
        public static readonly string sqlInsertCustomValueProfile = "Insert into T_GHG_CustomValueProfile (ProfileID, MillID, [ProfileName], [Criteria], [SourceReference]) values (@ProfileID, @MillID, @ProfileName, @Criteria, @SourceReference)";

        /// <summary>
        /// Inserts one planting-year row for a custom profile. The 25-year average columns are not
        /// in the list here, and only the update statement sets them.
        /// </summary>
        public static readonly string sqlInsertCustomValueCropProfile = @"Insert into T_GHG_CustomValueCropProfile ([ID], [ProfileID], [PlantingYear], [PalmRoots], [GroundCover], [FrontPiles], [PalmLitter], [BiomassPerHaYear], [CO2ePerHaYear]) 
                                                                        values (@ID, @ProfileID, @PlantingYear, @PalmRoots, @GroundCover, @FrontPiles, @PalmLitter, @BiomassPerHaYear, @CO2ePerHaYear)";

        /// <summary>
        /// Empties the base profile table.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValueProfileForDeveloper = "Delete from T_GHG_DefaultValueProfile";

        /// <summary>
        /// Empties the ForAdmin profile table.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValueProfileForAdmin = "Delete from T_GHG_DefaultValueProfileForAdmin";

        /// <summary>
        /// Empties the base crop profile table.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValueCropProfileForDeveloper = "Delete from T_GHG_DefaultValueCropProfile";

        /// <summary>
        /// Empties the ForAdmin crop profile table.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValueCropProfileForAdmin = "Delete from T_GHG_DefaultValueCropProfileForAdmin";

        /// <summary>
        /// Updates a base profile's name, criteria and source by ProfileID.
        /// </summary>
        public static readonly string sqlUpdateDefaultValueProfileForDeveloper = "Update T_GHG_DefaultValueProfile set [ProfileName] = @ProfileName, [Criteria]=@Criteria, [SourceReference]=@SourceReference where [ProfileID]=@ProfileID";

        /// <summary>
        /// Updates a ForAdmin profile's header fields.
        /// </summary>
        public static readonly string sqlUpdateDefaultValueProfileForAdmin = "Update T_GHG_DefaultValueProfileForAdmin set [ProfileName] = @ProfileName, [Criteria]=@Criteria, [SourceReference]=@SourceReference where [ProfileID]=@ProfileID";

        /// <summary>
        /// Updates a custom profile's header fields. Ownership by MillID is not changed.
        /// </summary>
        public static readonly string sqlUpdateCustomValueProfile = "Update T_GHG_CustomValueProfile set [ProfileName] = @ProfileName, [Criteria]=@Criteria, [SourceReference]=@SourceReference where [ProfileID]=@ProfileID";

        /// <summary>
        /// Updates one base crop row by its row ID, including the two 25-year averages.
        /// TotalBiomass is not stored, because the read queries compute it.
        /// </summary>
        public static readonly string sqlUpdateDefaultValueCropProfileForDeveloper = "Update T_GHG_DefaultValueCropProfile set [PalmRoots]=@PalmRoots, [GroundCover]=@GroundCover, [FrontPiles]=@FrontPiles, [PalmLitter]=@PalmLitter, [BiomassPerHaYear]=@BiomassPerHaYear, [CO2ePerHaYear]=@CO2ePerHaYear, tBiomassHaYear25Avg = @tBiomassHaYear25Avg, tCO2eHaYear25Avg = @tCO2eHaYear25Avg where [ID]=@ID";

        /// <summary>
        /// Same crop-row update for the ForAdmin table.
        /// </summary>
        public static readonly string sqlUpdateDefaultValueCropProfileForAdmin = "Update T_GHG_DefaultValueCropProfileForAdmin set [PalmRoots]=@PalmRoots, [GroundCover]=@GroundCover, [FrontPiles]=@FrontPiles, [PalmLitter]=@PalmLitter, [BiomassPerHaYear]=@BiomassPerHaYear, [CO2ePerHaYear]=@CO2ePerHaYear, tBiomassHaYear25Avg = @tBiomassHaYear25Avg, tCO2eHaYear25Avg = @tCO2eHaYear25Avg where [ID]=@ID";

        /// <summary>
        /// Same crop-row update for a custom crop row.
        /// </summary>
        public static readonly string sqlUpdateCustomValueCropProfile = "Update T_GHG_CustomValueCropProfile set [PalmRoots]=@PalmRoots, [GroundCover]=@GroundCover, [FrontPiles]=@FrontPiles, [PalmLitter]=@PalmLitter, [BiomassPerHaYear]=@BiomassPerHaYear, [CO2ePerHaYear]=@CO2ePerHaYear, tBiomassHaYear25Avg = @tBiomassHaYear25Avg, tCO2eHaYear25Avg = @tCO2eHaYear25Avg where [ID]=@ID";

        public static readonly string sqlGetMaxCustomValueCropProfile = "select max(ID) from T_GHG_CustomValueCropProfile";


        /// <summary>
        /// Copies all base peat rows into ForAdmin by position, adding to any rows that are already
        /// there.
        /// </summary>
        public static readonly string sqlRollbackDefaultValuePeatForAdmin = "Insert into T_GHG_DefaultValuePeatForAdmin select * from T_GHG_DefaultValuePeat";

        /// <summary>
        /// Empties the base peat table.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValuePeatForDeveloper = "Delete from T_GHG_DefaultValuePeat";

        /// <summary>
        /// Empties the ForAdmin peat table, including rows that carry a MillAssessmentId.
        /// </summary>
        public static readonly string sqlDeleteAllDefaultValuePeatForAdmin = "Delete from T_GHG_DefaultValuePeatForAdmin";

        /// <summary>
        /// Updates the water depth and value of one base peat row by ID.
        /// </summary>
        public static readonly string sqlUpdateDefaultValuePeatForDeveloper = "Update T_GHG_DefaultValuePeat set DefaultDepthOfWater=@DefaultDepthOfWater, defValue=@defValue where ID=@ID";

        /// <summary>
        /// Updates the water depth and value of one ForAdmin peat row by ID.
        /// </summary>
        public static readonly string sqlUpdateDefaultValuePeatForAdmin = "Update T_GHG_DefaultValuePeatForAdmin set DefaultDepthOfWater=@DefaultDepthOfWater, defValue=@defValue where ID=@ID";

        /// <summary>
        /// Sets the same defValue and Remarks on every ForAdmin peat row of the assessment, not on
        /// one row. An assessment with three peat rows gets all three overwritten.
        /// </summary>
        public static readonly string sqlUpdateSetValuePeatUser = "Update T_GHG_DefaultValuePeatForAdmin set defValue=@defValue, Remarks = @Remarks where MillAssessmentId=@MillAssessmentId";

        /// <summary>
        /// Adds a peat row for an assessment without an explicit ID. Any ID value comes from the
        /// table's own default or identity setting, since none is bound here.
        /// </summary>
        public static readonly string sqlInsertValuePeatUser = "insert into T_GHG_DefaultValuePeatForAdmin (ParameterName, DefaultDepthOfWater, DefValue, Remarks, MillAssessmentId) values (@ParameterName, @DefaultDepthOfWater, @DefValue, @Remarks, @MillAssessmentId)";
    }
}
