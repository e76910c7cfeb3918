/*
 * Reads mill, supplier and assessment records from an OleDb database into the web model objects,
 * one public reader per kind of record. Every reader sends one parameterised query through fill
 * and turns each column with the str, dbl, lng and date converters. It rebuilds parent objects
 * with millAssessmentById and supplierListById, which run further queries for the mill, supplier
 * and assessment year. No state is kept between calls apart from the inherited ConnectionString.
 * Each reader catches its own exceptions, writes them to the console and returns what it had
 * built, or null or an empty table.
 */
using GarveLin.Data.DataModel.WebIntegration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.DataAccess.WebIntegration
{
    /// <summary>
    /// Reads the working database back into the web models for a push. Each read fills the fields
    /// that WIGroupService writes on a pull, so what is pushed can be inserted again by a pull.
    /// A failing read is logged and gives what was read so far, as WIGroupService does for writes.
    /// </summary>
    public class WIPushService : ConnectionAccess
    {
        #region users and mills
        /// <summary>
        /// Runs one query for all users ordered by ID and builds one User per row. Only the profile
        /// id is filled, not the rest of the profile. If a row fails to convert, the users before
        /// it are still returned.
        /// </summary>
        public List<User> allUsers()
        {
            List<User> users = new List<User>();
            try
            {
                foreach (DataRow row in fill("select * from T_GHG_User order by ID").Rows)
                {
                    users.Add(new User
                    {
                        id = lng(row["ID"]),
                        login = str(row["userName"]),
                        email = str(row["email"]),
                        firstName = str(row["firstName"]),
                        lastName = str(row["lastName"]),
                        paswordTxt = str(row["paswordTxt"]),
                        // The pull keeps the web password as paswordTxt; it is sent back for the token.
                        randomPassword = str(row["paswordTxt"]),
                        profile = new Profile { id = lng(row["profileId"]) },
                        sfGeneratedId = str(row["sfGeneratedId"]),
                        createdDate = date(row["createdDate"]),
                        lastModifiedDate = date(row["lastModifiedDate"])
                    });
                }
            }
            catch (Exception ex)
            {
                // The exception is written out and not rethrown. A caller therefore cannot tell a
                // failed read from a short one; both give a list that stops where the reading
                // stopped.
                Console.WriteLine(ex);
            }
            return users;
        }

        /// <summary>
        /// The mills a user last updated, as the pull records the pulling user on each mill.
        /// </summary>
        public List<UserMillMappingBySF> millMappingSfByUser(long? userId)
        {
            List<UserMillMappingBySF> mappings = new List<UserMillMappingBySF>();
            try
            {
                // A null userId is sent as DBNull, and a SQL comparison with NULL matches no row,
                // so a null id gives an empty list. Each row becomes a full Mill through toMill;
                // the mapping carries no assessment.
                foreach (DataRow row in fill("select * from T_GHG_Mill where UpdatedUserId = @UpdatedUserId order by MillID", "@UpdatedUserId", userId).Rows)
                {
                    // assigedTo holds only the id that was passed in. The user's other fields stay
                    // unset.
                    mappings.Add(new UserMillMappingBySF { mill = toMill(row), assigedTo = new User { id = userId } });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return mappings;
        }

        /// <summary>
        /// Every mill assessment of the working database: a pull replaces the database with the
        /// assessment it fetches, so the whole of it is the current assessment.
        /// </summary>
        public List<MillAssessment> currentMillAssessment()
        {
            List<MillAssessment> millAssessments = new List<MillAssessment>();
            try
            {
                // Each row passed to toMillAssessment runs two more queries, for its mill and its
                // assessment year. Three assessments therefore cost 1 + 2 × 3 = 7 queries. A
                // failure in any of them ends the loop at that row.
                foreach (DataRow row in fill("select * from T_GHG_MillAssessment order by MillAssessmentID").Rows)
                {
                    millAssessments.Add(toMillAssessment(row));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return millAssessments;
        }
        #endregion

        #region suppliers
        /// <summary>
        /// The supplier's createdBy comes from the row's UpdatedUserId, and from userId when that
        /// column is empty.
        /// </summary>
        public List<Supplier> suppliersByMillAssessment(long? millAssessmentId, int userId)
        {
            List<Supplier> suppliers = new List<Supplier>();
            try
            {
                // The assessment is read once and shared by reference among all suppliers.
                // millAssessmentById never returns null: when the assessment is missing, the
                // suppliers get a placeholder that carries only its id.
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from T_GHG_Supplier where MillAssessmentID = @MillAssessmentID order by SupplierID", "@MillAssessmentID", millAssessmentId).Rows)
                {
                    suppliers.Add(toSupplier(row, millAssessment, userId));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return suppliers;
        }

        /// <summary>
        /// Builds the supplier lists of an assessment and attaches each list to its full supplier.
        /// The suppliers come from suppliersByMillAssessment, so they carry the shared assessment
        /// as well.
        /// </summary>
        public List<SupplierList> suppliersListByMillAssessment(long? millAssessmentId, int userId)
        {
            List<SupplierList> supplierLists = new List<SupplierList>();
            try
            {
                // Maps supplier id to supplier so that each list row can find its supplier without
                // another query. If two suppliers have the same id, the later one replaces the
                // earlier one.
                Dictionary<long?, Supplier> suppliers = new Dictionary<long?, Supplier>();
                foreach (Supplier supplier in suppliersByMillAssessment(millAssessmentId, userId))
                {
                    suppliers[supplier.id] = supplier;
                }
                // The inner join keeps only lists whose supplier belongs to this assessment. The
                // SupplierID of each row should therefore be among the keys read just above.
                foreach (DataRow row in fill("select l.* from T_GHG_SupplierList l inner join T_GHG_Supplier s on l.SupplierID = s.SupplierID where s.MillAssessmentID = @MillAssessmentID order by l.SupplierListID", "@MillAssessmentID", millAssessmentId).Rows)
                {
                    // The indexer throws if a SupplierID is not in the map or is null. The catch
                    // then returns only the lists built before that row.
                    supplierLists.Add(toSupplierList(row, suppliers[lng(row["SupplierID"])], userId));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return supplierLists;
        }

        /// <summary>
        /// supplierListId is resolved once through supplierListById, which costs up to five
        /// queries: the list, its supplier, the assessment, the mill and the year. Every value then
        /// refers to that same SupplierList instance. The values come in AssessmentID order.
        /// </summary>
        public List<SupplierProductionValue> supplierProductionValueByMillAssessment(long? supplierListId, int userId, long? desktopGeneratedId)
        {
            List<SupplierProductionValue> values = new List<SupplierProductionValue>();
            try
            {
                // userId is passed down, so a list or supplier with no creator column falls back
                // to this user.
                SupplierList supplierList = supplierListById(supplierListId, userId);
                foreach (DataRow row in fill("select * from T_GHG_SupplierProductionValue where SupplierListID = @SupplierListID order by AssessmentID", "@SupplierListID", supplierListId).Rows)
                {
                    values.Add(new SupplierProductionValue
                    {
                        supplierProduction = dbl(row["SupplierProduction"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        supplierList = supplierList,
                        createdBy = user(row["CreatedUserID"], userId),
                        assessmentYear = new AssessmentYear { id = lng(row["AssessmentID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// A null user is passed to supplierListById, so a list or supplier with no creator column
        /// ends up with a createdBy whose id is null.
        /// </summary>
        public List<FfbCropProduction> ffbCropProductionValueBySupplierList(long? supplierListId, long? desktopGeneratedId)
        {
            List<FfbCropProduction> values = new List<FfbCropProduction>();
            try
            {
                // A supplier list id with no row gives a SupplierList that carries only the id;
                // the production rows are still read for it.
                SupplierList supplierList = supplierListById(supplierListId, null);
                foreach (DataRow row in fill("select * from T_GHG_FFBCropProduction where SupplierListID = @SupplierListID order by AssessmentID", "@SupplierListID", supplierListId).Rows)
                {
                    values.Add(new FfbCropProduction
                    {
                        fFBCropProduction = dbl(row["FFBCropProduction"]),
                        fFBCropProductionThisMill = dbl(row["FFBCropProductionThisMill"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        assessmentYear = new AssessmentYear { id = lng(row["AssessmentID"]) },
                        supplierList = supplierList
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Reads the oil mills of a supplier list in FFBOilMillID order. All of them share the one
        /// SupplierList built by supplierListById.
        /// </summary>
        public List<FfboilMill> ffbOilMillBySupplierList(long? supplierListId, long? desktopGeneratedId)
        {
            List<FfboilMill> oilMills = new List<FfboilMill>();
            try
            {
                SupplierList supplierList = supplierListById(supplierListId, null);
                foreach (DataRow row in fill("select * from T_GHG_FFBOilMill where SupplierListID = @SupplierListID order by FFBOilMillID", "@SupplierListID", supplierListId).Rows)
                {
                    oilMills.Add(toOilMill(row, supplierList));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return oilMills;
        }

        /// <summary>
        /// The latest year's value of one oil mill, with the oil mill itself; null when the oil mill
        /// is not found.
        /// </summary>
        public FfboilMillValue ffbOilMillValue(long? id)
        {
            try
            {
                // Looks up the oil mill first, so that the result can carry the mill even when it
                // has no values.
                DataTable oilMill = fill("select * from T_GHG_FFBOilMill where FFBOilMillID = @FFBOilMillID", "@FFBOilMillID", id);
                // A missing oil mill gives null. This is the same null the catch returns on an
                // error.
                if (oilMill.Rows.Count == 0) return null;
                // The supplier list is taken from the oil mill's own SupplierListID column, not
                // from a caller's argument.
                FfboilMillValue value = new FfboilMillValue { ffboilMill = toOilMill(oilMill.Rows[0], supplierListById(lng(oilMill.Rows[0]["SupplierListID"]), null)) };
                // Because the order is descending, Rows[0] is the row with the highest
                // AssessmentID. With values for assessments 3 and 5, only the value for 5 is
                // returned.
                DataTable values = fill("select * from T_GHG_FFBOilMillValue where FFBOilMillID = @FFBOilMillID order by AssessmentID desc", "@FFBOilMillID", id);
                if (values.Rows.Count > 0)
                {
                    DataRow row = values.Rows[0];
                    value.ffboilMillvalue = dbl(row["FFBOilMillValue"]);
                    value.createdDate = date(row["createdDate"]);
                    value.createdBy = user(row["CreatedUserID"], null);
                    value.assessmentYear = new AssessmentYear { id = lng(row["AssessmentID"]) };
                    // The mill is set only when the value row names one. Otherwise the field stays
                    // null and no Mill with an empty id is built.
                    value.mill = lng(row["MillId"]) != null ? new Mill { id = lng(row["MillId"]) } : null;
                }
                // When there are no value rows, only ffboilMill is set and the value fields keep
                // their defaults.
                return value;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as the oil mills: one shared SupplierList, and the centres in
        /// FFBCollectionCenterID order.
        /// </summary>
        public List<FfbCollectionCenter> ffbCollectionCenterBySupplierList(long? supplierListId, long? desktopGeneratedId)
        {
            List<FfbCollectionCenter> collectionCenters = new List<FfbCollectionCenter>();
            try
            {
                SupplierList supplierList = supplierListById(supplierListId, null);
                foreach (DataRow row in fill("select * from T_GHG_FFBCollectionCenter where SupplierListID = @SupplierListID order by FFBCollectionCenterID", "@SupplierListID", supplierListId).Rows)
                {
                    collectionCenters.Add(toCollectionCenter(row, supplierList));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return collectionCenters;
        }

        /// <summary>
        /// The latest year's value of one collection centre, with the centre itself; null when the
        /// centre is not found.
        /// </summary>
        public FfbCollectionCenterValue ffbCollectionCenterValue(long? id)
        {
            try
            {
                DataTable center = fill("select * from T_GHG_FFBCollectionCenter where FFBCollectionCenterID = @FFBCollectionCenterID", "@FFBCollectionCenterID", id);
                // A missing centre gives null, the same as a failed read. The caller cannot tell
                // the two apart.
                if (center.Rows.Count == 0) return null;
                FfbCollectionCenterValue value = new FfbCollectionCenterValue { ffbCollectionCenter = toCollectionCenter(center.Rows[0], supplierListById(lng(center.Rows[0]["SupplierListID"]), null)) };
                // The descending AssessmentID order puts the newest value first. Only the amount
                // and the year are copied from it; its dates and creator are not.
                DataTable values = fill("select * from T_GHG_FFBCollectionCenterValue where FFBCollectionCenterID = @FFBCollectionCenterID order by AssessmentID desc", "@FFBCollectionCenterID", id);
                if (values.Rows.Count > 0)
                {
                    value.ffbCollectionCenterVal = dbl(values.Rows[0]["FFBCollectionCenterValue"]);
                    value.assessmentYear = new AssessmentYear { id = lng(values.Rows[0]["AssessmentID"]) };
                }
                return value;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the planting rows of a supplier list. The previous-land-use and peat columns are
        /// turned into references to default-value rows, not copied as plain numbers.
        /// </summary>
        public List<FfbPlantingData> ffbPlantingDataBySupplierList(long? supplierListId, int userId, long? desktopGeneratedId)
        {
            List<FfbPlantingData> plantingData = new List<FfbPlantingData>();
            try
            {
                SupplierList supplierList = supplierListById(supplierListId, userId);
                foreach (DataRow row in fill("select * from T_GHG_FFBPlantingData where SupplierListID = @SupplierListID order by PlantingDataID", "@SupplierListID", supplierListId).Rows)
                {
                    // The value chooses which of the two category fields is set. null sets
                    // neither. 100 sets only the admin field. 101 sets only the user field,
                    // because a null comparison in C# is false.
                    long? previousLU = lng(row["PreviousLU"]);
                    // The row holds the id of one of the assessment's four peat rows; the pull takes
                    // that row by its place among the four (id % 4, 0 as 4), so its place is sent.
                    long? peat = lng(row["PeatDefaultValue"]);
                    // Worked values for the peat place: id 7 gives 7 % 4 = 3; id 8 gives 0, which
                    // is sent as 4; id 5 gives 1. A null peat id gives a null place, because long?
                    // arithmetic carries the null through.
                    plantingData.Add(new FfbPlantingData
                    {
                        id = lng(row["PlantingDataID"]),
                        fieldId = str(row["FieldID"]),
                        grossHa = dbl(row["GrossHa"]),
                        conservationHa = dbl(row["ConservationHa"]),
                        otherLU = dbl(row["OtherLU"]),
                        plantedArea = dbl(row["PlantedArea"]),
                        previousLU = previousLU,
                        yearPlanted = lng(row["YearPlanted"]),
                        percentageOfPeat = dbl(row["%Peat"]),
                        percentageOfMineral = dbl(row["%Mineral"]),
                        peatManagementValue = dbl(row["PeatManagementValue"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        supplierList = supplierList,
                        createdBy = user(row["CreatedUserId"], userId),
                        ffbConservationType = new FfbConservationType { id = lng(row["ConservationType"]) },
                        defaultValuePeatForAdmin = new DefaultValuePeatForAdmin { id = peat % 4 == 0 ? 4 : peat % 4 },
                        // Categories above 100 are the user's own, the rest the admin defaults.
                        defaultValuePreviousLandUseCategoryForAdmin = previousLU != null && previousLU <= 100 ? new DefaultValuePreviousLandUseCategoryForAdmin { id = previousLU } : null,
                        defaultValuePreviousLandUseCategoryForUser = previousLU > 100 ? new DefaultValuePreviousLandUseCategoryForUser { id = previousLU } : null
                    });
                }
            }
            catch (Exception ex)
            {
                // Rows after a failing one are dropped, and the rows already built are returned.
                Console.WriteLine(ex);
            }
            return plantingData;
        }

        /// <summary>
        /// One entry for each fertiliser consumption of the supplier list, with its source and its
        /// latest year's quantity, as the pull inserts a source, a consumption and a value for each.
        /// </summary>
        public List<FfbFertiliserSource> ffbFertilizerBySupplierList(long? supplierListId, int userId)
        {
            // One entry per consumption row. The source fields are repeated when several
            // consumptions share a source.
            List<FfbFertiliserSource> sources = new List<FfbFertiliserSource>();
            try
            {
                SupplierList supplierList = supplierListById(supplierListId, userId);
                // Holds the consumption ids already taken, so that only the first joined row of
                // each consumption is used.
                HashSet<long?> consumptions = new HashSet<long?>();
                // The inner join pairs each consumption with its source. The left join adds its
                // yearly values, or one row with a null value when it has none. Ordering by
                // consumption, then AssessmentID descending, puts the newest value first in each
                // group.
                foreach (DataRow row in fill("select s.*, c.FertiliserConsumptionID, c.FertiliserType, v.FertiliserConsumptionValue from (T_GHG_FFBFertiliserConsumption c inner join T_GHG_FFBFertiliserSource s on c.FertiliserSourceID = s.FertiliserSourceID) left join T_GHG_FFBFertiliserConsumptionValue v on v.FertiliserConsumptionID = c.FertiliserConsumptionID where c.SupplierListID = @SupplierListID order by c.FertiliserConsumptionID, v.AssessmentID desc", "@SupplierListID", supplierListId).Rows)
                {
                    // HashSet.Add returns false for an id already seen, so the later rows are
                    // skipped. For example, consumption 12 with values for assessments 4 and 2
                    // gives rows (12, 4) and (12, 2), and only the value for 4 is kept.
                    if (!consumptions.Add(lng(row["FertiliserConsumptionID"]))) continue;
                    // A null type gives typeId 0 and leaves both default-fertiliser fields null. A
                    // missing value gives value 0.
                    long? type = lng(row["FertiliserType"]);
                    sources.Add(new FfbFertiliserSource
                    {
                        id = lng(row["FertiliserSourceID"]),
                        fertiliserSourceName = str(row["FertiliserSourceName"]),
                        originPort = str(row["OriginPort"]),
                        localPort = str(row["LocalPort"]),
                        fertiliserStorage = str(row["FertiliserStorage"]),
                        shippingDistance = dbl(row["ShippingDistance"]),
                        roadTransportDistance = dbl(row["RoadTransportDistance"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        createdBy = user(row["CreatedUserId"], userId),
                        mill = new Mill { id = lng(row["MillID"]) },
                        supplierList = supplierList,
                        typeId = type ?? 0,
                        value = dbl(row["FertiliserConsumptionValue"]) ?? 0,
                        // Fertilisers above 100 are the user's own, the rest the admin defaults.
                        defaultValueFertiliserForAdmin = type != null && type <= 100 ? new DefaultValueFertiliserForAdmin { id = type } : null,
                        defaultValueFertiliserForUser = type > 100 ? new DefaultValueFertiliserForUser { id = type } : null
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return sources;
        }

        /// <summary>
        /// The sources already stored for the supplier list and mill under that name; the pull
        /// inserts a source only when this is empty. An error gives an empty table.
        /// </summary>
        public DataTable ffbFertilizerBySupplierListAndMillId(long? supplierListId, long? millId, string fertiliserSourceName)
        {
            try
            {
                // The three pairs are given in the same order as their markers in the SQL, which
                // matters because OleDb binds parameters by position.
                return fill("select * from T_GHG_FFBFertiliserSource where SupplierListId = @SupplierListId and MillID = @MillID and FertiliserSourceName = @FertiliserSourceName",
                    "@SupplierListId", supplierListId, "@MillID", millId, "@FertiliserSourceName", fertiliserSourceName);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // An error gives the same empty table as no match, so it reads the same as a
                // source that is not stored.
                return new DataTable();
            }
        }

        /// <summary>
        /// Each field-fuel row becomes an FfbfieldFuel through toFieldFuel. All of them share the
        /// supplier list resolved once above.
        /// </summary>
        public List<FfbfieldFuel> ffbFieldFuelBySupplierList(long? supplierListId, int userId)
        {
            List<FfbfieldFuel> fieldFuels = new List<FfbfieldFuel>();
            try
            {
                SupplierList supplierList = supplierListById(supplierListId, userId);
                foreach (DataRow row in fill("select * from T_GHG_FFBFieldFuel where SupplierListID = @SupplierListID order by FieldFuelID", "@SupplierListID", supplierListId).Rows)
                {
                    fieldFuels.Add(toFieldFuel(row, supplierList, userId));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fieldFuels;
        }

        /// <summary>
        /// The first argument is used as a FieldFuelID. The fuel row is read first, and its own
        /// SupplierListID gives the supplier list.
        /// </summary>
        public List<FfbFieldFuelValue> ffbFieldFuelValuesBySupplierList(long? fieldFuelId, int userId, long? desktopGeneratedId)
        {
            List<FfbFieldFuelValue> values = new List<FfbFieldFuelValue>();
            try
            {
                DataTable fieldFuel = fill("select * from T_GHG_FFBFieldFuel where FieldFuelID = @FieldFuelID", "@FieldFuelID", fieldFuelId);
                // A missing field fuel gives an empty list without reading any value rows.
                if (fieldFuel.Rows.Count == 0) return values;
                FfbfieldFuel ffbFieldFuel = toFieldFuel(fieldFuel.Rows[0], supplierListById(lng(fieldFuel.Rows[0]["SupplierListID"]), userId), userId);
                // Every value refers to the same FfbfieldFuel object and to its supplier list, and
                // the values come in AssessmentID order.
                foreach (DataRow row in fill("select * from T_GHG_FFBFieldFuelValue where FieldFuelID = @FieldFuelID order by AssessmentID", "@FieldFuelID", fieldFuelId).Rows)
                {
                    values.Add(new FfbFieldFuelValue
                    {
                        fuelValue = dbl(row["FieldFuelValue"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        assessmentYear = new AssessmentYear { id = lng(row["AssessmentID"]) },
                        ffbFieldFuel = ffbFieldFuel,
                        createdBy = user(row["CreatedUserId"], userId),
                        supplierList = ffbFieldFuel.supplierList
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Reads the sequestration rows of a supplier list. The SequestrationProfile column fills
        /// both the plain number and the id of the admin default profile.
        /// </summary>
        public List<FfbCropSequestration> ffbCropSequesBySupplierList(long? supplierListId, int userId)
        {
            List<FfbCropSequestration> cropSequestrations = new List<FfbCropSequestration>();
            try
            {
                SupplierList supplierList = supplierListById(supplierListId, userId);
                foreach (DataRow row in fill("select * from T_GHG_FFBCropSequestration where SupplierListID = @SupplierListID order by CropSequestrationID", "@SupplierListID", supplierListId).Rows)
                {
                    cropSequestrations.Add(new FfbCropSequestration
                    {
                        id = lng(row["CropSequestrationID"]),
                        sequestrationProfile = lng(row["SequestrationProfile"]),
                        supplierList = supplierList,
                        defaultValueProfileForAdmin = new DefaultValueProfileForAdmin { id = lng(row["SequestrationProfile"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return cropSequestrations;
        }

        /// <summary>
        /// Reads the conservation rows of a supplier list. The mill is taken from each row's MillId
        /// and not from the list.
        /// </summary>
        public List<FfbConservation> ffbConservationBySupplierList(long? supplierListId, int userId)
        {
            List<FfbConservation> conservations = new List<FfbConservation>();
            try
            {
                SupplierList supplierList = supplierListById(supplierListId, userId);
                foreach (DataRow row in fill("select * from T_GHG_FFBConservation where SupplierListID = @SupplierListID order by ConservationID", "@SupplierListID", supplierListId).Rows)
                {
                    conservations.Add(new FfbConservation
                    {
                        id = lng(row["ConservationID"]),
                        calculation = dbl(row["Calculation"]),
                        meanCSeq = dbl(row["MeanCSeq"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDate = date(row["modifiedDate"]),
                        createdBy = user(row["CreatedUserId"], userId),
                        mill = new Mill { id = lng(row["MillId"]) },
                        supplierList = supplierList
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return conservations;
        }

        /// <summary>
        /// The mill's custom sequestration profile with that id; null for the default profiles.
        /// </summary>
        public CustomValueProfile customValueProfileByProfileId(long? sequestrationProfile, long? supplierListId, int userId)
        {
            try
            {
                // The profile is looked up only by ProfileID, so the supplier list argument does
                // not narrow the search.
                DataTable profile = fill("select * from T_GHG_CustomValueProfile where ProfileID = @ProfileID", "@ProfileID", sequestrationProfile);
                // No row gives null, and so does an error. Only the first row is used if several
                // share the id.
                if (profile.Rows.Count == 0) return null;
                // The supplier list is a new object that carries only the given id.
                return new CustomValueProfile
                {
                    id = lng(profile.Rows[0]["ProfileID"]),
                    profileName = str(profile.Rows[0]["ProfileName"]),
                    criteria = str(profile.Rows[0]["Criteria"]),
                    sourceReference = str(profile.Rows[0]["SourceReference"]),
                    supplierList = new SupplierList { id = supplierListId }
                };
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the yearly rows of a custom profile in PlantingYear order. createdBy and
        /// supplierList are built from the arguments, not from the row.
        /// </summary>
        public List<CustomValueCropProfile> customValueCropProfileByProfileId(long? sequestrationProfile, long? supplierListId, int userId)
        {
            List<CustomValueCropProfile> cropProfiles = new List<CustomValueCropProfile>();
            try
            {
                foreach (DataRow row in fill("select * from T_GHG_CustomValueCropProfile where ProfileID = @ProfileID order by PlantingYear", "@ProfileID", sequestrationProfile).Rows)
                {
                    cropProfiles.Add(new CustomValueCropProfile
                    {
                        id = lng(row["ID"]),
                        plantingYear = lng(row["PlantingYear"]),
                        palmRoots = dbl(row["PalmRoots"]),
                        groundCover = dbl(row["GroundCover"]),
                        frontPiles = dbl(row["FrontPiles"]),
                        palmLitter = dbl(row["PalmLitter"]),
                        biomassPerHaYear = dbl(row["BiomassPerHaYear"]),
                        cO2ePerHaYear = dbl(row["CO2ePerHaYear"]),
                        tBlomassHaYear25Avg = dbl(row["tBiomassHaYear25Avg"]),
                        tCO2eHaYear25Avg = dbl(row["tCO2eHaYear25Avg"]),
                        createdBy = new User { id = userId },
                        supplierList = new SupplierList { id = supplierListId }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return cropProfiles;
        }
        #endregion

        #region mill inputs
        /// <summary>
        /// All mill-input readers share one pattern. millInputRows gives the assessment's rows in
        /// ID order, each row's ID column becomes the id of the catalogue item, and the mill is the
        /// millId argument rather than a column.
        /// </summary>
        public List<MillExtraction> millExtractionByMillAssessment(long? millAssessmentId, int userId, long? millId)
        {
            List<MillExtraction> values = new List<MillExtraction>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                // The assessment read above is shared by reference among all values.
                foreach (DataRow row in millInputRows("T_GHG_MillExtraction", millAssessmentId))
                {
                    values.Add(new MillExtraction
                    {
                        descriptionValue = dbl(row["DescriptionValue"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        millAssessment = millAssessment,
                        mill = new Mill { id = millId },
                        createdBy = user(row["CreatedUserID"], userId),
                        extraction = new Extraction { id = lng(row["ID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Same as the extraction reader, with DescriptionInfo copied as text as well.
        /// </summary>
        public List<MillPalmKernelShell> millPalmKernelShellByMillAssessment(long? millAssessmentId, int userId, long? millId)
        {
            List<MillPalmKernelShell> values = new List<MillPalmKernelShell>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in millInputRows("T_GHG_MillPalmKernelShell", millAssessmentId))
                {
                    values.Add(new MillPalmKernelShell
                    {
                        descriptionValue = dbl(row["DescriptionValue"]),
                        descriptionInfo = str(row["DescriptionInfo"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        millAssessment = millAssessment,
                        createdBy = user(row["CreatedUserID"], userId),
                        mill = new Mill { id = millId },
                        palmKernelShell = new PalmKernelShell { id = lng(row["ID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Same pattern. The crushing item's id comes from the row's ID column.
        /// </summary>
        public List<MillPkCrushing> millPkCrushingByMillAssessment(long? millAssessmentId, int userId, long? millId)
        {
            List<MillPkCrushing> values = new List<MillPkCrushing>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in millInputRows("T_GHG_MillPKCrushing", millAssessmentId))
                {
                    values.Add(new MillPkCrushing
                    {
                        descriptionValue = dbl(row["DescriptionValue"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        millAssessment = millAssessment,
                        pkCrushing = new PkCrushing { id = lng(row["ID"]) },
                        createdBy = user(row["CreatedUserID"], userId),
                        mill = new Mill { id = millId }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// The status rows are read without an order, so their order is whatever the database
        /// returns. No mill or creator is set.
        /// </summary>
        public List<MillPkCrushingStatus> millPkCrushingStatuByMillAssessment(long? millAssessmentId, int userId, long? millId)
        {
            List<MillPkCrushingStatus> values = new List<MillPkCrushingStatus>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from T_GHG_MillPKCrushingStatus where MillAssessmentID = @MillAssessmentID", "@MillAssessmentID", millAssessmentId).Rows)
                {
                    values.Add(new MillPkCrushingStatus { status = lng(row["Status"]), createdDate = date(row["createdDate"]), millAssessment = millAssessment });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Same pattern as the other inputs, but no creator is set on these rows.
        /// </summary>
        public List<MillPome> millPomeByMillAssessment(long? millAssessmentId, int userId, long? millId)
        {
            List<MillPome> values = new List<MillPome>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in millInputRows("T_GHG_MillPOME", millAssessmentId))
                {
                    values.Add(new MillPome
                    {
                        descriptionValue = dbl(row["DescriptionValue"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        millAssessment = millAssessment,
                        mill = new Mill { id = millId },
                        pome = new Pome { id = lng(row["ID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Status rows of an assessment without an order. Only the mill comes from the argument.
        /// </summary>
        public List<MillPomeStatus> millPomeStatusByMillAssessment(long? millAssessmentId, long? millId)
        {
            List<MillPomeStatus> values = new List<MillPomeStatus>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from T_GHG_MillPOMEStatus where MillAssessmentID = @MillAssessmentID", "@MillAssessmentID", millAssessmentId).Rows)
                {
                    values.Add(new MillPomeStatus
                    {
                        status = lng(row["Status"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        millAssessment = millAssessment,
                        mill = new Mill { id = millId }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Same pattern. No creator is set.
        /// </summary>
        public List<MillElectricity> millElectricityyMillAssessment(long? millAssessmentId, int userId, long? millId)
        {
            List<MillElectricity> values = new List<MillElectricity>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in millInputRows("T_GHG_MillElectricity", millAssessmentId))
                {
                    values.Add(new MillElectricity
                    {
                        descriptionValue = dbl(row["DescriptionValue"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        millAssessment = millAssessment,
                        mill = new Mill { id = millId },
                        electricity = new Electricity { id = lng(row["ID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Uses its own query instead of millInputRows, because it orders by MillFuelID. Its
        /// creator column is UserCreatedID, and its TypeID becomes the plantation default value.
        /// </summary>
        public List<MillFuel> millFuelMillAssessment(long? millAssessmentId, int userId, long? millId)
        {
            List<MillFuel> values = new List<MillFuel>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from T_GHG_MillFuel where MillAssessmentID = @MillAssessmentID order by MillFuelID", "@MillAssessmentID", millAssessmentId).Rows)
                {
                    values.Add(new MillFuel
                    {
                        id = lng(row["MillFuelID"]),
                        descriptionValue = dbl(row["DescriptionValue"]),
                        createdDate = date(row["createdDate"]),
                        millAssessment = millAssessment,
                        createdBy = user(row["UserCreatedID"], userId),
                        mill = new Mill { id = millId },
                        fuel = new Fuel { id = lng(row["ID"]) },
                        defaultValuePlantation = new DefaultValuePlantation { id = lng(row["TypeID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// createdBy is always the userId argument; no column is read for it.
        /// </summary>
        public List<MillEfb> millEfbByMillAssessment(long? millAssessmentId, int userId, long? millId)
        {
            List<MillEfb> values = new List<MillEfb>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in millInputRows("T_GHG_MillEFB", millAssessmentId))
                {
                    values.Add(new MillEfb
                    {
                        id = lng(row["efbID"]),
                        descriptionValue = dbl(row["DescriptionValue"]),
                        descriptionInfo = str(row["DescriptionInfo"]),
                        createdDate = date(row["createdDate"]),
                        millAssessment = millAssessment,
                        createdBy = new User { id = userId },
                        mill = new Mill { id = millId },
                        efb = new Efb { id = lng(row["ID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Same pattern. No dates are copied for compost rows.
        /// </summary>
        public List<MillCompost> millCompostByMillAssessment(long? millAssessmentId, int userId, long? millId)
        {
            List<MillCompost> values = new List<MillCompost>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in millInputRows("T_GHG_MillCompost", millAssessmentId))
                {
                    values.Add(new MillCompost
                    {
                        id = lng(row["CompostID"]),
                        descriptionValue = dbl(row["DescriptionValue"]),
                        millAssessment = millAssessment,
                        createdBy = user(row["CreatedUserID"], userId),
                        mill = new Mill { id = millId },
                        compost = new Compost { id = lng(row["ID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }
        #endregion

        #region custom values and comments
        /// <summary>
        /// Reads the custom plantation values of an assessment. The row's ID column names the admin
        /// default that each value replaces, and the mill comes from the row.
        /// </summary>
        public List<CustomValuePlantation> customValuePlantingDataByMillAssessment(long? millAssessmentId)
        {
            List<CustomValuePlantation> values = new List<CustomValuePlantation>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from T_GHG_CustomValuePlantation where MillAssessmentId = @MillAssessmentId order by CustomID", "@MillAssessmentId", millAssessmentId).Rows)
                {
                    values.Add(new CustomValuePlantation
                    {
                        id = lng(row["CustomID"]),
                        customValue = dbl(row["CustomValue"]),
                        customReference = str(row["CustomReference"]),
                        millAssessment = millAssessment,
                        mill = new Mill { id = lng(row["MillID"]) },
                        defaultValuePlantationForAdmin = new DefaultValuePlantationForAdmin { id = lng(row["ID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Same shape as the plantation reader, for the mill defaults.
        /// </summary>
        public List<CustomValueMill> customValueMillByMillAssessment(long? millAssessmentId)
        {
            List<CustomValueMill> values = new List<CustomValueMill>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from T_GHG_CustomValueMill where MillAssessmentId = @MillAssessmentId order by CustomID", "@MillAssessmentId", millAssessmentId).Rows)
                {
                    values.Add(new CustomValueMill
                    {
                        id = lng(row["CustomID"]),
                        customValue = dbl(row["CustomValue"]),
                        customReference = str(row["CustomReference"]),
                        millAssessment = millAssessment,
                        mill = new Mill { id = lng(row["MillID"]) },
                        defaultValuesMillForAdmin = new DefaultValuesMillForAdmin { id = lng(row["ID"]) }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Reads the user-defined fertilisers of an assessment. The nutrient names are copied as
        /// text, the percentages as numbers and the N-from fields as whole numbers, which lng
        /// rounds.
        /// </summary>
        public List<DefaultValueFertiliserForUser> customValueFertilizerByMillAssessment(long? millAssessmentId)
        {
            List<DefaultValueFertiliserForUser> values = new List<DefaultValueFertiliserForUser>();
            try
            {
                // createdBy gets a null fallback, so a row without a creator gives a User whose id
                // is null.
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from T_GHG_DefaultValueFertiliserForUser where MillAssessmentId = @MillAssessmentId order by ID", "@MillAssessmentId", millAssessmentId).Rows)
                {
                    values.Add(new DefaultValueFertiliserForUser
                    {
                        id = lng(row["ID"]),
                        shortName = str(row["ShortName"]),
                        commonName = str(row["CommonName"]),
                        scientificName = str(row["ScientificName"]),
                        chemicalFormula = str(row["ChemicalFormula"]),
                        n = str(row["N"]),
                        percentageOfN = dbl(row["%N"]),
                        mgO = str(row["MgO"]),
                        percentageOfMgO = dbl(row["%MgO"]),
                        k2O = str(row["K2O"]),
                        percentageOfK2O = dbl(row["%K2O"]),
                        p2O5 = str(row["P2O5"]),
                        percentageOfP2O5 = dbl(row["%P2O5"]),
                        percentageOfCa = dbl(row["%Ca"]),
                        percentageOfS = dbl(row["%S"]),
                        percentageOfCuO = dbl(row["%CuO"]),
                        percentageOfFeSO4 = dbl(row["%FeSO4"]),
                        percentageOfB2O3 = dbl(row["%B2O3"]),
                        percentageOfZnO = dbl(row["%ZnO"]),
                        materialKgCO2et = dbl(row["MaterialKgCO2et"]),
                        nLostThroughRunOff = dbl(row["NLostThroughRunOff"]),
                        nLostThroughVolatilisation = dbl(row["NLostThroughVolatilisation"]),
                        reference = str(row["Reference"]),
                        nFromUrea = lng(row["NFromUrea"]),
                        nFromAmmoniumNitrate = lng(row["NFromAmmoniumNitrate"]),
                        nFromAmmoniumSulphate = lng(row["NFromAmmoniumSulphate"]),
                        nFromAmmoniumChloride = lng(row["NFromAmmoniumChloride"]),
                        nFromDiammoniumPhosphate = lng(row["NFromDiammoniumPhosphate"]),
                        p2O5FromDiammoniumPhosphate = lng(row["P2O5FromDiammoniumPhosphate"]),
                        p2O5FromTripleSuperPhosphate = lng(row["P2O5FromTripleSuperPhosphate"]),
                        p2O5FromRockPhosphate = lng(row["P2O5FromRockPhosphate"]),
                        k2OFromPotassiumChloride = lng(row["K2OFromPotassiumChloride"]),
                        k2OFromPotassiumSulphate = lng(row["K2OFromPotassiumSulphate"]),
                        createdDate = date(row["createdDate"]),
                        modifiedDateTime = date(row["modifiedDateTime"]),
                        createdBy = user(row["CreatedUserID"], null),
                        mill = new Mill { id = lng(row["MillId"]) },
                        millAssessment = millAssessment
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Reads the user-defined previous-land-use categories of an assessment in ID order.
        /// </summary>
        public List<DefaultValuePreviousLandUseCategoryForUser> customValueLUCByMillAssessment(long? millAssessmentId)
        {
            List<DefaultValuePreviousLandUseCategoryForUser> values = new List<DefaultValuePreviousLandUseCategoryForUser>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from T_GHG_DefaultValuePreviousLandUseCategoryForUser where MillAssessmentId = @MillAssessmentId order by ID", "@MillAssessmentId", millAssessmentId).Rows)
                {
                    values.Add(new DefaultValuePreviousLandUseCategoryForUser
                    {
                        id = lng(row["ID"]),
                        type = str(row["Type"]),
                        reference = str(row["Reference"]),
                        tCHa = dbl(row["tCHa"]),
                        tCO2Ha = dbl(row["tCO2Ha"]),
                        millAssessment = millAssessment
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// The assessment's peat water-management rows, which the pull inserts again for it.
        /// </summary>
        public List<DefaultValuePeatForAdmin> customValuePeatByMillAssessment(long? millAssessmentId)
        {
            // Each row keeps its own ID, which the planting-data reader reduces to a place among
            // four.
            List<DefaultValuePeatForAdmin> values = new List<DefaultValuePeatForAdmin>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from T_GHG_DefaultValuePeatForAdmin where MillAssessmentId = @MillAssessmentId order by ID", "@MillAssessmentId", millAssessmentId).Rows)
                {
                    values.Add(new DefaultValuePeatForAdmin
                    {
                        id = lng(row["ID"]),
                        parameterName = str(row["ParameterName"]),
                        defValue = dbl(row["defValue"]),
                        defaultDepthOfWater = dbl(row["DefaultDepthOfWater"]),
                        remark = str(row["Remarks"]),
                        createdBy = user(row["CreatedUserID"], null),
                        millAssessment = millAssessment
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return values;
        }

        /// <summary>
        /// Reads the summary comments of an assessment. The creator name is split back into first
        /// and last name.
        /// </summary>
        public List<MillSummaryComment> commentsByMillAssessment(long? millAssessmentId)
        {
            List<MillSummaryComment> comments = new List<MillSummaryComment>();
            try
            {
                MillAssessment millAssessment = millAssessmentById(millAssessmentId);
                foreach (DataRow row in fill("select * from user_comment where mill_assessment_id = @mill_assessment_id order by ID", "@mill_assessment_id", millAssessmentId).Rows)
                {
                    // The pull writes the name as first name, a space and last name; split it the same way.
                    string userName = str(row["user_name"]) ?? "";
                    // The name is split at the first space only. "Ana Maria Lee" gives "Ana" and
                    // "Maria Lee". "Ana" gives "Ana" and "". A null name gives two empty strings.
                    int space = userName.IndexOf(' ');
                    comments.Add(new MillSummaryComment
                    {
                        id = lng(row["ID"]),
                        commentConstants = str(row["comment_constants"]),
                        comment = str(row["jhi_comment"]),
                        createdDate = date(row["created_date"]),
                        indexId = lng(row["index_id"]),
                        millAssessment = millAssessment,
                        createdBy = new User
                        {
                            id = lng(row["created_by_id"]),
                            firstName = space < 0 ? userName : userName.Substring(0, space),
                            lastName = space < 0 ? "" : userName.Substring(space + 1)
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return comments;
        }
        #endregion

        #region helpers
        /// <summary>
        /// Runs one query on its own connection. Values are given as name, value pairs in the order
        /// of their markers; a null value is sent as DBNull.
        /// </summary>
        DataTable fill(string commandText, params object[] nameValues)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter d = new OleDbDataAdapter())
            {
                d.SelectCommand = new OleDbCommand();
                // Each call gets a new connection. The data adapter opens a closed connection for
                // Fill and closes it again afterwards.
                d.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                d.SelectCommand.CommandType = CommandType.Text;
                d.SelectCommand.CommandText = commandText;
                // The step of two walks the name and value pairs. A trailing name without a value
                // is ignored, because i + 1 must stay inside the array.
                for (int i = 0; i + 1 < nameValues.Length; i += 2)
                {
                    // AddWithValue takes the OleDb type from the value's runtime type. A null
                    // becomes DBNull.Value, and a comparison with it matches no row.
                    d.SelectCommand.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                }
                // Fill creates the columns from the result, so every reader looks columns up by
                // name. A column that is missing throws inside the caller's try.
                d.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Only the assessment id is sent as a parameter. The table name becomes part of the SQL
        /// text, so it must be one of the fixed table names these readers pass.
        /// </summary>
        DataRowCollection millInputRows(string table, long? millAssessmentId)
        {
            return fill("select * from " + table + " where MillAssessmentID = @MillAssessmentID order by ID", "@MillAssessmentID", millAssessmentId).Rows;
        }

        MillAssessment millAssessmentById(long? millAssessmentId)
        {
            DataTable dt = fill("select * from T_GHG_MillAssessment where MillAssessmentID = @MillAssessmentID", "@MillAssessmentID", millAssessmentId);
            // Never null. When the assessment is missing, a placeholder with only the id keeps the
            // caller's objects linked.
            return dt.Rows.Count > 0 ? toMillAssessment(dt.Rows[0]) : new MillAssessment { id = millAssessmentId };
        }

        /// <summary>
        /// Builds an assessment with its full mill and year, which takes two more queries for each
        /// assessment.
        /// </summary>
        MillAssessment toMillAssessment(DataRow row)
        {
            MillAssessment millAssessment = new MillAssessment
            {
                id = lng(row["MillAssessmentID"]),
                assessmentStatus = lng(row["AssessmentStatus"]),
                value = dbl(row["Value"]),
                createdDate = date(row["createdDate"])
            };
            DataTable mill = fill("select * from T_GHG_Mill where MillID = @MillID", "@MillID", lng(row["MillID"]));
            // A missing mill row gives a Mill that carries only the id from the assessment row.
            millAssessment.mill = mill.Rows.Count > 0 ? toMill(mill.Rows[0]) : new Mill { id = lng(row["MillID"]) };
            DataTable year = fill("select * from T_GHG_AssessmentYear where AssessmentID = @AssessmentID", "@AssessmentID", lng(row["AssessmentID"]));
            // The year object is always created with its id, and its other fields are filled only
            // when the year row exists.
            millAssessment.assessmentYear = new AssessmentYear { id = lng(row["AssessmentID"]) };
            if (year.Rows.Count > 0)
            {
                millAssessment.assessmentYear.assessmentYear = lng(year.Rows[0]["AssessmentYear"]);
                millAssessment.assessmentYear.createdDate = date(year.Rows[0]["createdDate"]);
                millAssessment.assessmentYear.modifiedDateTime = date(year.Rows[0]["modifiedDateTime"]);
                // A year row without a creator leaves createdBy null instead of creating a User
                // with an empty id.
                millAssessment.assessmentYear.createdBy = lng(year.Rows[0]["CreatedUserID"]) != null ? new User { id = lng(year.Rows[0]["CreatedUserID"]) } : null;
            }
            return millAssessment;
        }

        /// <summary>
        /// State and country carry only their names, and the group carries its id and name. The
        /// modified time is read from LastModifiedAt.
        /// </summary>
        Mill toMill(DataRow row)
        {
            return new Mill
            {
                id = lng(row["MillID"]),
                millName = str(row["MillName"]),
                companyName = str(row["CompanyName"]),
                palmGhgoption = lng(row["PalmGHGOption"]),
                street = str(row["Street"]),
                district = str(row["District"]),
                postalCode = str(row["PostalCode"]),
                coordinateX = str(row["CoordinateX"]),
                coordinateY = str(row["CoordinateY"]),
                contactName = str(row["ContactName"]),
                email = str(row["Email"]),
                phoneNumber = str(row["Phone"]),
                fax = str(row["Fax"]),
                zenberelMembershipNumber = str(row["ZENBERELMembershipNo"]),
                zenberelCertifiedStatus = lng(row["ZENBERELCertifiedStatus"]),
                millCode = str(row["millCode"]),
                createdDate = date(row["createdDate"]),
                createdTime = date(row["createdTime"]),
                modifiedDateTime = date(row["LastModifiedAt"]),
                state = new State { stateName = str(row["State"]) },
                country = new Country { countryName = str(row["Country"]) },
                group = new Group { id = lng(row["GroupID"]), groupName = str(row["GroupName"]) }
            };
        }

        /// <summary>
        /// desktopGeneratedId is read from the wrefId column. The creator is UpdatedUserId, with
        /// userId as the fallback.
        /// </summary>
        Supplier toSupplier(DataRow row, MillAssessment millAssessment, long? userId)
        {
            return new Supplier
            {
                id = lng(row["SupplierID"]),
                desktopGeneratedId = lng(row["wrefId"]),
                supplierName = str(row["SupplierName"]),
                ffbSalesLicense = str(row["FFBSalesLicense"]),
                groupName = str(row["GroupName"]),
                companyName = str(row["CompanyName"]),
                street = str(row["Street"]),
                postalCode = str(row["PostalCode"]),
                coordidateX = str(row["CoordinateX"]),
                coordidateY = str(row["CoordinateY"]),
                contactName = str(row["ContactName"]),
                email = str(row["Email"]),
                phone = str(row["Phone"]),
                fax = str(row["Fax"]),
                zenberelMembershipNo = str(row["ZENBERELMembershipNo"]),
                zenberelCertfiedStatus = lng(row["ZENBERELCertifiedStatus"]),
                state = new State { stateName = str(row["State"]) },
                country = new Country { countryName = str(row["Country"]) },
                supplierType = new SupplierType { id = lng(row["supplierTypeID"]) },
                millAssessment = millAssessment,
                createdBy = user(row["UpdatedUserId"], userId)
            };
        }

        /// <summary>
        /// The list's own MillID gives a Mill that carries only the id. The creator falls back to
        /// userId.
        /// </summary>
        SupplierList toSupplierList(DataRow row, Supplier supplier, long? userId)
        {
            return new SupplierList
            {
                id = lng(row["SupplierListID"]),
                desktopGeneratedId = lng(row["wrefId"]),
                completeDataSetForOutGrower = lng(row["CompleteDatasetForOutgrower"]),
                totalCo2eha = dbl(row["TotaltCO2eha"]),
                totalCo2etFfb = dbl(row["TotaltCO2etFFB"]),
                type = lng(row["Type"]),
                dataSource = str(row["DataSource"]),
                userComment = str(row["UserComment"]),
                percentageOfotherLandUse = dbl(row["%ofOtherLandUse"]),
                mill = new Mill { id = lng(row["MillID"]) },
                supplier = supplier,
                createdBy = user(row["CreatedUserID"], userId)
            };
        }

        /// <summary>
        /// A supplier list with its supplier and the supplier's mill assessment, which the pull
        /// reads for the mill and year of the rows under it.
        /// </summary>
        SupplierList supplierListById(long? supplierListId, long? userId)
        {
            DataTable list = fill("select * from T_GHG_SupplierList where SupplierListID = @SupplierListID", "@SupplierListID", supplierListId);
            // An unknown list id gives a list that carries only the id, with no supplier and no
            // later queries.
            if (list.Rows.Count == 0) return new SupplierList { id = supplierListId };
            DataTable supplier = fill("select * from T_GHG_Supplier where SupplierID = @SupplierID", "@SupplierID", lng(list.Rows[0]["SupplierID"]));
            // A missing supplier leaves the supplier null. Otherwise the supplier is built with
            // its assessment, which in turn reads the mill and the year.
            return toSupplierList(list.Rows[0], supplier.Rows.Count > 0 ? toSupplier(supplier.Rows[0], millAssessmentById(lng(supplier.Rows[0]["MillAssessmentID"])), userId) : null, userId);
        }

        /// <summary>
        /// The creator falls back to null, so an oil mill without CreatedUserId gets a User whose
        /// id is null.
        /// </summary>
        FfboilMill toOilMill(DataRow row, SupplierList supplierList)
        {
            return new FfboilMill
            {
                id = lng(row["FFBOilMillID"]),
                desktopGeneratedId = lng(row["wrefId"]),
                ffBoilMealName = str(row["FFBOilMillName"]),
                ffbPurchaseLicense = str(row["FFBPurchaseLicense"]),
                company = str(row["Company"]),
                memberShipNo = str(row["MembershipNo"]),
                zenberelCertified = lng(row["ZENBERELCertified"]),
                street = str(row["Street"]),
                district = str(row["District"]),
                postCode = str(row["PostCode"]),
                phone = str(row["Phone"]),
                fax = str(row["Fax"]),
                contactName = str(row["Contact"]),
                contactPersonName = str(row["ContactPerson"]),
                email = str(row["Email"]),
                coordinateX = str(row["CoordinateX"]),
                coordinateY = str(row["CoordinateY"]),
                oilMillValue = str(row["OilMillValue"]),
                createdDate = date(row["createdDate"]),
                state = new State { stateName = str(row["State"]) },
                country = new Country { countryName = str(row["Country"]) },
                supplierList = supplierList,
                createdBy = user(row["CreatedUserId"], null),
                // The oil mill's association (1 own group, 2 other) travels as its supplier type.
                supplierType = new SupplierType { id = lng(row["Type"]) },
                group = new Group { groupName = str(row["Group"]) }
            };
        }

        /// <summary>
        /// The centre's group carries only its name, and no creator is set.
        /// </summary>
        FfbCollectionCenter toCollectionCenter(DataRow row, SupplierList supplierList)
        {
            return new FfbCollectionCenter
            {
                id = lng(row["FFBCollectionCenterID"]),
                desktopGeneratedId = lng(row["wrefId"]),
                fFBCollectionCenterName = str(row["FFBCollectionCenterName"]),
                fFBPurchaseLicense = str(row["FFBPurchaseLicense"]),
                company = str(row["Company"]),
                street = str(row["Street"]),
                district = str(row["District"]),
                postCode = str(row["PostCode"]),
                phoneNumber = str(row["Phone"]),
                fax = str(row["Fax"]),
                contactPerson = str(row["ContactPerson"]),
                email = str(row["Email"]),
                coordinateX = str(row["CoordinateX"]),
                coordinateY = str(row["CoordinateY"]),
                collectionCenterValue = dbl(row["CollectionCenterValue"]),
                supplierList = supplierList,
                state = new State { stateName = str(row["State"]) },
                country = new Country { countryName = str(row["Country"]) },
                assignedToGroup = new Group { groupName = str(row["Group"]) }
            };
        }

        /// <summary>
        /// The FuelType column becomes the id of an admin plantation default, and the creator falls
        /// back to userId.
        /// </summary>
        FfbfieldFuel toFieldFuel(DataRow row, SupplierList supplierList, int userId)
        {
            return new FfbfieldFuel
            {
                id = lng(row["FieldFuelID"]),
                createdDate = date(row["createdDate"]),
                supplierList = supplierList,
                fuelType = new DefaultValuePlantationForAdmin { id = lng(row["FuelType"]) },
                createdBy = user(row["CreatedUserId"], userId)
            };
        }

        /// <summary>
        /// The user a row names, or the given user when the row names none.
        /// </summary>
        static User user(object createdUserId, long? userId)
        {
            // Always returns a User, never null. A row value of 7 gives id 7; DBNull with userId 3
            // gives id 3; DBNull with a null userId gives id null.
            return new User { id = lng(createdUserId) ?? userId };
        }

        static string str(object value)
        {
            // null and DBNull both become null, and anything else is turned into text with
            // ToString.
            return value == null || value is DBNull ? null : value.ToString();
        }

        static double? dbl(object value)
        {
            if (value == null || value is DBNull) return null;
            // Text is parsed with the current culture's number format, so the decimal mark depends
            // on the culture the program runs under.
            if (value is string)
            {
                double parsed;
                // Text that cannot be parsed gives null instead of throwing.
                return double.TryParse((string)value, out parsed) ? parsed : (double?)null;
            }
            return Convert.ToDouble(value);
        }

        static long? lng(object value)
        {
            double? number = dbl(value);
            // Convert.ToInt64 rounds to the nearest whole number, with halves going to the even
            // number: 2.4 gives 2, 2.5 gives 2 and 3.5 gives 4. A value outside the long range
            // throws OverflowException.
            return number.HasValue ? Convert.ToInt64(number.Value) : (long?)null;
        }

        static DateTime? date(object value)
        {
            if (value == null || value is DBNull) return null;
            // Date values from the provider pass through unchanged.
            if (value is DateTime) return (DateTime)value;
            DateTime parsed;
            // Any other value is parsed from its text with the current culture. Text that cannot
            // be parsed gives null.
            return DateTime.TryParse(value.ToString(), out parsed) ? parsed : (DateTime?)null;
        }
        #endregion
    }
}
