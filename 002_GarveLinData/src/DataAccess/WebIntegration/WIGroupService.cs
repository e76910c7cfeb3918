/*
 * Copies web-integration model objects into OLE DB tables, mostly T_GHG_ tables for mills,
 * suppliers, assessments, users and groups, with one parameterised INSERT or UPDATE per command.
 * Each writing method builds its own command on a new connection from ConnectionString, binds
 * values from the model object with nulls swapped for fixed defaults, executes, and closes, so no
 * two calls share a connection or a transaction. A few methods chain:
 * InsertSupplierFertiliserSource hands off to InsertSupplierFertiliserConsumption, which reads
 * back IDs through SupplierService, and InsertSupplierPlantingData calls updateSupplierListValues
 * and a peat-option lookup for each row. Errors are caught inside each method and written to the
 * console, so only InsetSupplierList tells its caller whether it failed. Many methods also write
 * defaults such as created dates or empty strings back into the objects they receive, so the
 * caller sees those changes after the call.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel.WebIntegration;
using GarveLin.Data.DataService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace GarveLin.Data.DataAccess.WebIntegration
{
    /// <summary>
    /// Keeps no per-call state apart from assessmentAccess. Every database method creates a fresh
    /// OleDbCommand and OleDbConnection and closes that connection before returning, so no
    /// connection outlives a single call. ConnectionString is read throughout but not declared
    /// here, and reaches these methods through ConnectionAccess.
    /// </summary>
    public class WIGroupService : ConnectionAccess
    {
        /// <summary>
        /// Only InsetAssessmentYear assigns this field, and it replaces any earlier instance on
        /// every call. No other method reads it, so it stays null until that method has run.
        /// </summary>
        AssessmentAccess assessmentAccess;
        #region custom method
        /// <summary>
        /// Writes one peat default row for a mill assessment. The assessment ID comes from the
        /// separate millAssessment argument, not from the peat object, and CreatedUserID comes from
        /// user. A null in either argument raises an exception that the catch only logs, so no row
        /// is written. A null remark is stored as an empty string, and every other field is bound
        /// exactly as given.
        /// </summary>
        public void InserPeatCustomValues(DefaultValuePeatForAdmin defaultValuePeatForAdmin, User user, MillAssessment millAssessment)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    // The connection is opened just before execution and closed right after it, so
                    // each insert in this class stands on its own. This is why a multi-step method
                    // cannot roll back an earlier step when a later one fails.
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;

                    // OLE DB binds parameters by position, not by name. The AddWithValue calls
                    // below must therefore follow the same order as the placeholders in this
                    // VALUES list. Moving one call shifts every later value into the wrong column,
                    // while renaming a placeholder alone changes nothing.
                    cmd.CommandText = "Insert into T_GHG_DefaultValuePeatForAdmin (  ParameterName, DefaultDepthOfWater, DefValue, Remarks, CreatedUserID, MillAssessmentId )  " +
                                                    "values (@ParameterName, @DefaultDepthOfWater, @DefValue, @Remarks,  @CreatedUserID, @MillAssessmentId )";

                    cmd.Parameters.AddWithValue("@ParameterName", defaultValuePeatForAdmin.parameterName);
                    cmd.Parameters.AddWithValue("@DefaultDepthOfWater", defaultValuePeatForAdmin.defaultDepthOfWater);
                    cmd.Parameters.AddWithValue("@DefValue", defaultValuePeatForAdmin.defValue);
                    cmd.Parameters.AddWithValue("@Remarks", defaultValuePeatForAdmin.remark != null ? defaultValuePeatForAdmin.remark : "");
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);
                    cmd.Parameters.AddWithValue("@MillAssessmentId", millAssessment.id);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                // A failure is printed and swallowed, so the method returns normally whether or
                // not the row was stored. Every public insert in this class ends the same way, and
                // callers have no return value to check.
                Console.WriteLine(ex);
            }

        }
        /// <summary>
        /// Unlike the peat variant, this takes the mill assessment from the land-use object's own
        /// millAssessment, which must be loaded. The row's ID is the object's existing id, not a
        /// newly generated one. None of the bound fields gets a fallback value here.
        /// </summary>
        public void InserLUCCustomValues(DefaultValuePreviousLandUseCategoryForUser defaultValuePreviousLandUseCategoryForUser, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "Insert into T_GHG_DefaultValuePreviousLandUseCategoryForUser ( ID, Type, Reference, tCHa, tCO2Ha, MillAssessmentId  )  " +
                                                    "values (@ID, @Type, @Reference, @tCHa, @tCO2Ha, @MillAssessmentId )";

                    cmd.Parameters.AddWithValue("@ID", defaultValuePreviousLandUseCategoryForUser.id);
                    cmd.Parameters.AddWithValue("@Type", defaultValuePreviousLandUseCategoryForUser.type);
                    cmd.Parameters.AddWithValue("@Reference", defaultValuePreviousLandUseCategoryForUser.reference);
                    cmd.Parameters.AddWithValue("@tCHa", defaultValuePreviousLandUseCategoryForUser.tCHa);
                    cmd.Parameters.AddWithValue("@tCO2Ha", defaultValuePreviousLandUseCategoryForUser.tCO2Ha);
                    cmd.Parameters.AddWithValue("@MillAssessmentId", defaultValuePreviousLandUseCategoryForUser.millAssessment.id);
                    
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Copies one user-defined fertiliser into T_GHG_DefaultValueFertiliserForUser, including
        /// its nutrient percentages and its nitrogen, phosphate and potash source splits. Text
        /// fields fall back to empty strings and nullable numbers to zero, so a partly filled
        /// fertiliser still yields a full row. MillId is read through millAssessment.mill, so both
        /// the assessment and its mill must be loaded.
        /// </summary>
        public void InserFertiliserCustomValues(DefaultValueFertiliserForUser defaultValueFertiliserForUser, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;

                    // Columns whose names contain % are bracketed for the database. Their
                    // placeholders use a p prefix in place of the %, so %N pairs with @pN. Because
                    // binding is positional, the order of the AddWithValue calls is the only thing
                    // tying each @p placeholder to its column.
                    cmd.CommandText = "Insert into T_GHG_DefaultValueFertiliserForUser ( ID,ShortName,  CommonName, ScientificName, ChemicalFormula,N, [%N], MgO, [%MgO], K2O, [%K2O], P2O5, [%P2O5], [%Ca], [%S], [%CuO], [%FeSO4],[%B2O3], [%ZnO], MaterialKgCO2et,   NLostThroughRunOff, NLostThroughVolatilisation,  Reference, NFromUrea, NFromAmmoniumNitrate,  NFromAmmoniumSulphate, NFromAmmoniumChloride,   NFromDiammoniumPhosphate, P2O5FromDiammoniumPhosphate, P2O5FromTripleSuperPhosphate, P2O5FromRockPhosphate, K2OFromPotassiumChloride, K2OFromPotassiumSulphate,  createdDate, modifiedDateTime, CreatedUserID, MillId, MillAssessmentId )  " +
                                                    "values ( @ID, @ShortName,  @CommonName, @ScientificName, @ChemicalFormula,@N, @pN, @MgO, @pMgO, @K2O, @pK2O, @P2O5, @pP2O5, @pCa, @pS, @pCuO, @pFeSO4, @pB2O3, @pZnO, @MaterialKgCO2et,   @NLostThroughRunOff, @NLostThroughVolatilisation,  @Reference, @NFromUrea, @NFromAmmoniumNitrate,  @NFromAmmoniumSulphate, @NFromAmmoniumChloride,   @NFromDiammoniumPhosphate, @P2O5FromDiammoniumPhosphate, @P2O5FromTripleSuperPhosphate, @P2O5FromRockPhosphate, @K2OFromPotassiumChloride, @K2OFromPotassiumSulphate,  @createdDate, @modifiedDateTime, @CreatedUserID, @MillId, @MillAssessmentId )";

                    cmd.Parameters.AddWithValue("@ID", defaultValueFertiliserForUser.id);
                    cmd.Parameters.AddWithValue("@ShortName", defaultValueFertiliserForUser.shortName != null ? defaultValueFertiliserForUser.shortName : "");
                    cmd.Parameters.AddWithValue("@CommonName", defaultValueFertiliserForUser.commonName != null ? defaultValueFertiliserForUser.commonName : "");
                    cmd.Parameters.AddWithValue("@ScientificName", defaultValueFertiliserForUser.scientificName != null ? defaultValueFertiliserForUser.scientificName : "");
                    cmd.Parameters.AddWithValue("@ChemicalFormula", defaultValueFertiliserForUser.chemicalFormula != null ? defaultValueFertiliserForUser.chemicalFormula : "");
                    cmd.Parameters.AddWithValue("@N", defaultValueFertiliserForUser.n != null ? defaultValueFertiliserForUser.n : "");
                    // When HasValue is true the nullable itself is passed, and boxing it hands
                    // AddWithValue the underlying number. The 0.0 fallback keeps the parameter a
                    // double when no percentage was entered. The same pattern repeats for every
                    // percentage and emission field below.
                    cmd.Parameters.AddWithValue("@pN", defaultValueFertiliserForUser.percentageOfN.HasValue ? defaultValueFertiliserForUser.percentageOfN : 0.0);
                    cmd.Parameters.AddWithValue("@MgO", defaultValueFertiliserForUser.mgO != null ? defaultValueFertiliserForUser.mgO : "");
                    cmd.Parameters.AddWithValue("@pMgO", defaultValueFertiliserForUser.percentageOfMgO.HasValue ? defaultValueFertiliserForUser.percentageOfMgO : 0.0);
                    cmd.Parameters.AddWithValue("@K2O", defaultValueFertiliserForUser.k2O != null ? defaultValueFertiliserForUser.k2O : "");
                    cmd.Parameters.AddWithValue("@pK2O", defaultValueFertiliserForUser.percentageOfK2O.HasValue ? defaultValueFertiliserForUser.percentageOfK2O : 0.0);
                    cmd.Parameters.AddWithValue("@P2O5", defaultValueFertiliserForUser.p2O5 != null ? defaultValueFertiliserForUser.p2O5 : "");
                    cmd.Parameters.AddWithValue("@pP2O5", defaultValueFertiliserForUser.percentageOfP2O5.HasValue ? defaultValueFertiliserForUser.percentageOfP2O5 : 0.0);
                    cmd.Parameters.AddWithValue("@pCa", defaultValueFertiliserForUser.percentageOfCa.HasValue ? defaultValueFertiliserForUser.percentageOfCa : 0.0);
                    cmd.Parameters.AddWithValue("@pS", defaultValueFertiliserForUser.percentageOfS.HasValue ? defaultValueFertiliserForUser.percentageOfS : 0.0);
                    cmd.Parameters.AddWithValue("@pCuO", defaultValueFertiliserForUser.percentageOfCuO.HasValue ? defaultValueFertiliserForUser.percentageOfCuO : 0.0);
                    cmd.Parameters.AddWithValue("@pFeSO4", defaultValueFertiliserForUser.percentageOfFeSO4.HasValue ? defaultValueFertiliserForUser.percentageOfFeSO4 : 0.0);
                    cmd.Parameters.AddWithValue("@pB2O3", defaultValueFertiliserForUser.percentageOfB2O3.HasValue ? defaultValueFertiliserForUser.percentageOfB2O3 : 0.0);
                    cmd.Parameters.AddWithValue("@pZnO", defaultValueFertiliserForUser.percentageOfZnO.HasValue ? defaultValueFertiliserForUser.percentageOfZnO : 0.0);
                    cmd.Parameters.AddWithValue("@MaterialKgCO2et", defaultValueFertiliserForUser.materialKgCO2et.HasValue ? defaultValueFertiliserForUser.materialKgCO2et : 0.0);
                    cmd.Parameters.AddWithValue("@NLostThroughRunOff", defaultValueFertiliserForUser.nLostThroughRunOff.HasValue ? defaultValueFertiliserForUser.nLostThroughRunOff : 0.0);
                    cmd.Parameters.AddWithValue("@NLostThroughVolatilisation", defaultValueFertiliserForUser.nLostThroughVolatilisation.HasValue ? defaultValueFertiliserForUser.nLostThroughVolatilisation : 0.0);
                    cmd.Parameters.AddWithValue("@Reference", defaultValueFertiliserForUser.reference != null ? defaultValueFertiliserForUser.reference : "");
                    // The source-split fields fall back to the literal 0 rather than 0.0. The
                    // conditional still takes the nullable field's own type, so the value that
                    // gets boxed matches that field's numeric type either way.
                    cmd.Parameters.AddWithValue("@NFromUrea", defaultValueFertiliserForUser.nFromUrea.HasValue ? defaultValueFertiliserForUser.nFromUrea : 0);
                    cmd.Parameters.AddWithValue("@NFromAmmoniumNitrate", defaultValueFertiliserForUser.nFromAmmoniumNitrate.HasValue ? defaultValueFertiliserForUser.nFromAmmoniumNitrate : 0);
                    cmd.Parameters.AddWithValue("@NFromAmmoniumSulphate", defaultValueFertiliserForUser.nFromAmmoniumSulphate.HasValue ? defaultValueFertiliserForUser.nFromAmmoniumSulphate : 0);
                    cmd.Parameters.AddWithValue("@NFromAmmoniumChloride", defaultValueFertiliserForUser.nFromAmmoniumChloride.HasValue ? defaultValueFertiliserForUser.nFromAmmoniumChloride : 0);
                    cmd.Parameters.AddWithValue("@NFromDiammoniumPhosphate", defaultValueFertiliserForUser.nFromDiammoniumPhosphate.HasValue ? defaultValueFertiliserForUser.nFromDiammoniumPhosphate : 0);
                    cmd.Parameters.AddWithValue("@P2O5FromDiammoniumPhosphate", defaultValueFertiliserForUser.p2O5FromDiammoniumPhosphate.HasValue ? defaultValueFertiliserForUser.p2O5FromDiammoniumPhosphate : 0);
                    cmd.Parameters.AddWithValue("@P2O5FromTripleSuperPhosphate", defaultValueFertiliserForUser.p2O5FromTripleSuperPhosphate.HasValue ? defaultValueFertiliserForUser.p2O5FromTripleSuperPhosphate : 0);
                    cmd.Parameters.AddWithValue("@P2O5FromRockPhosphate", defaultValueFertiliserForUser.p2O5FromRockPhosphate.HasValue ? defaultValueFertiliserForUser.p2O5FromRockPhosphate : 0);
                    cmd.Parameters.AddWithValue("@K2OFromPotassiumChloride", defaultValueFertiliserForUser.k2OFromPotassiumChloride.HasValue ? defaultValueFertiliserForUser.k2OFromPotassiumChloride : 0);
                    cmd.Parameters.AddWithValue("@K2OFromPotassiumSulphate", defaultValueFertiliserForUser.k2OFromPotassiumSulphate.HasValue ? defaultValueFertiliserForUser.k2OFromPotassiumSulphate : 0);
                    // Both dates are bound as yyyy-MM-dd strings and carry no time of day. A call
                    // at 14:30 stores only that day's date, and created and modified always
                    // receive the same value.
                    cmd.Parameters.AddWithValue("@createdDate", DateTime.Now.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@modifiedDateTime", DateTime.Now.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);
                    cmd.Parameters.AddWithValue("@MillId", defaultValueFertiliserForUser.millAssessment.mill.id);
                    cmd.Parameters.AddWithValue("@MillAssessmentId", defaultValueFertiliserForUser.millAssessment.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Stores one custom plantation value against a mill assessment. millAssessment must always
        /// be set, because its id is bound unconditionally.
        /// </summary>
        public void InserPlantingCustomValues(CustomValuePlantation customValuePlantation, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "Insert into T_GHG_CustomValuePlantation (CustomID, MillID, ID,CustomValue, CustomReference, MillAssessmentId )  " +
                                                    "values (@CustomID, @MillID, @ID, @CustomValue, @CustomReference, @MillAssessmentId )";

                    cmd.Parameters.AddWithValue("@CustomID", customValuePlantation.id);
                    // MillID prefers the object's own mill and otherwise falls back to
                    // millAssessment.mill. When mill is null, that nested mill must be loaded.
                    cmd.Parameters.AddWithValue("@MillID", customValuePlantation.mill != null ? customValuePlantation.mill.id : customValuePlantation.millAssessment.mill.id);
                    // ID holds the linked admin default's id, or 0 when the custom value has no
                    // admin default. A missing reference becomes a single space, whereas most
                    // other methods here use an empty string.
                    cmd.Parameters.AddWithValue("@ID", customValuePlantation.defaultValuePlantationForAdmin != null ? customValuePlantation.defaultValuePlantationForAdmin.id : 0);
                    cmd.Parameters.AddWithValue("@CustomValue", customValuePlantation.customValue);
                    cmd.Parameters.AddWithValue("@CustomReference", customValuePlantation.customReference != null ? customValuePlantation.customReference : " ");
                    cmd.Parameters.AddWithValue("@MillAssessmentId", customValuePlantation.millAssessment.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Writes nothing when millAssessment is null, and logs nothing either, because both the
        /// assessment ID and the fallback mill ID are read from it. Otherwise it binds the same
        /// fields as InserPlantingCustomValues, but writes to T_GHG_CustomValueMill.
        /// </summary>
        public void InserMillCustomValues(CustomValueMill customValueMill, User user)
        {
            try
            {
                if (customValueMill.millAssessment != null)
                {
                    DefaultValueMillService defaultValueMillService = new DefaultValueMillService();
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.Connection = new OleDbConnection(ConnectionString);
                        cmd.CommandType = CommandType.Text;

                        cmd.CommandText = "Insert into T_GHG_CustomValueMill (CustomID, MillID, ID,CustomValue, CustomReference, MillAssessmentId )  " +
                                                        "values (@CustomID, @MillID, @ID, @CustomValue, @CustomReference, @MillAssessmentId )";

                        cmd.Parameters.AddWithValue("@CustomID", customValueMill.id);
                        cmd.Parameters.AddWithValue("@MillID", customValueMill.mill != null ? customValueMill.mill.id : customValueMill.millAssessment.mill.id);
                        // As in the plantation variant, a custom value with no admin default is
                        // stored with ID 0, and the mill falls back to the assessment's mill.
                        cmd.Parameters.AddWithValue("@ID", customValueMill.defaultValuesMillForAdmin != null ? customValueMill.defaultValuesMillForAdmin.id : 0);
                        cmd.Parameters.AddWithValue("@CustomValue", customValueMill.customValue);
                        cmd.Parameters.AddWithValue("@CustomReference", customValueMill.customReference != null ? customValueMill.customReference : " ");
                        cmd.Parameters.AddWithValue("@MillAssessmentId", customValueMill.millAssessment.id);

                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Inserts a mill summary comment into user_comment together with a display name built from
        /// the author's names. createdBy and millAssessment must both be set. A missing createdDate
        /// is filled in and written back into the comment object.
        /// </summary>
        public void InsertComments(MillSummaryComment millSummaryComment, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    // Null name parts become empty strings, but the joining space is always added.
                    // A first and last name give "first last", a first name alone gives that name
                    // plus a trailing space, and no names at all give a single space.
                    string userName = (millSummaryComment.createdBy.firstName != null ? millSummaryComment.createdBy.firstName : "") + " " + (millSummaryComment.createdBy.lastName != null ? millSummaryComment.createdBy.lastName : "");

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "Insert into user_comment (comment_constants, jhi_comment, created_date, mill_assessment_id, created_by_id, index_id, user_name )  " +
                                                    "values (@comment_constants, @jhi_comment, @created_date, @mill_assessment_id, @created_by_id, @index_id, @user_name )";

                    if (millSummaryComment.createdDate == null)
                    {
                        // Formatting to yyyy-MM-dd and converting back drops the time, leaving
                        // midnight of the current day. The same idiom recurs below wherever a
                        // date-only default is wanted.
                        millSummaryComment.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                    cmd.Parameters.AddWithValue("@comment_constants", millSummaryComment.commentConstants);
                    cmd.Parameters.AddWithValue("@jhi_comment", millSummaryComment.comment);
                    cmd.Parameters.AddWithValue("@created_date", millSummaryComment.createdDate);
                    cmd.Parameters.AddWithValue("@mill_assessment_id", millSummaryComment.millAssessment.id);
                    cmd.Parameters.AddWithValue("@created_by_id", millSummaryComment.createdBy.id);
                    // A comment with no indexId is stored with index_id -1, so stored rows never
                    // hold null in that column.
                    cmd.Parameters.AddWithValue("@index_id", millSummaryComment.indexId.HasValue ? millSummaryComment.indexId : -1);
                    cmd.Parameters.AddWithValue("@user_name", userName);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Inserts one FFB conservation row. Its Calculation column comes from the matching entry
        /// of ffbConservationVmList, not from the FfbConservation itself, so index must point at
        /// the entry for this conservation. A null or empty list, or a null entry at that index,
        /// leaves Calculation at 0. An index past the end throws ArgumentOutOfRangeException, which
        /// is logged, and no row is written.
        /// </summary>
        public void InsertSupplierConservation(FfbConservation ffbConservation, User user, List<FfbConservationVM> ffbConservationVmList, int index)
        {
            try
            {
                // Starting at 0 lets the insert still go ahead with a zero calculation when no
                // view-model data arrives.
                double totalConservationForestedAreaHa = 0;
                if (ffbConservationVmList != null && ffbConservationVmList.Count > 0)
                {
                    if (ffbConservationVmList[index] != null)
                    {
                        totalConservationForestedAreaHa = ffbConservationVmList[index].totalConservationForestedAreaHa;
                    }
                }

                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "Insert into T_GHG_FFBConservation (ConservationID, SupplierListID, Calculation,MeanCSeq, createdDate, modifiedDate, CreatedUserId, MillId  )  " +
                                                    "values ( @ConservationID, @SupplierListID, @Calculation, @MeanCSeq, @createdDate, @modifiedDate, @CreatedUserId, @MillId)";

                    cmd.Parameters.AddWithValue("@ConservationID", ffbConservation.id);
                    // supplierList has no null guard, unlike mill further down. A conservation
                    // without a supplier list therefore ends in the catch with no row written.
                    cmd.Parameters.AddWithValue("@SupplierListID", ffbConservation.supplierList.id);
                    cmd.Parameters.AddWithValue("@Calculation", totalConservationForestedAreaHa);
                    cmd.Parameters.AddWithValue("@MeanCSeq", ffbConservation.meanCSeq.HasValue ? ffbConservation.meanCSeq : 0.0);
                    cmd.Parameters.AddWithValue("@createdDate", ffbConservation.createdDate);
                    // modifiedDate is filled from createdDate, so a new row always starts with
                    // both dates equal. createdDate itself gets no default here and is bound
                    // exactly as the caller left it.
                    cmd.Parameters.AddWithValue("@modifiedDate", ffbConservation.createdDate);
                    cmd.Parameters.AddWithValue("@CreatedUserId", user.id);
                    // A missing mill is stored as MillId 0 instead of stopping the insert.
                    cmd.Parameters.AddWithValue("@MillId", ffbConservation.mill != null ? ffbConservation.mill.id : 0);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Links a supplier list to a sequestration profile by storing the admin profile's id.
        /// supplierList and defaultValueProfileForAdmin must both be set, and there are no
        /// fallbacks, so any null ends in the logged exception with no row written.
        /// </summary>
        public void InsertSupplierCropSeq(FfbCropSequestration ffbCropSequestration, User user)
        {
            try
            {

                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "Insert into T_GHG_FFBCropSequestration (CropSequestrationID, SupplierListID, SequestrationProfile )  " +
                                                    "values ( @CropSequestrationID, @SupplierListID, @SequestrationProfile )";

                    cmd.Parameters.AddWithValue("@CropSequestrationID", ffbCropSequestration.id);
                    cmd.Parameters.AddWithValue("@SupplierListID", ffbCropSequestration.supplierList.id);
                    cmd.Parameters.AddWithValue("@SequestrationProfile", ffbCropSequestration.defaultValueProfileForAdmin.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Writes a field fuel in two steps. First the fuel definition goes into
        /// T_GHG_FFBFieldFuel, then its value goes into T_GHG_FFBFieldFuelValue under the same
        /// FieldFuelID. The two inserts use separate connections. If the second one fails, the
        /// first row stays in place; if the first one throws, the second is never attempted.
        /// </summary>
        public void InsertSupplierFieldFuel(FfbFieldFuelValue ffbfieldFuelValue, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())

                {
                    // Filling the date before the first insert lets both rows share one creation
                    // date. When the second block repeats this check, it always finds the date
                    // already set.
                    if (ffbfieldFuelValue.createdDate == null)
                    {
                        ffbfieldFuelValue.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_FFBFieldFuel ( FieldFuelID, SupplierListID, FuelType, createdDate, CreatedUserId )  " +
                                            "values (  @FieldFuelID, @SupplierListID, @FuelType, @createdDate, @CreatedUserId )";

                    // The fuel type's id is read without a guard, so ffbFieldFuel, its
                    // supplierList and its fuelType must all be loaded before this method is
                    // called.
                    cmd.Parameters.AddWithValue("@FieldFuelID", ffbfieldFuelValue.ffbFieldFuel.id);
                    cmd.Parameters.AddWithValue("@SupplierListID", ffbfieldFuelValue.ffbFieldFuel.supplierList.id);
                    cmd.Parameters.AddWithValue("@FuelType", ffbfieldFuelValue.ffbFieldFuel.fuelType.id);
                    cmd.Parameters.AddWithValue("@createdDate", ffbfieldFuelValue.createdDate);
                    cmd.Parameters.AddWithValue("@CreatedUserId", user.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }




                using (OleDbCommand cmd = new OleDbCommand())

                {
                    if (ffbfieldFuelValue.createdDate == null)
                    {
                        ffbfieldFuelValue.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_FFBFieldFuelValue ( FieldFuelID, AssessmentID, FieldFuelValue, createdDate, modifiedDateTime, CreatedUserId )  " +
                                            "values (  @FieldFuelID, @AssessmentID, @FieldFuelValue, @createdDate, @modifiedDateTime, @CreatedUserId )";

                    cmd.Parameters.AddWithValue("@FieldFuelID", ffbfieldFuelValue.ffbFieldFuel.id);
                    // The assessment ID is reached through the chain
                    // ffbFieldFuel.supplierList.supplier.millAssessment.assessmentYear. Every link
                    // must be loaded; a missing one throws here, after the definition row has
                    // already been written.
                    cmd.Parameters.AddWithValue("@AssessmentID", ffbfieldFuelValue.ffbFieldFuel.supplierList.supplier.millAssessment.assessmentYear.id);
                    cmd.Parameters.AddWithValue("@FieldFuelValue", ffbfieldFuelValue.fuelValue);
                    cmd.Parameters.AddWithValue("@createdDate", ffbfieldFuelValue.createdDate);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", ffbfieldFuelValue.createdDate);
                    cmd.Parameters.AddWithValue("@CreatedUserId", user.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }





            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Inserts the fertiliser source row and, only if that succeeds, calls
        /// InsertSupplierFertiliserConsumption to add the consumption rows. The order matters
        /// because the consumption step reads the source ID back afterwards, through
        /// GetMaxFertiliserSourceID. If this insert throws, the consumption step is skipped.
        /// </summary>
        public void InsertSupplierFertiliserSource(FfbFertiliserSource ffbFertiliserSource, User user)
        {
            try
            {


                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (ffbFertiliserSource.createdDate == null)
                    {
                        ffbFertiliserSource.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    // No FertiliserSourceID is supplied in this column list, so the new source's
                    // ID is not chosen here. The consumption step later reads an ID back to link
                    // to it.
                    cmd.CommandText = "Insert into T_GHG_FFBFertiliserSource (MillID, FertiliserSourceName,OriginPort, LocalPort, FertiliserStorage, ShippingDistance, RoadTransportDistance, createdDate, modifiedDateTime, CreatedUserId,SupplierListId )  " +
                                            "values (  @MillID, @FertiliserSourceName, @OriginPort, @LocalPort, @FertiliserStorage, @ShippingDistance, @RoadTransportDistance, @createdDate, @modifiedDateTime, @CreatedUserId, @SupplierListId )";

                    // MillID is 0 unless both supplier and its millAssessment are present. When
                    // they are, millAssessment.mill must be loaded as well.
                    cmd.Parameters.AddWithValue("@MillID", ffbFertiliserSource.supplierList.supplier != null && ffbFertiliserSource.supplierList.supplier.millAssessment != null ? ffbFertiliserSource.supplierList.supplier.millAssessment.mill.id : 0);
                    cmd.Parameters.AddWithValue("@FertiliserSourceName", ffbFertiliserSource.fertiliserSourceName);
                    // When originPort is null the source name is reused as the origin port, so a
                    // named source never leaves that column null through this method.
                    cmd.Parameters.AddWithValue("@OriginPort", ffbFertiliserSource.originPort != null ? ffbFertiliserSource.originPort : ffbFertiliserSource.fertiliserSourceName);
                    cmd.Parameters.AddWithValue("@LocalPort", ffbFertiliserSource.localPort);
                    cmd.Parameters.AddWithValue("@FertiliserStorage", ffbFertiliserSource.fertiliserStorage);
                    cmd.Parameters.AddWithValue("@ShippingDistance", ffbFertiliserSource.shippingDistance);
                    cmd.Parameters.AddWithValue("@RoadTransportDistance", ffbFertiliserSource.roadTransportDistance);
                    cmd.Parameters.AddWithValue("@createdDate", ffbFertiliserSource.createdDate);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", ffbFertiliserSource.createdDate);
                    cmd.Parameters.AddWithValue("@CreatedUserId", user.id);
                    cmd.Parameters.AddWithValue("@SupplierListId", ffbFertiliserSource.supplierList.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }


                // Runs only after the source insert above returned without throwing. An exception
                // in the consumption step is caught inside that method and does not reach this
                // catch.
                InsertSupplierFertiliserConsumption(ffbFertiliserSource, user);

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Adds the consumption for a fertiliser source as two rows, both keyed by one new
        /// FertiliserConsumptionID. The first goes into T_GHG_FFBFertiliserConsumption and the
        /// value goes into T_GHG_FFBFertiliserConsumptionValue. The method is public, but its
        /// source link is whatever GetMaxFertiliserSourceID returns when it runs. Called on its own
        /// rather than from InsertSupplierFertiliserSource, it links to that ID.
        /// </summary>
        public void InsertSupplierFertiliserConsumption(FfbFertiliserSource ffbFertiliserSource, User user)
        {
            try
            {

                SupplierService supplierService = new SupplierService();
                // Both IDs are read before either insert. The new consumption ID is one more than
                // the value returned for consumption, so 41 becomes 42, and both rows below use
                // it.
                int maxFertiliserSourceId = supplierService.GetMaxFertiliserSourceID();
                int maxFertiliserConsumptionId = supplierService.GetMaxFertiliserConsumptionID();
                maxFertiliserConsumptionId = maxFertiliserConsumptionId + 1;

                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (ffbFertiliserSource.createdDate == null)
                    {
                        ffbFertiliserSource.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_FFBFertiliserConsumption ( FertiliserConsumptionID, SupplierListID, FertiliserGroupID, FertiliserSourceID, FertiliserType, createdDate, modifiedDateTime, CreatedUserID )  " +
                                            "values (  @FertiliserConsumptionID, @SupplierListID, @FertiliserGroupID, @FertiliserSourceID, @FertiliserType, @createdDate, @modifiedDateTime, @CreatedUserID  )";

                    cmd.Parameters.AddWithValue("@FertiliserConsumptionID", maxFertiliserConsumptionId);
                    cmd.Parameters.AddWithValue("@SupplierListID", ffbFertiliserSource.supplierList.id);
                    // Every consumption row written here gets FertiliserGroupID 1.
                    cmd.Parameters.AddWithValue("@FertiliserGroupID", 1);
                    cmd.Parameters.AddWithValue("@FertiliserSourceID", maxFertiliserSourceId);

                    // FertiliserType is chosen in order. The admin fertiliser's id is used when
                    // that object and its id exist, otherwise the user fertiliser's id if present,
                    // otherwise typeId. With no admin fertiliser and a user fertiliser whose id is
                    // 7, for example, 7 is stored.
                    cmd.Parameters.AddWithValue("@FertiliserType", (ffbFertiliserSource.defaultValueFertiliserForAdmin != null && ffbFertiliserSource.defaultValueFertiliserForAdmin.id != null) ?
                                                                    ffbFertiliserSource.defaultValueFertiliserForAdmin.id :
                                                                    (ffbFertiliserSource.defaultValueFertiliserForUser != null && ffbFertiliserSource.defaultValueFertiliserForUser.id != null) ? ffbFertiliserSource.defaultValueFertiliserForUser.id : ffbFertiliserSource.typeId);

                    cmd.Parameters.AddWithValue("@createdDate", ffbFertiliserSource.createdDate);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", ffbFertiliserSource.createdDate);
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }

                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (ffbFertiliserSource.createdDate == null)
                    {
                        ffbFertiliserSource.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_FFBFertiliserConsumptionValue (FertiliserConsumptionID, AssessmentID, FertiliserConsumptionValue, createdDate, modifiedDate  )  " +
                                            "values ( @FertiliserConsumptionID, @AssessmentID, @FertiliserConsumptionValue, @createdDate, @modifiedDate )";

                    cmd.Parameters.AddWithValue("@FertiliserConsumptionID", maxFertiliserConsumptionId);
                    // The value row always gets AssessmentID 0 and stores
                    // ffbFertiliserSource.value as the amount. Both rows share the createdDate
                    // that was defaulted before the first insert.
                    cmd.Parameters.AddWithValue("@AssessmentID", 0);
                    cmd.Parameters.AddWithValue("@FertiliserConsumptionValue", ffbFertiliserSource.value);
                    cmd.Parameters.AddWithValue("@createdDate", ffbFertiliserSource.createdDate);
                    // This parameter's name differs from the @modifiedDate placeholder. Because
                    // OLE DB matches parameters by position, it still supplies the fifth value.
                    cmd.Parameters.AddWithValue("@modifiedDateTime", ffbFertiliserSource.createdDate);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Writes every planting row in the view model's list and silently does nothing when the
        /// list is null or empty. After each row it rewrites the supplier list's comment and
        /// other-land-use percentage from the view model. An exception on any row is caught outside
        /// the loop, so later rows are never written while earlier ones stay stored.
        /// </summary>
        public void InsertSupplierPlantingData(FfbPlantingDataVM ffbPlantingDataVM, User user)
        {
            try
            {
                if (ffbPlantingDataVM.ffbPlantingDatasList != null && ffbPlantingDataVM.ffbPlantingDatasList.Count > 0)
                {
                    foreach (FfbPlantingData ffbPlantingData in ffbPlantingDataVM.ffbPlantingDatasList)
                    {
                        using (OleDbCommand cmd = new OleDbCommand())
                        {
                            // The date default is written back into each planting row object, so
                            // rows without a date all receive today's date at midnight.
                            if (ffbPlantingData.createdDate == null)
                            {
                                ffbPlantingData.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                            }
                            // PreviousLU takes the admin land-use default's id first, then the
                            // user default's id. It is left null when neither exists.
                            long? defaultLValueId = null;

                            if (ffbPlantingData.defaultValuePreviousLandUseCategoryForAdmin != null)
                            {
                                defaultLValueId = ffbPlantingData.defaultValuePreviousLandUseCategoryForAdmin.id;
                            }
                            else if (ffbPlantingData.defaultValuePreviousLandUseCategoryForUser != null)
                            {
                                defaultLValueId = ffbPlantingData.defaultValuePreviousLandUseCategoryForUser.id;
                            }

                            cmd.Connection = new OleDbConnection(ConnectionString);
                            cmd.CommandType = CommandType.Text;
                            cmd.CommandText = "Insert into T_GHG_FFBPlantingData ( PlantingDataID, SupplierListID, FieldID, GrossHa, ConservationHa, ConservationType, OtherLU, PlantedArea, PreviousLU, YearPlanted, [%Peat], [%Mineral], PeatDefaultValue, PeatManagementValue, createdDate, modifiedDateTime, CreatedUserId, wrefId)  " +
                                                            "values ( @PlantingDataID, @SupplierListID, @FieldID, @GrossHa, @ConservationHa, @ConservationType, @OtherLU, @PlantedArea, @PreviousLU, @YearPlanted, @Peat, @Mineral, @PeatDefaultValue, @PeatManagementValue, @createdDate, @modifiedDateTime, @CreatedUserId, @wrefId )";

                            cmd.Parameters.AddWithValue("@PlantingDataID", ffbPlantingData.id);
                            cmd.Parameters.AddWithValue("@SupplierListID", ffbPlantingData.supplierList.id);
                            // A missing field ID is stored as a single space.
                            cmd.Parameters.AddWithValue("@FieldID", ffbPlantingData.fieldId != null ? ffbPlantingData.fieldId : " ");
                            cmd.Parameters.AddWithValue("@GrossHa", ffbPlantingData.grossHa);
                            cmd.Parameters.AddWithValue("@ConservationHa", ffbPlantingData.conservationHa);
                            // ffbConservationType has no null guard. A row without it throws,
                            // which stops this row and every row after it in the list.
                            cmd.Parameters.AddWithValue("@ConservationType", ffbPlantingData.ffbConservationType.id);
                            cmd.Parameters.AddWithValue("@OtherLU", ffbPlantingData.otherLU);
                            cmd.Parameters.AddWithValue("@PlantedArea", ffbPlantingData.plantedArea);
                            cmd.Parameters.AddWithValue("@PreviousLU", defaultLValueId);
                            cmd.Parameters.AddWithValue("@YearPlanted", ffbPlantingData.yearPlanted);
                            // The peat and mineral percentages are bound as they stand, with no
                            // defaults or range checks applied here.
                            cmd.Parameters.AddWithValue("@Peat", ffbPlantingData.percentageOfPeat);
                            cmd.Parameters.AddWithValue("@Mineral", ffbPlantingData.percentageOfMineral);
                            // Without an admin peat default, the lookup runs with 1 as the peat
                            // ID. Either way the stored value is a row ID picked by
                            // getPeatOptionIdByMillAssessmentId from the mill assessment's peat
                            // options. That lookup needs supplierList.supplier.millAssessment to
                            // be loaded.
                            cmd.Parameters.AddWithValue("@PeatDefaultValue", ffbPlantingData.defaultValuePeatForAdmin != null ? getPeatOptionIdByMillAssessmentId(ffbPlantingData.defaultValuePeatForAdmin.id, ffbPlantingData.supplierList.supplier.millAssessment.id) : getPeatOptionIdByMillAssessmentId(1, ffbPlantingData.supplierList.supplier.millAssessment.id));
                            // A missing or zero peat management value is replaced by 60.0, so 0
                            // can never be stored through this path. For example, null or 0.0
                            // gives 60.0, while 35.5 is kept.
                            cmd.Parameters.AddWithValue("@PeatManagementValue", (ffbPlantingData.peatManagementValue.HasValue && !ffbPlantingData.peatManagementValue.Equals(0.0)) ? ffbPlantingData.peatManagementValue : 60.0);
                            cmd.Parameters.AddWithValue("@createdDate", ffbPlantingData.createdDate);
                            cmd.Parameters.AddWithValue("@modifiedDateTime", ffbPlantingData.createdDate);
                            cmd.Parameters.AddWithValue("@CreatedUserId", user.id);
                            // wrefId simply repeats the planting row's own id.
                            cmd.Parameters.AddWithValue("@wrefId", ffbPlantingData.id);

                            cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                            cmd.Connection.Close();

                            // Runs once per planting row with the same view-model values. With
                            // three rows the same UPDATE is sent three times, once for each row's
                            // supplierList, and those lists may differ.
                            updateSupplierListValues(ffbPlantingData.supplierList, ffbPlantingDataVM);
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Maps a peat ID onto a row ID from one mill assessment's peat options. It walks the
        /// DataTable from GetDefaultValuePeatForComboBox and returns the first row whose ID, folded
        /// into a small range by getPeatInt, equals peatId. For example, with peatId 2 and row IDs
        /// 5, 6, 7 and 8, row 5 folds to 1 and row 6 folds to 2, so 6 is returned. No match, or any
        /// exception, returns 1.
        /// </summary>
        int getPeatOptionIdByMillAssessmentId(Nullable<long> peatId, Nullable<long> millAssessmentId)
        {
            try
            {
                // Both nullable IDs pass through ToString and int.Parse, so a value that int.Parse
                // rejects throws and the catch returns 1.
                int id = int.Parse(peatId.ToString());
                DefaultValuePeatService defaultValuePeatService = new DefaultValuePeatService();
                DataTable dt = defaultValuePeatService.GetDefaultValuePeatForComboBox(int.Parse(millAssessmentId.ToString()));
                foreach (DataRow row in dt.Rows)
                {
                    // Rows are compared in the order the DataTable returns them, so if two rows
                    // fold to the same number, the earlier one wins.
                    if (getPeatInt(row["ID"]) == id)
                    {
                        return int.Parse(row["ID"].ToString());
                    }
                }
                // Reached when no row folds to peatId, including the case where the table has no
                // rows.
                return 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Folds an integer ID by taking it modulo 4 and turning 0 into 4, which keeps positive IDs
        /// in the range 1 to 4. For example, 5 gives 1, 6 gives 2 and 8 gives 4. A value that fails
        /// to parse returns 1, the same result as IDs 1 and 5.
        /// </summary>
        int getPeatInt(object obj)
        {
            try
            {
                int val = int.Parse(obj.ToString()) % 4;
                return val == 0 ? 4 : val;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Sets UserComment and the other-land-use percentage for one supplier list, using values
        /// from the planting view model. Any exception is discarded without a console message. A
        /// failed update therefore leaves no sign, and InsertSupplierPlantingData carries on with
        /// its next row.
        /// </summary>
        void updateSupplierListValues(SupplierList supplierList, FfbPlantingDataVM ffbPlantingDataVM)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "update T_GHG_SupplierList set UserComment= @UserComment, [%ofOtherLandUse]=@pOfOtherLandUse where SupplierListID=@SupplierListID";

                    cmd.Parameters.AddWithValue("@UserComment", ffbPlantingDataVM.UserComment);
                    cmd.Parameters.AddWithValue("@pOfOtherLandUse", ffbPlantingDataVM.percentOfOtherLandUse);
                    cmd.Parameters.AddWithValue("@SupplierListID", supplierList.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a collection centre and then its per-assessment value as two separate inserts. A
        /// failure in the second insert leaves the centre row in place. The centre row carries only
        /// its IDs, name and purchase licence. Address, contact and coordinate columns get empty
        /// strings and CollectionCenterValue gets 0, because the real value goes into
        /// T_GHG_FFBCollectionCenterValue.
        /// </summary>
        public void InsertSupplierCollectionCenter(FfbCollectionCenterValue ffbCollectionCenterValue, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (ffbCollectionCenterValue.createdDate == null)
                    {
                        ffbCollectionCenterValue.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_FFBCollectionCenter (FFBCollectionCenterID, SupplierListID,FFBCollectionCenterName, FFBPurchaseLicense, Company, [Group], Street, District, [State], Country, PostCode, Phone, Fax, ContactPerson, Email, CoordinateX, CoordinateY, CollectionCenterValue,  wrefId )  " +
                                            "values ( @FFBCollectionCenterID, @SupplierListID,FFBCollectionCenterName, @FFBPurchaseLicense, @Company, @Group, @Street, @District, @State, @Country, @PostCode, @Phone, @Fax, @ContactPerson, @Email, @CoordinateX, @CoordinateY, @CollectionCenterValue,  @wrefId  )";

                    cmd.Parameters.AddWithValue("@FFBCollectionCenterID", ffbCollectionCenterValue.ffbCollectionCenter.id);
                    cmd.Parameters.AddWithValue("@SupplierListID", ffbCollectionCenterValue.ffbCollectionCenter.supplierList.id);
                    cmd.Parameters.AddWithValue("@FFBCollectionCenterName", ffbCollectionCenterValue.ffbCollectionCenter.fFBCollectionCenterName);
                    cmd.Parameters.AddWithValue("@FFBPurchaseLicense", ffbCollectionCenterValue.ffbCollectionCenter.fFBPurchaseLicense != null ? ffbCollectionCenterValue.ffbCollectionCenter.fFBPurchaseLicense : "");
                    // These blanks are fixed, so nothing from the model reaches these columns,
                    // even when the collection centre object holds such data.
                    cmd.Parameters.AddWithValue("@Company", "");
                    cmd.Parameters.AddWithValue("@Group", "");
                    cmd.Parameters.AddWithValue("@Street", "");
                    cmd.Parameters.AddWithValue("@District", "");
                    cmd.Parameters.AddWithValue("@State", "");
                    cmd.Parameters.AddWithValue("@Country", "");
                    cmd.Parameters.AddWithValue("@PostCode", "");
                    cmd.Parameters.AddWithValue("@Phone", "");
                    cmd.Parameters.AddWithValue("@Fax", "");
                    cmd.Parameters.AddWithValue("@ContactPerson", "");
                    cmd.Parameters.AddWithValue("@Email", "");
                    cmd.Parameters.AddWithValue("@CoordinateX", "");
                    cmd.Parameters.AddWithValue("@CoordinateY", "");
                    cmd.Parameters.AddWithValue("@CollectionCenterValue", 0);
                    // wrefId repeats the centre's own id, just as PlantingDataID does for planting
                    // rows.
                    cmd.Parameters.AddWithValue("@wrefId", ffbCollectionCenterValue.ffbCollectionCenter.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }

                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_FFBCollectionCenterValue ( FFBCollectionCenterID, AssessmentID, FFBCollectionCenterValue )  " +
                                            "values ( @FFBCollectionCenterID, @AssessmentID, @FFBCollectionCenterValue )";

                    cmd.Parameters.AddWithValue("@FFBCollectionCenterID", ffbCollectionCenterValue.ffbCollectionCenter.id);
                    // A missing assessment year is stored as AssessmentID 0 rather than stopping
                    // the insert. The stored amount is ffbCollectionCenterVal.
                    cmd.Parameters.AddWithValue("@AssessmentID", ffbCollectionCenterValue.assessmentYear != null ? ffbCollectionCenterValue.assessmentYear.id : 0);
                    cmd.Parameters.AddWithValue("@FFBCollectionCenterValue", ffbCollectionCenterValue.ffbCollectionCenterVal);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Writes an oil mill supplier and its value, with the same two-step shape as
        /// InsertSupplierCollectionCenter. supplierType must be set, because its id feeds both Type
        /// and SupplierTypeId. The address and contact columns are blanked, and OilMillValue is 0
        /// because the amount goes into the value table.
        /// </summary>
        public void InsertSupplierOilMill(FfboilMillValue ffboilMillValue, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())

                {
                    if (ffboilMillValue.createdDate == null)
                    {
                        ffboilMillValue.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_FFBOilMill (FFBOilMillID, SupplierListID, [Type], FFBOilMillName, FFBPurchaseLicense, Company, [Group], MembershipNo, ZENBERELCertified, Street, District, [State], Country, PostCode, Phone, Fax, ContactPerson, Email, CoordinateX, CoordinateY, OilMillValue, Contact, createdDate, CreatedUserId, SupplierTypeId, wrefId )  " +
                                          "values ( @FFBOilMillID, @SupplierListID, @Type, @FFBOilMillName, @FFBPurchaseLicense, @Company, @Group, @MembershipNo, @ZENBERELCertified, @Street, @District, @State, @Country, @PostCode, @Phone, @Fax, @ContactPerson, @Email, @CoordinateX, @CoordinateY, @OilMillValue, @Contact, @createdDate, @CreatedUserId, @SupplierTypeId, @wrefId )";


                    cmd.Parameters.AddWithValue("@FFBOilMillID", ffboilMillValue.ffboilMill.id);
                    cmd.Parameters.AddWithValue("@SupplierListID", ffboilMillValue.ffboilMill.supplierList.id);
                    cmd.Parameters.AddWithValue("@Type", ffboilMillValue.ffboilMill.supplierType.id);
                    cmd.Parameters.AddWithValue("@FFBOilMillName", ffboilMillValue.ffboilMill.ffBoilMealName);
                    cmd.Parameters.AddWithValue("@FFBPurchaseLicense", ffboilMillValue.ffboilMill.ffbPurchaseLicense != null ? ffboilMillValue.ffboilMill.ffbPurchaseLicense : "");
                    cmd.Parameters.AddWithValue("@Company", "");
                    cmd.Parameters.AddWithValue("@Group", "");
                    cmd.Parameters.AddWithValue("@MembershipNo", ffboilMillValue.ffboilMill.memberShipNo != null ? ffboilMillValue.ffboilMill.memberShipNo : "");
                    // A missing ZENBEREL certified flag is stored as 0.
                    cmd.Parameters.AddWithValue("@ZENBERELCertified", ffboilMillValue.ffboilMill.zenberelCertified.HasValue ? ffboilMillValue.ffboilMill.zenberelCertified : 0);
                    cmd.Parameters.AddWithValue("@Street", "");
                    cmd.Parameters.AddWithValue("@District", "");
                    cmd.Parameters.AddWithValue("@State", "");
                    cmd.Parameters.AddWithValue("@Country", "");
                    cmd.Parameters.AddWithValue("@PostCode", "");
                    cmd.Parameters.AddWithValue("@Phone", "");
                    cmd.Parameters.AddWithValue("@Fax", "");
                    cmd.Parameters.AddWithValue("@ContactPerson", "");
                    cmd.Parameters.AddWithValue("@Email", "");
                    cmd.Parameters.AddWithValue("@CoordinateX", "");
                    cmd.Parameters.AddWithValue("@CoordinateY", "");
                    cmd.Parameters.AddWithValue("@OilMillValue", 0);
                    cmd.Parameters.AddWithValue("@Contact", "");
                    cmd.Parameters.AddWithValue("@createdDate", ffboilMillValue.createdDate);
                    cmd.Parameters.AddWithValue("@CreatedUserId", user.id);
                    cmd.Parameters.AddWithValue("@SupplierTypeId", ffboilMillValue.ffboilMill.supplierType.id);
                    cmd.Parameters.AddWithValue("@wrefId", ffboilMillValue.ffboilMill.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
                // This repeated date check always finds the date set by the first block, so both
                // rows share one creation date.
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (ffboilMillValue.createdDate == null)
                    {
                        ffboilMillValue.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_FFBOilMillValue (FFBOilMillID, AssessmentID, FFBOilMillValue, createdDate, MillId, CreatedUserID )  " +
                                            "values ( @FFBOilMillID, @AssessmentID, @FFBOilMillValue, @createdDate, @MillId, @CreatedUserID )";

                    cmd.Parameters.AddWithValue("@FFBOilMillID", ffboilMillValue.ffboilMill.id);
                    // The value row records the assessment year (0 if absent), the mill (0 if
                    // absent) and the creating user. It reuses the creation date defaulted before
                    // the first insert.
                    cmd.Parameters.AddWithValue("@AssessmentID", ffboilMillValue.assessmentYear != null ? ffboilMillValue.assessmentYear.id : 0);
                    cmd.Parameters.AddWithValue("@FFBOilMillValue", ffboilMillValue.ffboilMillvalue);
                    cmd.Parameters.AddWithValue("@createdDate", ffboilMillValue.createdDate);
                    cmd.Parameters.AddWithValue("@MillId", ffboilMillValue.mill != null ? ffboilMillValue.mill.id : 0);
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts one compost entry for a mill assessment. ID holds the linked compost's id and
        /// CompostID holds the entry's own id, so both millCompost.compost and millAssessment must
        /// be present. A missing mill gives MillId 0. The defaulted createdDate is kept on the
        /// object but is not among the inserted columns.
        /// </summary>
        public void InsertMillCompost(MillCompost millCompost, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (millCompost.createdDate == null)
                    {
                        millCompost.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillCompost ( MillAssessmentID, ID, DescriptionValue, CreatedUserID, MillId, CompostID )  " +
                                            "values ( @MillAssessmentID, @ID, @DescriptionValue, @CreatedUserID, @MillId, @CompostID)";

                    cmd.Parameters.AddWithValue("@MillAssessmentID", millCompost.millAssessment.id);
                    cmd.Parameters.AddWithValue("@ID", millCompost.compost.id);
                    cmd.Parameters.AddWithValue("@DescriptionValue", millCompost.descriptionValue);
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);
                    cmd.Parameters.AddWithValue("@MillId", millCompost.mill != null ? millCompost.mill.id : 0);
                    cmd.Parameters.AddWithValue("@CompostID", millCompost.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts one EFB entry, following the same shape as InsertMillCompost, with a missing
        /// description info stored as an empty string. A missing createdDate becomes today at
        /// midnight and is then sent as a yyyy-MM-dd HH:mm:ss string, so in that case it arrives as
        /// that day followed by 00:00:00.
        /// </summary>
        public void InsertMillEfb(MillEfb millEfb, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (millEfb.createdDate == null)
                    {
                        millEfb.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillEFB ( MillAssessmentID, ID, DescriptionValue, DescriptionInfo, createdDate, MillId, efbID) " +
                                            "values ( @MillAssessmentID, @ID, @DescriptionValue, @DescriptionInfo, @createdDate, @MillId, @efbID)";

                    cmd.Parameters.AddWithValue("@MillAssessmentID", millEfb.millAssessment.id);
                    cmd.Parameters.AddWithValue("@ID", millEfb.efb.id);
                    cmd.Parameters.AddWithValue("@DescriptionValue", millEfb.descriptionValue);
                    cmd.Parameters.AddWithValue("@DescriptionInfo", millEfb.descriptionInfo != null ? millEfb.descriptionInfo : "");
                    cmd.Parameters.AddWithValue("@createdDate", millEfb.createdDate != null ? millEfb.createdDate?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@MillId", millEfb.mill != null ? millEfb.mill.id : 0);
                    cmd.Parameters.AddWithValue("@efbID", millEfb.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts a mill fuel entry. ID comes from the fuel object, while TypeID, FuelID and
        /// defaultValuePlantationID all take the same defaultValuePlantation.id. fuel,
        /// defaultValuePlantation and millAssessment must therefore all be set. MillFuelID is the
        /// entry's own id, and a missing mill gives MillId 0.
        /// </summary>
        public void InsertMillFuel(MillFuel millFuel, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (millFuel.createdDate == null)
                    {
                        millFuel.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillFuel (MillFuelID, MillAssessmentID, ID, TypeID, DescriptionValue, createdDate, UserCreatedID, MillId, FuelID, defaultValuePlantationID) values (@MillFuelID, @MillAssessmentID, @ID, @TypeID, @DescriptionValue, @createdDate, @UserCreatedID, @MillId, @FuelID, @defaultValuePlantationID)";

                    cmd.Parameters.AddWithValue("@MillFuelID", millFuel.id);
                    cmd.Parameters.AddWithValue("@MillAssessmentID", millFuel.millAssessment.id);
                    cmd.Parameters.AddWithValue("@ID", millFuel.fuel.id);
                    cmd.Parameters.AddWithValue("@TypeID", millFuel.defaultValuePlantation.id);
                    cmd.Parameters.AddWithValue("@DescriptionValue", millFuel.descriptionValue);
                    // The created date goes in as a formatted string, not as a DateTime. The
                    // date-only default above therefore shows up as midnight in this string.
                    cmd.Parameters.AddWithValue("@createdDate", millFuel.createdDate != null ? millFuel.createdDate?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@UserCreatedID", user.id);
                    cmd.Parameters.AddWithValue("@MillId", millFuel.mill != null ? millFuel.mill.id : 0);
                    cmd.Parameters.AddWithValue("@FuelID", millFuel.defaultValuePlantation.id);
                    cmd.Parameters.AddWithValue("@defaultValuePlantationID", millFuel.defaultValuePlantation.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts only when the electricity object and its id are both present; otherwise it
        /// returns without writing or logging. Missing created and modified dates become the
        /// current time, including the time of day, unlike the date-only defaults used by the
        /// supplier methods. Both are sent as yyyy-MM-dd HH:mm:ss strings.
        /// </summary>
        public void InsertMillElectricity(MillElectricity millElectricity, User user)
        {
            try
            {
                if (millElectricity.electricity != null)
                {
                    if (millElectricity.electricity.id != null)
                    {
                        using (OleDbCommand cmd = new OleDbCommand())
                        {
                            if (millElectricity.createdDate == null)
                            {
                                // The default is written back into the caller's object, so a later
                                // save of the same object keeps this timestamp.
                                millElectricity.createdDate = DateTime.Now;
                            }
                            if (millElectricity.modifiedDateTime == null)
                            {
                                millElectricity.modifiedDateTime = DateTime.Now;
                            }

                            cmd.Connection = new OleDbConnection(ConnectionString);
                            cmd.CommandType = CommandType.Text;
                            cmd.CommandText = "Insert into T_GHG_MillElectricity (MillAssessmentID, ID, DescriptionValue, createdDate, modifiedDateTime, MillId, electricityID) values (@MillAssessmentID, @ID, @DescriptionValue, @createdDate, @modifiedDateTime, @MillId, @electricityID)";

                            cmd.Parameters.AddWithValue("@MillAssessmentID", millElectricity.millAssessment.id);
                            cmd.Parameters.AddWithValue("@ID", millElectricity.electricity.id);
                            cmd.Parameters.AddWithValue("@DescriptionValue", millElectricity.descriptionValue);
                            cmd.Parameters.AddWithValue("@createdDate", millElectricity.createdDate != null ? millElectricity.createdDate?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                            cmd.Parameters.AddWithValue("@modifiedDateTime", millElectricity.modifiedDateTime != null ? millElectricity.modifiedDateTime?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                            cmd.Parameters.AddWithValue("@MillId", millElectricity.mill != null ? millElectricity.mill.id : 0);
                            cmd.Parameters.AddWithValue("@electricityID", millElectricity.electricity.id);

                            cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                            cmd.Connection.Close();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Stores one POME status value for a mill assessment. Created and modified times default
        /// to the current time, are written back into the object, and are bound as formatted
        /// strings. A missing mill gives MillId 0.
        /// </summary>
        public void InsertMillPomeStatus(MillPomeStatus millPomeStatus, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (millPomeStatus.createdDate == null)
                    {
                        millPomeStatus.createdDate = DateTime.Now;
                    }
                    if (millPomeStatus.modifiedDateTime == null)
                    {
                        millPomeStatus.modifiedDateTime = DateTime.Now;
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillPOMEStatus (MillAssessmentID, Status, createdDate, modifiedDateTime, MillId) values (@MillAssessmentID, @Status, @createdDate,  @modifiedDateTime, @MillId)";

                    cmd.Parameters.AddWithValue("@MillAssessmentID", millPomeStatus.millAssessment.id);
                    cmd.Parameters.AddWithValue("@Status", millPomeStatus.status);
                    cmd.Parameters.AddWithValue("@createdDate", millPomeStatus.createdDate != null ? millPomeStatus.createdDate?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", millPomeStatus.modifiedDateTime != null ? millPomeStatus.modifiedDateTime?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@MillId", millPomeStatus.mill != null ? millPomeStatus.mill.id : 0);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts one POME entry. ID and pomeID both take the linked pome's id, so millPome.pome
        /// must be set. Dates follow the same now-and-format pattern as InsertMillPomeStatus.
        /// </summary>
        public void InsertMillPome(MillPome millPome, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (millPome.createdDate == null)
                    {
                        millPome.createdDate = DateTime.Now;
                    }
                    if (millPome.modifiedDateTime == null)
                    {
                        millPome.modifiedDateTime = DateTime.Now;
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillPOME (MillAssessmentID, ID, DescriptionValue, createdDate, modifiedDateTime, MillId, pomeID)  values (@MillAssessmentID, @ID, @DescriptionValue, @createdDate, @modifiedDateTime, @MillId, @pomeID)";

                    cmd.Parameters.AddWithValue("@MillAssessmentID", millPome.millAssessment.id);
                    cmd.Parameters.AddWithValue("@ID", millPome.pome.id);
                    cmd.Parameters.AddWithValue("@DescriptionValue", millPome.descriptionValue);
                    cmd.Parameters.AddWithValue("@createdDate", millPome.createdDate != null ? millPome.createdDate?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", millPome.modifiedDateTime != null ? millPome.modifiedDateTime?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@MillId", millPome.mill != null ? millPome.mill.id : 0);
                    cmd.Parameters.AddWithValue("@pomeID", millPome.pome.id);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
        /// <summary>
        /// Inserts one palm kernel shell entry. ID and palmKernelShellID both come from
        /// palmKernelShell.id, a missing description info is stored as a single space, and
        /// CreatedUserID comes from the user argument rather than from the entry.
        /// </summary>
        public void InsetMillPalmKernalShell(MillPalmKernelShell millPalmKernelShell, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (millPalmKernelShell.createdDate == null)
                    {
                        millPalmKernelShell.createdDate = DateTime.Now;
                    }
                    if (millPalmKernelShell.modifiedDateTime == null)
                    {
                        millPalmKernelShell.modifiedDateTime = DateTime.Now;
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillPalmKernelShell (MillAssessmentID, ID, DescriptionValue, DescriptionInfo, createdDate, modifiedDateTime, CreatedUserID, MillId, palmKernelShellID) values (@MillAssessmentID, @ID, @DescriptionValue, @DescriptionInfo, @createdDate, @modifiedDateTime, @CreatedUserID, @MillId, @palmKernelShellID)";

                    cmd.Parameters.AddWithValue("@MillAssessmentID", millPalmKernelShell.millAssessment.id);
                    cmd.Parameters.AddWithValue("@ID", millPalmKernelShell.palmKernelShell.id);
                    cmd.Parameters.AddWithValue("@DescriptionValue", millPalmKernelShell.descriptionValue);
                    cmd.Parameters.AddWithValue("@DescriptionInfo", millPalmKernelShell.descriptionInfo != null ? millPalmKernelShell.descriptionInfo : " ");
                    cmd.Parameters.AddWithValue("@createdDate", millPalmKernelShell.createdDate != null ? millPalmKernelShell.createdDate?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", millPalmKernelShell.modifiedDateTime != null ? millPalmKernelShell.modifiedDateTime?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);
                    cmd.Parameters.AddWithValue("@MillId", millPalmKernelShell.mill != null ? millPalmKernelShell.mill.id : 0);
                    cmd.Parameters.AddWithValue("@palmKernelShellID", millPalmKernelShell.palmKernelShell.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Stores only the assessment ID, the status and the creation time. No mill or user columns
        /// are set by this insert.
        /// </summary>
        public void InsetMillPKCrushingStatus(MillPkCrushingStatus millPkCrushingStatus, User user)
        {

            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (millPkCrushingStatus.createdDate == null)
                    {
                        millPkCrushingStatus.createdDate = DateTime.Now;
                    }

                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillPKCrushingStatus (MillAssessmentID, Status, createdDate) values (@MillAssessmentID, @Status, @createdDate)";

                    cmd.Parameters.AddWithValue("@MillAssessmentID", millPkCrushingStatus.millAssessment.id);
                    cmd.Parameters.AddWithValue("@Status", millPkCrushingStatus.status);
                    // The null branch is unreachable after the default above, so the column always
                    // receives a formatted timestamp.
                    cmd.Parameters.AddWithValue("@createdDate", millPkCrushingStatus.createdDate != null ? millPkCrushingStatus.createdDate?.ToString("yyyy-MM-dd HH:mm:ss") : null);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts one PK crushing entry. ID and pkCrushingID both come from pkCrushing.id, created
        /// and modified times default to the current time, and a missing mill gives MillId 0.
        /// </summary>
        public void InsetMillPKCrushing(MillPkCrushing millPkCrushing, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (millPkCrushing.createdDate == null)
                    {
                        millPkCrushing.createdDate = DateTime.Now;
                    }
                    if (millPkCrushing.modifiedDateTime == null)
                    {
                        millPkCrushing.modifiedDateTime = DateTime.Now;
                    }
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillPKCrushing (MillAssessmentID, ID, DescriptionValue, createdDate, modifiedDateTime, pkCrushingID, CreatedUserID, MillId )  values (@MillAssessmentID, @ID, @DescriptionValue, @createdDate, @modifiedDateTime, @pkCrushingID, @CreatedUserID, @MillId)";

                    cmd.Parameters.AddWithValue("@MillAssessmentID", millPkCrushing.millAssessment.id);
                    cmd.Parameters.AddWithValue("@ID", millPkCrushing.pkCrushing.id);
                    cmd.Parameters.AddWithValue("@DescriptionValue", millPkCrushing.descriptionValue);
                    cmd.Parameters.AddWithValue("@createdDate", millPkCrushing.createdDate != null ? millPkCrushing.createdDate?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", millPkCrushing.modifiedDateTime != null ? millPkCrushing.modifiedDateTime?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@pkCrushingID", millPkCrushing.pkCrushing.id);
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);
                    cmd.Parameters.AddWithValue("@MillId", millPkCrushing.mill != null ? millPkCrushing.mill.id : 0);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as InsetMillPKCrushing, writing to T_GHG_MillExtraction. ID and
        /// extractionID both come from extraction.id, so extraction must be set.
        /// </summary>
        public void InsetMillExtraction(MillExtraction millExtraction, User user)
        {
            try
            {

                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (millExtraction.createdDate == null)
                    {
                        millExtraction.createdDate = DateTime.Now;
                    }
                    if (millExtraction.modifiedDateTime == null)
                    {
                        millExtraction.modifiedDateTime = DateTime.Now;
                    }
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillExtraction (MillAssessmentID, ID, DescriptionValue, createdDate, modifiedDateTime, MillId, CreatedUserID, extractionID)  values (@MillAssessmentID, @ID, @DescriptionValue, @createdDate, @modifiedDateTime, @MillId, @CreatedUserID, @extractionID)";

                    cmd.Parameters.AddWithValue("@MillAssessmentID", millExtraction.millAssessment.id);
                    cmd.Parameters.AddWithValue("@ID", millExtraction.extraction.id);
                    cmd.Parameters.AddWithValue("@DescriptionValue", millExtraction.descriptionValue);
                    cmd.Parameters.AddWithValue("@createdDate", millExtraction.createdDate != null ? millExtraction.createdDate?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", millExtraction.modifiedDateTime != null ? millExtraction.modifiedDateTime?.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    // When mill is null, the conditional yields 0. Otherwise the null-conditional
                    // chain gives the mill's id.
                    cmd.Parameters.AddWithValue("@MillId", millExtraction.mill != null ? millExtraction?.mill?.id : 0);
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);
                    cmd.Parameters.AddWithValue("@extractionID", millExtraction.extraction.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts a supplier's FFB crop production for one assessment year. Total production
        /// passes through getDoubleVal, so a null or unparsable value is stored as 0, and wrefId is
        /// always 1.
        /// </summary>
        public void InsetFFbCropProductionValues(FfbCropProduction ffbCropProduction, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    // Defaults are written back into the caller's object before binding. A null
                    // this-mill production becomes 0.0.
                    if (ffbCropProduction.fFBCropProductionThisMill == null)
                    {
                        ffbCropProduction.fFBCropProductionThisMill = 0.0;
                    }
                    // A null assessmentYear is copied from supplierList.supplier.millAssessment,
                    // which must then be loaded. The next line reads its id without a guard.
                    if (ffbCropProduction.assessmentYear == null)
                    {
                        ffbCropProduction.assessmentYear = ffbCropProduction.supplierList.supplier.millAssessment.assessmentYear;
                    }
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_FFBCropProduction (SupplierListID, AssessmentID, FFBCropProduction, FFBCropProductionThisMill, createdDate, modifiedDateTime, wrefId) values (@SupplierListID, @AssessmentID, @FFBCropProduction, @FFBCropProductionThisMill, @createdDate, @modifiedDateTime, @wrefId)";

                    cmd.Parameters.AddWithValue("@SupplierListID", ffbCropProduction.supplierList.id);
                    cmd.Parameters.AddWithValue("@AssessmentID", ffbCropProduction.assessmentYear.id);
                    cmd.Parameters.AddWithValue("@FFBCropProduction", getDoubleVal(ffbCropProduction.fFBCropProduction));
                    cmd.Parameters.AddWithValue("@FFBCropProductionThisMill", ffbCropProduction.fFBCropProductionThisMill);
                    // Neither date gets a default in this method; both are bound exactly as the
                    // caller set them.
                    cmd.Parameters.AddWithValue("@createdDate", ffbCropProduction.createdDate);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", ffbCropProduction.modifiedDateTime);
                    cmd.Parameters.AddWithValue("@wrefId", 1);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts a supplier list's production for one assessment year. A missing assessment year
        /// stores AssessmentID 0, and production passes through getDoubleVal, so null or
        /// non-numeric values become 0. wrefId is always 1, and neither date is defaulted.
        /// </summary>
        public void InsetSupplierListProductionValues(SupplierProductionValue supplierProductionValue, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_SupplierProductionValue (SupplierListID, AssessmentID, SupplierProduction, createdDate, modifiedDateTime, CreatedUserID, wrefId) values (@SupplierListID, @AssessmentID, @SupplierProduction, @createdDate, @modifiedDateTime, @CreatedUserID, @wrefId)";

                    cmd.Parameters.AddWithValue("@SupplierListID", supplierProductionValue.supplierList.id);
                    cmd.Parameters.AddWithValue("@AssessmentID", supplierProductionValue.assessmentYear != null ? supplierProductionValue.assessmentYear.id : 0);
                    cmd.Parameters.AddWithValue("@SupplierProduction", getDoubleVal(supplierProductionValue.supplierProduction));
                    cmd.Parameters.AddWithValue("@createdDate", supplierProductionValue.createdDate);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", supplierProductionValue.modifiedDateTime);
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);
                    cmd.Parameters.AddWithValue("@wrefId", 1);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Converts any value to a double through its string form. For example, 12.5 gives 12.5 and
        /// "7" gives 7, while null or text that double.Parse rejects gives 0. Both ToString and
        /// double.Parse follow the current culture.
        /// </summary>
        double getDoubleVal(object obj)
        {
            try
            {
                return double.Parse(obj.ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The only insert here that reports its outcome: it returns true once the row is written
        /// and false if any step threw. It writes defaults for a null totalCo2eha, dataSource and
        /// userComment back into the passed object. supplier and its millAssessment must be set,
        /// while a missing mill or supplier type falls back to 0.
        /// </summary>
        public bool InsetSupplierList(SupplierList supplierList, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_SupplierList (SupplierListID, MillID, SupplierID, CompleteDatasetForOutgrower, TotaltCO2eha, TotaltCO2etFFB, [Type], DataSource, UserComment, [%ofOtherLandUse], CreatedUserID, wrefId ) values (@SupplierListID, @MillID, @SupplierID, @CompleteDatasetForOutgrower, @TotaltCO2eha, @TotaltCO2etFFB, @Type, @DataSource, @UserComment, @PofOtherLandUse,  @CreatedUserID, @wrefId )";

                    if (supplierList.totalCo2eha == null)
                    {
                        supplierList.totalCo2eha = 0.0;
                    }

                    if (supplierList.dataSource == null)
                    {
                        supplierList.dataSource = "";
                    }

                    if (supplierList.userComment == null)
                    {
                        supplierList.userComment = "";
                    }

                    cmd.Parameters.AddWithValue("@SupplierListID", supplierList.id);
                    cmd.Parameters.AddWithValue("@MillID", supplierList.supplier.millAssessment.mill != null ? supplierList.supplier.millAssessment.mill.id : 0);
                    cmd.Parameters.AddWithValue("@SupplierID", supplierList.supplier.id);
                    // A missing complete-dataset flag is stored as 1.
                    cmd.Parameters.AddWithValue("@CompleteDatasetForOutgrower", supplierList.completeDataSetForOutGrower.HasValue ? supplierList.completeDataSetForOutGrower : 1);
                    // totalCo2eha was already defaulted to 0.0 above, whereas totalCo2etFfb relies
                    // only on getDoubleVal turning null into 0.
                    cmd.Parameters.AddWithValue("@TotaltCO2eha", getDoubleVal(supplierList.totalCo2eha));
                    cmd.Parameters.AddWithValue("@TotaltCO2etFFB", getDoubleVal(supplierList.totalCo2etFfb));
                    cmd.Parameters.AddWithValue("@Type", supplierList.supplier.supplierType != null ? supplierList.supplier.supplierType.id : 0);
                    cmd.Parameters.AddWithValue("@DataSource", supplierList.dataSource != null ? supplierList.dataSource : "");
                    cmd.Parameters.AddWithValue("@UserComment", supplierList.userComment != null ? supplierList.userComment : "");
                    cmd.Parameters.AddWithValue("@PofOtherLandUse", getDoubleVal(supplierList.percentageOfotherLandUse));
                    cmd.Parameters.AddWithValue("@CreatedUserID", user.id);
                    // wrefId carries desktopGeneratedId, or 0 when there is none.
                    cmd.Parameters.AddWithValue("@wrefId", supplierList.desktopGeneratedId.HasValue ? supplierList.desktopGeneratedId : 0);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
                // Reached only when the insert finished without an exception.
                return true;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        /// <summary>
        /// Inserts the supplier record behind a supplier list. The null replacements below are made
        /// on the caller's supplier object, so they persist after the call; other text fields are
        /// defaulted only in the bound parameter. Country is always blank, and
        /// supplierList.supplier.millAssessment must be set.
        /// </summary>
        public void InsetSupplier(SupplierList supplierList, User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_Supplier (SupplierID, SupplierName, FFBSalesLicense, GroupName, CompanyName, Street, State, Country, PostalCode, CoordinateX, CoordinateY, ContactName, Email, Phone, Fax, ZENBERELMembershipNo, ZENBERELCertifiedStatus, UpdatedUserId,  MillAssessmentID,  supplierTypeID, wrefId) values (@SupplierID, @SupplierName, @FFBSalesLicense, @GroupName, @CompanyName, @Street, @State, @Country, @PostalCode, @CoordinateX, @CoordinateY, @ContactName, @Email, @Phone, @Fax, @ZENBERELMembershipNo, @ZENBERELCertifiedStatus, @UpdatedUserId, @MillAssessmentID,  @supplierTypeID, @wrefId)";

                    if (supplierList.supplier.coordidateX == null)
                    {
                        supplierList.supplier.coordidateX = "";
                    }

                    if (supplierList.supplier.coordidateY == null)
                    {
                        supplierList.supplier.coordidateY = "";
                    }

                    if (supplierList.supplier.contactName == null)
                    {
                        supplierList.supplier.contactName = "";
                    }

                    if (supplierList.supplier.fax == null)
                    {
                        supplierList.supplier.fax = "";
                    }

                    if (supplierList.supplier.zenberelMembershipNo == null)
                    {
                        supplierList.supplier.zenberelMembershipNo = "";
                    }

                    cmd.Parameters.AddWithValue("@SupplierID", supplierList.supplier.id);
                    cmd.Parameters.AddWithValue("@SupplierName", supplierList.supplier.supplierName);
                    cmd.Parameters.AddWithValue("@FFBSalesLicense", supplierList.supplier.ffbSalesLicense != null ? supplierList.supplier.ffbSalesLicense : "");
                    cmd.Parameters.AddWithValue("@GroupName", supplierList.supplier.groupName != null ? supplierList.supplier.groupName : "");
                    cmd.Parameters.AddWithValue("@CompanyName", supplierList.supplier.companyName != null ? supplierList.supplier.companyName : "");
                    cmd.Parameters.AddWithValue("@Street", supplierList.supplier.street != null ? supplierList.supplier.street : "");
                    // The null-conditional chain lets a supplier without a state object store an
                    // empty state name instead of throwing.
                    cmd.Parameters.AddWithValue("@State", supplierList.supplier?.state?.stateName != null ? supplierList.supplier?.state?.stateName : "");
                    cmd.Parameters.AddWithValue("@Country", "");
                    cmd.Parameters.AddWithValue("@PostalCode", supplierList.supplier.postalCode != null ? supplierList.supplier.postalCode : "");
                    cmd.Parameters.AddWithValue("@CoordinateX", supplierList.supplier.coordidateX != null ? supplierList.supplier.coordidateX : "");
                    cmd.Parameters.AddWithValue("@CoordinateY", supplierList.supplier.coordidateY != null ? supplierList.supplier.coordidateY : "");
                    cmd.Parameters.AddWithValue("@ContactName", supplierList.supplier.contactName != null ? supplierList.supplier.contactName : "");
                    cmd.Parameters.AddWithValue("@Email", supplierList.supplier.email != null ? supplierList.supplier.email : "");
                    cmd.Parameters.AddWithValue("@Phone", supplierList.supplier.phone != null ? supplierList.supplier.phone : "");
                    cmd.Parameters.AddWithValue("@Fax", supplierList.supplier.fax != null ? supplierList.supplier.fax : "");
                    cmd.Parameters.AddWithValue("@ZENBERELMembershipNo", supplierList.supplier.zenberelMembershipNo != null ? supplierList.supplier.zenberelMembershipNo : "");
                    cmd.Parameters.AddWithValue("@ZENBERELCertifiedStatus", supplierList.supplier.zenberelCertfiedStatus.HasValue ? supplierList.supplier.zenberelCertfiedStatus : 0);
                    cmd.Parameters.AddWithValue("@UpdatedUserId", user.id);
                    cmd.Parameters.AddWithValue("@MillAssessmentID", supplierList.supplier.millAssessment.id);
                    // A missing supplier type falls back to 1 here but to 0 in InsetSupplierList,
                    // so the two tables can disagree for the same supplier.
                    cmd.Parameters.AddWithValue("@supplierTypeID", supplierList.supplier.supplierType != null ? supplierList.supplier.supplierType.id : 1);
                    cmd.Parameters.AddWithValue("@wrefId", supplierList.supplier.desktopGeneratedId.HasValue ? supplierList.supplier.desktopGeneratedId : 0);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts a mill assessment row and generates its ID when none is given. mill and
        /// assessmentYear must both be set, and the same assessment year id fills both AssessmentID
        /// and assessmentYearID.
        /// </summary>
        public void InsetMillAssessment(MillAssessment millAssessment)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_MillAssessment (MillAssessmentID, MillID, AssessmentID, AssessmentStatus, [Value], createdDate,  assessmentYearID) values  (@MillAssessmentID, @MillID, @AssessmentID, @AssessmentStatus, @Value, @createdDate,  @assessmentYearID)";

                    if (millAssessment.createdDate == null)
                    {
                        millAssessment.createdDate = DateTime.Now;
                    }
                    millAssessment.modifiedDateTime = DateTime.Now;
                    // A null value is stored as 0.0 and is also left on the object.
                    if (millAssessment.value == null)
                    {
                        millAssessment.value = 0.0;
                    }
                    MillService ser = new MillService();

                    if (millAssessment.id == null)
                    {
                        // The new ID is GetMaxMillAssessmentID plus one, so 17 gives 18. It is
                        // written back to millAssessment.id so the caller can use it afterwards.
                        millAssessment.id = ser.GetMaxMillAssessmentID() + 1;
                    }
                    cmd.Parameters.AddWithValue("@MillAssessmentID", millAssessment.id);
                    cmd.Parameters.AddWithValue("@MillID", millAssessment.mill.id);
                    cmd.Parameters.AddWithValue("@AssessmentID", millAssessment.assessmentYear.id);
                    cmd.Parameters.AddWithValue("@AssessmentStatus", millAssessment.assessmentStatus);
                    cmd.Parameters.AddWithValue("@Value", millAssessment.value);
                    cmd.Parameters.AddWithValue("@createdDate", millAssessment.createdDate);
                    cmd.Parameters.AddWithValue("@assessmentYearID", millAssessment.assessmentYear.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Adds the assessment year of a mill assessment only when AssessmentYearExists returns 0
        /// for that year number, so a call for a year already present writes nothing. Created and
        /// modified dates are bound exactly as the year object holds them.
        /// </summary>
        public void InsetAssessmentYear(MillAssessment millAssessment)
        {
            try
            {
                assessmentAccess = new AssessmentAccess();
                // The year number is parsed from its string form. A value that int.Parse rejects
                // throws and is logged, and nothing is inserted.
                if (assessmentAccess.AssessmentYearExists(int.Parse(millAssessment.assessmentYear.assessmentYear.ToString())) == 0)
                {
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        // Starts at 1 and keeps that value unless the whole chain down to
                        // createdBy.id is non-null.
                        Nullable<long> userId = 1;
                        if (millAssessment != null && millAssessment.assessmentYear != null && millAssessment.assessmentYear.createdBy != null && millAssessment.assessmentYear.createdBy.id != null)
                        {
                            userId = millAssessment?.assessmentYear?.createdBy?.id;
                        }
                        cmd.Connection = new OleDbConnection(ConnectionString);
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "Insert into T_GHG_AssessmentYear (AssessmentID, AssessmentYear, createdDate, modifiedDateTime, CreatedUserID) values  (@AssessmentID, @AssessmentYear, @createdDate, @modifiedDateTime, @CreatedUserID)";
                        cmd.Parameters.AddWithValue("@AssessmentID", millAssessment.assessmentYear.id);
                        cmd.Parameters.AddWithValue("@AssessmentYear", millAssessment.assessmentYear.assessmentYear);
                        cmd.Parameters.AddWithValue("@createdDate", millAssessment.assessmentYear.createdDate);
                        cmd.Parameters.AddWithValue("@modifiedDateTime", millAssessment.assessmentYear.modifiedDateTime);
                        cmd.Parameters.AddWithValue("@CreatedUserID", userId);

                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                    }

                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Inserts a mill record tied to an account. GroupID is the account id, and both
        /// CompanyName and GroupName use the account name. Fixed values mark the row: databaseType
        /// 1, IsMill 1 and an empty GroupManager. State and country names default to empty, the
        /// ZENBEREL certified status defaults to 1, and LastModifiedAt is always the moment of the
        /// call.
        /// </summary>
        public void InsertMill(Mill mill, User user, AccountDetails accountDetails)
        {
            try
            {
            
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (mill.createdDate == null)
                    {
                        mill.createdDate = DateTime.Now;
                    }
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_Mill ( databaseType, MillID, MillName, GroupID, CompanyName, PalmGHGOption, Street, District, State, Country, PostalCode, CoordinateX, CoordinateY, ContactName, Email, Phone, Fax, ZENBERELMembershipNo, ZENBERELCertifiedStatus, GroupName, GroupManager, IsMill, UpdatedUserId, LastModifiedAt, millCode, createdDate, createdTime ) values  ( @databaseType, @MillID, @MillName, @GroupID, @CompanyName, @PalmGHGOption, @Street, @District, @State, @Country, @PostalCode, @CoordinateX, @CoordinateY, @ContactName, @Email, @Phone, @Fax, @ZENBERELMembershipNo, @ZENBERELCertifiedStatus, @GroupName, @GroupManager, @IsMill, @UpdatedUserId, @LastModifiedAt, @millCode, @createdDate, @createdTime )";

                    if (mill.modifiedDateTime == null)
                    {
                        mill.modifiedDateTime = DateTime.Now;
                    }
                    
                    cmd.Parameters.AddWithValue("@databaseType", 1);
                    cmd.Parameters.AddWithValue("@MillID", mill.id);
                    cmd.Parameters.AddWithValue("@MillName", mill.millName);
                    cmd.Parameters.AddWithValue("@GroupID", accountDetails.id);
                    cmd.Parameters.AddWithValue("@CompanyName", accountDetails.accountName);
                    cmd.Parameters.AddWithValue("@PalmGHGOption", mill.palmGhgoption);
                    cmd.Parameters.AddWithValue("@Street", mill.street != null ? mill.street : "");
                    cmd.Parameters.AddWithValue("@District", mill.district != null ? mill.district : "");
                    // The mill != null test cannot fail at this point, because mill.street was
                    // already read above. The null-conditional part is what handles a missing
                    // state or country object.
                    cmd.Parameters.AddWithValue("@State", mill != null && mill.state?.stateName != null ? mill?.state?.stateName : "");
                    cmd.Parameters.AddWithValue("@Country", mill != null && mill.country?.countryName != null ? mill?.country?.countryName : "");
                    cmd.Parameters.AddWithValue("@PostalCode", mill.postalCode != null ? mill.postalCode : "");
                    cmd.Parameters.AddWithValue("@CoordinateX", mill.coordinateX != null ? mill.coordinateX : "");
                    cmd.Parameters.AddWithValue("@CoordinateY", mill.coordinateY != null ? mill.coordinateY : "");
                    cmd.Parameters.AddWithValue("@ContactName", mill.contactName != null ? mill.contactName : "");
                    cmd.Parameters.AddWithValue("@Email", mill.email != null ? mill.email : "");
                    cmd.Parameters.AddWithValue("@Phone", mill.phoneNumber != null ? mill.phoneNumber : "");
                    cmd.Parameters.AddWithValue("@Fax", mill.fax != null ? mill.fax : "");
                    cmd.Parameters.AddWithValue("@ZENBERELMembershipNo", mill.zenberelMembershipNumber != null ? mill.zenberelMembershipNumber : "");
                    cmd.Parameters.AddWithValue("@ZENBERELCertifiedStatus", (mill.zenberelCertifiedStatus) ?? 1);
                    cmd.Parameters.AddWithValue("@GroupName", accountDetails.accountName != null ? accountDetails.accountName : "");
                    cmd.Parameters.AddWithValue("@GroupManager", "");
                    cmd.Parameters.AddWithValue("@IsMill", 1);
                    cmd.Parameters.AddWithValue("@UpdatedUserId", user.id);
                    cmd.Parameters.AddWithValue("@LastModifiedAt", DateTime.Now);
                    cmd.Parameters.AddWithValue("@millCode", mill.millCode);
                    cmd.Parameters.AddWithValue("@createdDate", mill.createdDate);
                    // createdTime receives the same value as createdDate, which includes the time
                    // of day when it was defaulted from DateTime.Now.
                    cmd.Parameters.AddWithValue("@createdTime", mill.createdDate);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Replaces a user's password using user.randomPassword, for the row whose ID is user.id.
        /// The same text goes into paswordTxt and randomPassword, and its MD5Hash goes into
        /// password. A null randomPassword makes MD5Hash throw, which is logged, and the row stays
        /// unchanged.
        /// </summary>
        public void UpdateUserPassword(User user)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "update  T_GHG_User set [paswordTxt] = @paswordTxt, [randomPassword] = @randomPassword, [password] = @password where ID = @ID";
                    
                    cmd.Parameters.AddWithValue("@paswordTxt", user.randomPassword);
                    cmd.Parameters.AddWithValue("@randomPassword", user.randomPassword);
                    cmd.Parameters.AddWithValue("@password", MD5Hash(user.randomPassword));
                    cmd.Parameters.AddWithValue("@ID", user.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Inserts a user whose password column holds MD5Hash of randomPassword, while paswordTxt
        /// keeps randomPassword itself, matching UpdateUserPassword. A missing createdDate becomes
        /// the current time and also fills lastModifiedDate. Null first or last names become a
        /// single space.
        /// </summary>
        public void InsertUser(User user)
        {
            try
            {
                Nullable<long> profile = 1;
                if (user != null && user.profile != null)
                {
                    // profileId defaults to 1 when there is no profile. When a profile exists but
                    // its id is null, profileId is bound as null rather than 1.
                    profile = user.profile?.id;
                }
                if (user.createdDate == null)
                {
                    user.createdDate = DateTime.Now;
                }
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    // A missing sfGeneratedId is replaced by a fixed fallback string.
                    string sfGeneratedId = user.sfGeneratedId != null ? user.sfGeneratedId : "122";
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_User (ID, email, userName, firstName, lastName, [password], profileId, sfGeneratedId, createdDate, lastModifiedDate, paswordTxt ) values  (@ID, @email, @userName, @firstName, @lastName, @password, @profileId, @sfGeneratedId, @createdDate, @lastModifiedDate, @paswordTxt )";

                    cmd.Parameters.AddWithValue("@ID", user.id);
                    cmd.Parameters.AddWithValue("@email", user.email);
                    cmd.Parameters.AddWithValue("@userName", user.login);
                    cmd.Parameters.AddWithValue("@firstName", user.firstName != null ? user.firstName : " ");
                    cmd.Parameters.AddWithValue("@lastName", user.lastName != null ? user.lastName : " ");
                    cmd.Parameters.AddWithValue("@password", MD5Hash(user.randomPassword));
                    cmd.Parameters.AddWithValue("@profileId", profile);
                    cmd.Parameters.AddWithValue("@sfGeneratedId", sfGeneratedId);
                    cmd.Parameters.AddWithValue("@createdDate", user.createdDate);
                    cmd.Parameters.AddWithValue("@lastModifiedDate", user.createdDate);
                    cmd.Parameters.AddWithValue("@paswordTxt", user.randomPassword);


                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Inserts an account as a group. Type is fixed to 'Group' inside the SQL itself, and
        /// AssessmentYear is always 0. Missing created and modified dates become today at midnight
        /// and are written back into accountDetails. createdBy must be set, because it supplies
        /// CreatedUserID.
        /// </summary>
        public void InsertGroup(AccountDetails accountDetails)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    if (accountDetails.modifiedDateTime == null)
                    {
                        accountDetails.modifiedDateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                    if (accountDetails.createdDate == null)
                    {
                        accountDetails.createdDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "Insert into T_GHG_Group (GroupID, GroupName, AssessmentYear, groupCode,createdDate, modifiedDateTime, CreatedUserID, Type) values (@GroupID, @GroupName, @AssessmentYear, @groupCode, @createdDate, @modifiedDateTime, @CreatedUserID, 'Group')";

                    cmd.Parameters.AddWithValue("@GroupID", accountDetails.id);
                    cmd.Parameters.AddWithValue("@GroupName", accountDetails.accountName);
                    cmd.Parameters.AddWithValue("@AssessmentYear", 0);
                    cmd.Parameters.AddWithValue("@groupCode", accountDetails.accountCode);
                    cmd.Parameters.AddWithValue("@createdDate", accountDetails.createdDate);
                    cmd.Parameters.AddWithValue("@modifiedDateTime", accountDetails.modifiedDateTime);
                    cmd.Parameters.AddWithValue("@CreatedUserID", accountDetails.createdBy.id);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// Hashes the UTF-8 bytes of input with MD5 and returns the 16-byte digest as 32 lowercase
        /// hex characters. There is no catch here, so a null input throws straight to the caller.
        /// </summary>
        public string MD5Hash(string input)
        {
            StringBuilder hash = new StringBuilder();
            System.Security.Cryptography.MD5CryptoServiceProvider md5provider = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bytes = md5provider.ComputeHash(new UTF8Encoding().GetBytes(input));

            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte becomes exactly two lowercase hex digits with any leading zero kept,
                // so 10 becomes "0a" and 255 becomes "ff".
                hash.Append(bytes[i].ToString("x2"));
            }
            return hash.ToString();
        }
        #endregion
    }
}
