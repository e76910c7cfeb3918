/*
 * Copies one mill group's data out of an older database, read as DataTables through
 * otherDBService, into the current tables through the service classes. ConvertToVersion3 first
 * loads every source table, then writes in a fixed order: the group and mills, assessment years
 * with their mill assessments, suppliers and their yearly values, custom default values,
 * collection centres, oil mills, conservation, crop production, planting data, fertiliser sources
 * and consumption, field fuel, crop sequestration profiles, and finally the mill inputs keyed by
 * mill assessment. That order matters, since later steps read back what earlier ones wrote: the
 * assessment lists, the new fertiliser source IDs and the maximum IDs used for new keys. The model
 * fields act as shared buffers reused row after row, so each insert sends whatever the model holds
 * at that moment. The local millID, left at the last mill row, is the mill that nearly every later
 * section attaches to.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using System;
using System.Data;
using System.Linq;

namespace GarveLin.Data.CustomClass
{
    /// <summary>
    /// Holds one model and one service per target table as fields, created with the instance;
    /// ConvertToVersion3 fills the models and passes them to the services, so a second call on the
    /// same instance starts with models still holding the values of the first run.
    /// </summary>
    public class ConvertDatabase
    {
        /// <summary>
        /// Serves both the mill inserts and the mill assessment inserts, so the fields set for the
        /// last mill row are still in it when the assessment rows are written.
        /// </summary>
        MillModel millModel = new MillModel();
        GroupModel groupModel = new GroupModel();
        AssessmentModel assessmentModel = new AssessmentModel();
        SupplierModel supplierModel = new SupplierModel();
        FFBSupplierCollectionCenterModel collectionCenterModel = new FFBSupplierCollectionCenterModel();
        FFBSupplierOilMillModel oilMillModel = new FFBSupplierOilMillModel();
        FFBSupplierCropProductionModel cropProductionModel = new FFBSupplierCropProductionModel();
        FFBSupplierPlantingDataModel plantingDataModel = new FFBSupplierPlantingDataModel();
        FFBSupplierFertiliserSourceModel fertiliserSourceModel = new FFBSupplierFertiliserSourceModel();
        FFBSupplierFertiliserConsumptionModel fertiliserConsumptionModel = new FFBSupplierFertiliserConsumptionModel();
        FFBSupplierFieldFuelModel fieldFuelModel = new FFBSupplierFieldFuelModel();
        DefaultValuePlantationModel dvPlantationModel = new DefaultValuePlantationModel();
        DefaultValueMillModel dvMillModel = new DefaultValueMillModel();
        DefaultValueFertiliserModel dvFertiliserModel = new DefaultValueFertiliserModel();
        DefaultValuePreviousLUCModel dvPreviousLUCModel = new DefaultValuePreviousLUCModel();
        DefaultValueCropSequestrationModel dvCropSeqModel = new DefaultValueCropSequestrationModel();
        /// <summary>
        /// Each value section in the second half of the method resets the MillAssessmentID of its
        /// model to 0 before matching a year, so a model never carries the previous row's
        /// assessment into a skipped row.
        /// </summary>
        MillInputProductionModel productionModel = new MillInputProductionModel();
        MillInputPKCrushingModel crushingModel = new MillInputPKCrushingModel();
        MillInputElectricityModel electricityModel = new MillInputElectricityModel();
        MillInputMillFuelModel millFuelModel = new MillInputMillFuelModel();
        MillInputEFBModel efbModel = new MillInputEFBModel();
        MillInputCompostModel compostModel = new MillInputCompostModel();
        MillInputPKSModel pksModel = new MillInputPKSModel();
        MillInputPOMEModel pomeModel = new MillInputPOMEModel();
        /// <summary>
        /// The services are built here with new and no arguments, so this class always writes
        /// through these concrete types; what storage they use is not set here.
        /// </summary>
        IMillService millService = new MillService();
        IGroupService groupService = new GroupService();
        IAssessmentService assessmentService = new AssessmentService();
        ISupplierService supplierService = new SupplierService();
        /// <summary>
        /// The old data reaches the method only through this service, and every table it returns is
        /// read by column name, so a column the code names must exist in the returned table.
        /// </summary>
        IOtherDatabaseService otherDBService = new OtherDatabaseService();
        IDefaultValuePlantationService defaultValuePlantationService = new DefaultValuePlantationService();
        IDefaultValueMillService defaultValueMillService = new DefaultValueMillService();
        IDefaultValueFertiliserService defaultValueFertiliserService = new DefaultValueFertiliserService();
        IDefaultValuePreviousLUCService defaultValuePreviousLUCService = new DefaultValuePreviousLUCService();
        IDefaultValueCropSequestrationService defaultValueCropSequestrationService = new DefaultValueCropSequestrationService();
        IMillInputProductionService productionService = new MillInputProductionService();
        IMillInputPKCrushingService crushingService = new MillInputPKCrushingService();
        IMillInputElectricityService electricityService = new MillInputElectricityService();
        IMillInputMIllFuelService millFuelService = new MillInputMillFuelService();
        IMillInputEFBService efbService = new MillInputEFBService();
        IMillInputCompostService compostService = new MillInputCompostService();
        IMillInputPKSService pksService = new MillInputPKSService();
        IMillInputPOMEService pomeService = new MillInputPOMEService();

        /// <summary>
        /// Runs the whole conversion in one pass with no parameters and no return value. Text from
        /// the old tables becomes numbers and dates through int.Parse, double.Parse and
        /// DateTime.Parse, which use the current culture, so a malformed value throws and ends the
        /// run part way; nothing in this method removes the rows already inserted by then. An empty
        /// mill table throws at the first mill row read, before any insert.
        /// </summary>
        public void ConvertToVersion3()
        {
            #region Get data from other database

            // All source tables are read before the first write, so every later lookup works on
            // these in-memory copies and none of the inserts below changes what they contain.
            DataTable dtMill = otherDBService.GetMill();
            DataTable dtFollowingYear = otherDBService.GetFollowingYear();
            DataTable dtStatistic = otherDBService.GetStatistic();

            // Supplier rows and their yearly production values, linked by SourceID; the same
            // SourceID is used as SupplierListID by the collection centre, oil mill, conservation,
            // crop production, planting, fertiliser consumption and field fuel rows below.
            DataTable dtSourceFeedStock = otherDBService.GetSourceFeedStock();
            DataTable dtSourceFeedStockValue = otherDBService.GetSourceFeedStockValue();

            DataTable dtCollectionCenter = otherDBService.GetCollectionCenter();
            DataTable dtOilMill = otherDBService.GetOilMill();
            DataTable dtSalesCSValue = otherDBService.GetSalesCSValue();
            DataTable dtSalesOilValue = otherDBService.GetSalesOilValue();

            DataTable dtConservation = otherDBService.GetConservation();

            DataTable dtSalesProductionValue = otherDBService.GetSalesProductionValue();

            DataTable dtPlantingStatistic = otherDBService.GetPlantingStatistic();

            DataTable dtFertiliserSource = otherDBService.GetFertiliserSource();
            DataTable dtFertiliser = otherDBService.GetFertiliser();
            DataTable dtFertiliserValue = otherDBService.GetFertiliserValue();
            DataTable dtFuelFeedStock = otherDBService.GetFuelFeedStock();
            DataTable dtFuelFeedStockValue = otherDBService.GetFuelFeedStockValue();

            // Only the first profile row is used, in the crop sequestration section, and every
            // crop value row goes under that one profile.
            DataTable dtCSProfile = otherDBService.GetCustomSeqProfile();
            DataTable dtCSCropValue = otherDBService.GetCustomCropSeqValue();

            // Per-year mill input tables, matched to mill assessments by year in the last
            // sections; each keeps its own column names for year and value, such as Years, Year,
            // EfbYear and PomeYear, and Val, Value, EfbValue and PomeValue.
            DataTable dtExtractionValue = otherDBService.GetExtractionValue();
            DataTable dtCrushingValue = otherDBService.GetCrushingValue();
            DataTable dtElectricityValue = otherDBService.GetElectricityValue();
            DataTable dtFuelValue = otherDBService.GetFuelValue();
            DataTable dtReutilisationEFB = otherDBService.GetEFBValue();
            DataTable dtCompostValue = otherDBService.GetEFBFeedStockValue();
            DataTable dtKernelValue = otherDBService.GetKernelShellValue();
            DataTable dtPOMEValue = otherDBService.GetPOMEValue();
            DataTable dtMethaneValue = otherDBService.GetMethaneValue();

            // Parameter and land-use tables whose rows are copied only where a custom value was
            // entered; the custom fertiliser rows are copied whole.
            DataTable dtPlantationParameter = otherDBService.GetPlantationParameter();
            DataTable dtMillParameter = otherDBService.GetMillParameter();
            DataTable dtCustomFertiliserParameter = otherDBService.GetCustomFertiliserParameter();
            DataTable dtPreviousLandUse = otherDBService.GetPLType();

            #endregion

            // Both start empty and are replaced later: dtAssessmentList inside the supplier loop,
            // dtMillAssessmentList once the mill assessments exist.
            DataTable dtAssessmentList = new DataTable();
            DataTable dtMillAssessmentList = new DataTable();

            // After the mill loop this holds the ID of the last mill row, and the later sections
            // use that one ID wherever they set a mill and to load the mill assessment list; only
            // the assessment-year lookup in the supplier loop uses each row's own MillID.
            int millID = 0;

            #region Insert Mill and Group Data

            // The new group's ID is one above the current maximum, read just before the insert.
            groupModel.GroupID = groupService.GetMaxGroupID() + 1;

            // Name and start year come from the first mill row only, and PalmGHGsince must be
            // integer text.
            groupModel.GroupName = dtMill.Rows[0]["GroupName"].ToString();
            groupModel.AssessmentYear = int.Parse(dtMill.Rows[0]["PalmGHGsince"].ToString());

            groupService.InsertGroup(groupModel);

            // Each mill keeps its old MillID and is tied to the one group inserted above.
            foreach (DataRow drMill in dtMill.Rows)
            {
                millID = int.Parse(drMill["MillID"].ToString());
                millModel.MillID = millID;
                millModel.MillName = drMill["MillName"].ToString();
                millModel.CompanyName = drMill["CompanyName"].ToString();
                millModel.GroupID = groupModel.GroupID;
                // InsertMill makes the mill's group itself from this name.
                millModel.GroupName = groupModel.GroupName;
                millModel.Country = drMill["Country"].ToString();
                millModel.Street = drMill["StreetName"].ToString();
                millModel.District = drMill["District"].ToString();
                millModel.State = drMill["State"].ToString();
                millModel.PostalCode = drMill["PostCode"].ToString();
                millModel.CoordinateX = drMill["Xcoord"].ToString();
                millModel.CoordinateY = drMill["Ycoord"].ToString();
                millModel.Phone = drMill["Telepon"].ToString();
                millModel.Fax = drMill["Fax"].ToString();
                millModel.Email = drMill["Email"].ToString();
                // Only the exact lowercase text "true" gives 1; anything else, including empty
                // text, gives 0.
                millModel.ZENBERELCertifiedStatus = drMill["ZENBERELCertified"].ToString() == "true" ? 1 : 0;
                millModel.ZENBERELMembershipNo = drMill["MembershipNo"].ToString();
                millModel.ContactName = drMill["ContactPersonName"].ToString();
                // Empty StatusCuttingYears gives option 1; otherwise the stored integer plus one
                // is used, so 0 gives 1 and 2 gives 3.
                if (drMill["StatusCuttingYears"].ToString() == "")
                {
                    millModel.PalmGHGOption = 1;
                }
                else
                {
                    millModel.PalmGHGOption = int.Parse(drMill["StatusCuttingYears"].ToString()) + 1;
                }

                millService.InsertMill(millModel);
            }

            #endregion

            #region Insert Mill Assessment

            // Each following-year row adds a new assessment year and a mill assessment linking it
            // to millID, the last mill; both IDs are one above the current maximum and are read
            // again on every pass, after the previous insert.
            foreach (DataRow drAssYear in dtFollowingYear.Rows)
            {
                //Insert Assessment Year
                assessmentModel.AssessmentID = assessmentService.GetMaxAssessmentID() + 1;
                assessmentModel.AssessmentYear = int.Parse(drAssYear["FollowingYear"].ToString());

                assessmentService.InsertAssessmentYear(assessmentModel);

                //Insert Into MillAssessment
                millModel.MillAssessmentID = millService.GetMaxMillAssessmentID() + 1;
                millModel.MillID = millID;
                millModel.AssessmentID = assessmentModel.AssessmentID;
                // As for the mill rows, only the exact text "true" marks the assessment as done.
                millModel.AssessmentStatus = drAssYear["StatusDone"].ToString() == "true" ? 1 : 0;

                // All statistic rows are scanned without a break, so with two rows for the same
                // year the later one's rating is kept; "N/A" becomes 0 and any other rating must
                // parse as a number.
                foreach (DataRow drStat in dtStatistic.Rows)
                {
                    if (drStat["Year"].ToString() == drAssYear["FollowingYear"].ToString())
                    {
                        if (drStat["Rated"].ToString() == "N/A")
                        {
                            millModel.Value = 0;
                        }
                        else
                        {
                            millModel.Value = double.Parse(drStat["Rated"].ToString());
                        }
                    }
                }

                // These are the rows that GetMillAssessmentListByMillID reads back for the mill
                // input sections, so this loop must run before them.
                millService.InsertMillAssessment(millModel);
            }

            #endregion

            #region Insert FFB Supplier

            // The supplier rows are walked once for each mill row, after that mill's assessment
            // years have been loaded by its old MillID.
            foreach (DataRow dr in dtMill.Rows)
            {
                int _millID = int.Parse(dr["MillID"].ToString());

                // When this loop ends, dtAssessmentList holds the years of the last mill, and the
                // collection centre, oil mill, crop production, fertiliser and field fuel sections
                // all match their years against it; each of its rows is read for AssessmentID and
                // AssessmentYear.
                dtAssessmentList = assessmentService.GetAssessmentYear(_millID);

                foreach (DataRow do1 in dtSourceFeedStock.Rows)
                {
                    // The supplier keeps its old SourceID as SupplierID instead of taking a new
                    // one.
                    supplierModel.SupplierID = int.Parse(do1["SourceID"].ToString());
                    supplierModel.SupplierName = do1["SourceName"].ToString();
                    supplierModel.FFBSalesLicense = do1["SourceFFBLicense"].ToString();
                    supplierModel.GroupName = do1["SourceGroup"].ToString();
                    supplierModel.CompanyName = do1["SourceCompany"].ToString();
                    supplierModel.Street = do1["SourceStreet"].ToString();
                    supplierModel.District = do1["SourceDistrict"].ToString();
                    supplierModel.State = do1["SourceState"].ToString();
                    supplierModel.Country = do1["SourceCountry"].ToString();
                    supplierModel.PostalCode = do1["SourcePostCode"].ToString();
                    supplierModel.CoordinateX = do1["SourceXcoor"].ToString();
                    supplierModel.CoordinateY = do1["SourceYcoor"].ToString();
                    // The contact name is always written as empty text.
                    supplierModel.ContactName = "";
                    supplierModel.Email = do1["SourceEmail"].ToString();
                    supplierModel.Telephone = do1["SourceTel"].ToString();
                    supplierModel.Fax = do1["SourceFax"].ToString();
                    supplierModel.ZENBERELMembershipNo = do1["MembershipNo"].ToString();
                    // The reverse of the mill test: only the exact text "No" gives 0, so empty or
                    // any other text counts as certified.
                    supplierModel.ZENBERELCertifiedStatus = do1["ZENBERELCert"].ToString() == "No" ? 0 : 1;

                    supplierService.InsertTableSupplier(supplierModel);

                    // SupplierListID takes the same SourceID, which the later sections use
                    // directly as their SupplierListID.
                    supplierModel.SupplierListID = int.Parse(do1["SourceID"].ToString());
                    supplierModel.MillID = millID;
                    supplierModel.SupplierID = supplierModel.SupplierID;
                    // "Own" gives 1, "Group" gives 2 and any other text, including empty, gives 3.
                    supplierModel.Type = do1["AssociationType"].ToString() == "Own" ? 1 : do1["AssociationType"].ToString() == "Group" ? 2 : 3;

                    supplierService.InsertTableSupplierList(supplierModel);

                    // PlantingDataStatus must be integer text; 1 marks a complete dataset.
                    supplierModel.CompleteDatasetForOutgrower = int.Parse(do1["PlantingDataStatus"].ToString());

                    if (supplierModel.CompleteDatasetForOutgrower == 1)
                    {
                        // With status 1 each ternary yields 0 before touching Totaltco2ha or
                        // Totaltco2ffb, so those columns may hold any text.
                        supplierModel.TotaltCO2eHa = supplierModel.CompleteDatasetForOutgrower == 1 ? 0 : double.Parse(do1["Totaltco2ha"].ToString());
                        supplierModel.TotaltCO2etFFB = supplierModel.CompleteDatasetForOutgrower == 1 ? 0 : double.Parse(do1["Totaltco2ffb"].ToString());
                        supplierModel.DataSource = do1["PlantingDataReference"].ToString();

                        supplierService.UpdateOutgrowerSupplier(supplierModel);
                    }
                    else
                    {
                        // Here the status is not 1, so both totals must parse as numbers or
                        // double.Parse throws.
                        supplierModel.TotaltCO2eHa = supplierModel.CompleteDatasetForOutgrower == 1 ? 0 : double.Parse(do1["Totaltco2ha"].ToString());
                        supplierModel.TotaltCO2etFFB = supplierModel.CompleteDatasetForOutgrower == 1 ? 0 : double.Parse(do1["Totaltco2ffb"].ToString());
                        supplierModel.DataSource = do1["PlantingDataReference"].ToString();

                        supplierService.UpdateOutgrowerSupplier(supplierModel);
                    }

                    // For each assessment year only the first value row with the same SourceID and
                    // year is inserted, and the search then stops; a year with no row gets no
                    // production value at all, not a 0.
                    foreach (DataRow ass in dtAssessmentList.Rows)
                    {
                        supplierModel.AssessmentID = int.Parse(ass["AssessmentID"].ToString());
                        supplierModel.SupplierProduction = 0;

                        foreach (DataRow do2 in dtSourceFeedStockValue.Rows)
                        {
                            if (int.Parse(do2["SourceID"].ToString()) == supplierModel.SupplierListID &&
                                int.Parse(do2["Year"].ToString()) == int.Parse(ass["AssessmentYear"].ToString()))
                            {
                                // Only "N/A" becomes 0 here; empty text is not caught and makes
                                // double.Parse throw.
                                if (do2["Value"].ToString() == "N/A")
                                {
                                    supplierModel.SupplierProduction = 0;
                                }
                                else
                                {
                                    supplierModel.SupplierProduction = double.Parse(do2["Value"].ToString());
                                }

                                supplierService.InsertTableSupplierProductionValue(supplierModel);

                                break;
                            }
                        }
                    }

                    //Insert CP
                    if (do1["ProfileID"].ToString() != "")
                    {
                        // An empty ProfileID makes no link. Otherwise the link gets the next crop
                        // sequestration ID and points to the old profile number, except 9999,
                        // which becomes 101, the ID given further down to the custom profile when
                        // the old database has one; ProfileID 3, for example, stays 3.
                        supplierService.InsertCropSequestrationProfile(supplierService.GetMaxCropSequestrationID() + 1,
                            supplierModel.SupplierListID, int.Parse(do1["ProfileID"].ToString()) == 9999 ? 101 : int.Parse(do1["ProfileID"].ToString()));
                    }
                }
            }

            #endregion

            #region Insert Default Value

            // The plantation, mill and land-use custom values are stored against millID, the last
            // mill.
            dvPlantationModel.MillID = millID;

            foreach (DataRow dr in dtPlantationParameter.Rows)
            {
                // Rows with an empty CustomValue are skipped, so only entered values are copied,
                // and a filled CustomValue must parse as a number.
                if (dr["CustomValue"].ToString() != "")
                {
                    // CustomID is read again before each insert, one above the current maximum.
                    dvPlantationModel.CustomID = defaultValuePlantationService.GetMaxCustomID() + 1;
                    // ParamIDs 15, 16 and 17 become 9, 10 and 11; any other ID is kept, so 4 stays
                    // 4. The field fuel types below use the same mapping.
                    if(dr["ParamID"].ToString() == "15")
                    {
                        dvPlantationModel.ID = 9;
                    }
                    else if (dr["ParamID"].ToString() == "16")
                    {
                        dvPlantationModel.ID = 10;
                    }
                    else if (dr["ParamID"].ToString() == "17")
                    {
                        dvPlantationModel.ID = 11;
                    }
                    else
                    {
                        dvPlantationModel.ID = int.Parse(dr["ParamID"].ToString());
                    }
                    
                    dvPlantationModel.CustomValue = double.Parse(dr["CustomValue"].ToString());
                    dvPlantationModel.CustomReference = dr["CustomReference"].ToString();

                    defaultValuePlantationService.InsertCustomValue(dvPlantationModel);
                }
            }

            dvMillModel.MillID = millID;

            foreach (DataRow drMillPara in dtMillParameter.Rows)
            {
                if (drMillPara["CustomValue"].ToString() != "")
                {
                    dvMillModel.CustomID = defaultValueMillService.GetMaxCustomID() + 1;
                    // Mill parameter IDs are copied unchanged, unlike the plantation ones.
                    dvMillModel.ID = int.Parse(drMillPara["ParamID"].ToString());
                    dvMillModel.CustomValue = double.Parse(drMillPara["CustomValue"].ToString());
                    dvMillModel.CustomReference = drMillPara["CustomReference"].ToString();

                    defaultValueMillService.InsertCustomValue(dvMillModel);
                }
            }

            // Every custom fertiliser row is inserted under 100 plus its number, so "C12" becomes
            // 112 as in the consumption rows below, without checking the custom value. The
            // nutrient fields stay as text, and the breakdowns by source compound are all zero.
            foreach (DataRow drFertiliserPara in dtCustomFertiliserParameter.Rows)
            {
                // Substring(1) drops the first character, so ParamID must be one letter followed
                // by an integer; an empty or one-character ParamID throws.
                dvFertiliserModel.ID = 100 + int.Parse(drFertiliserPara["ParamID"].ToString().Substring(1));
                dvFertiliserModel.ShortName = drFertiliserPara["ShortName"].ToString();
                dvFertiliserModel.CommonName = drFertiliserPara["CommonName"].ToString();
                dvFertiliserModel.ScientificName = drFertiliserPara["ScientificName"].ToString();
                dvFertiliserModel.ChemicalFormula = drFertiliserPara["ChemicalFormula"].ToString();
                dvFertiliserModel.N = drFertiliserPara["N"].ToString();
                dvFertiliserModel.MgO = drFertiliserPara["MGO"].ToString();
                dvFertiliserModel.K2O = drFertiliserPara["K2O"].ToString();
                dvFertiliserModel.P2O5 = drFertiliserPara["P2O5"].ToString();
                dvFertiliserModel.MaterialKgCO2et = drFertiliserPara["MaterialKgCO2et"].ToString();
                dvFertiliserModel.NLostThroughRunOff = drFertiliserPara["NlostRunoff"].ToString();
                dvFertiliserModel.NLostThroughVolatilisation = drFertiliserPara["NVolatilLoss"].ToString();
                dvFertiliserModel.Reference = drFertiliserPara["CustomReference"].ToString();
                dvFertiliserModel.NFromUrea = 0;
                dvFertiliserModel.NFromAmmoniumNitrate = 0;
                dvFertiliserModel.NFromAmmoniumSulphate = 0;
                dvFertiliserModel.NFromAmmoniumChloride = 0;
                dvFertiliserModel.NFromDiammoniumPhosphate = 0;
                dvFertiliserModel.P2O5FromDiammoniumPhosphate = 0;
                dvFertiliserModel.P2O5FromTripleSuperPhosphate = 0;
                dvFertiliserModel.P2O5FromRockPhosphate = 0;
                dvFertiliserModel.K2OFromPotassiumChloride = 0;
                dvFertiliserModel.K2OFromPotassiumSulphate = 0;

                defaultValueFertiliserService.InsertDefaultValueFertiliser(dvFertiliserModel, "GHG03");
            }

            dvPreviousLUCModel.MillID = millID;

            foreach (DataRow drPLU in dtPreviousLandUse.Rows)
            {
                if (drPLU["CtHaCustom"].ToString() != "")
                {
                    // The ID comes from GetMaxCustomIDForUser rather than GetMaxCustomID as for
                    // the other custom values, and is read again for each row.
                    dvPreviousLUCModel.CustomID = defaultValuePreviousLUCService.GetMaxCustomIDForUser() + 1;
                    // Land-use type 7 becomes 6 and 9 becomes 7; other types keep their number, so
                    // 3 stays 3.
                    if (drPLU["TypeID"].ToString() == "7")
                    {
                        dvPreviousLUCModel.ID = 6;
                    }
                    else if (drPLU["TypeID"].ToString() == "9")
                    {
                        dvPreviousLUCModel.ID = 7;
                    }
                    else
                    {
                        dvPreviousLUCModel.ID = int.Parse(drPLU["TypeID"].ToString());
                    }
                    dvPreviousLUCModel.Reference = drPLU["ReferenceCustom"].ToString();
                    // Only CtHaCustom is tested for empty text, so CO2tHaCustom must also parse as
                    // a number whenever CtHaCustom is filled.
                    dvPreviousLUCModel.tCHa = double.Parse(drPLU["CtHaCustom"].ToString());
                    dvPreviousLUCModel.tCO2Ha = double.Parse(drPLU["CO2tHaCustom"].ToString());

                    defaultValuePreviousLUCService.InsertCustomValue(dvPreviousLUCModel);
                }
            }

            #endregion

            #region Insert FFB Mill Sales: Collection Center

            // Collection centres keep their old CollectionId and are tied to a supplier through
            // SourceID; the contact person is always empty.
            foreach (DataRow drCC in dtCollectionCenter.Rows)
            {
                collectionCenterModel.FFBCollectionCenterID = int.Parse(drCC["CollectionId"].ToString());
                collectionCenterModel.FFBCollectionCenterName = drCC["CollectionName"].ToString();
                collectionCenterModel.FFBPurchaseLicense = drCC["FFBLicense"].ToString();
                collectionCenterModel.Company = drCC["CompanyName"].ToString();
                collectionCenterModel.Group = drCC["GroupName"].ToString();
                collectionCenterModel.Country = drCC["Country"].ToString();
                collectionCenterModel.Street = drCC["StreetName"].ToString();
                collectionCenterModel.District = drCC["District"].ToString();
                collectionCenterModel.State = drCC["State"].ToString();
                collectionCenterModel.PostCode = drCC["PostCode"].ToString();
                collectionCenterModel.CoordinateX = drCC["Xcoord"].ToString();
                collectionCenterModel.CoordinateY = drCC["Ycoord"].ToString();
                collectionCenterModel.Phone = drCC["Telepon"].ToString();
                collectionCenterModel.Fax = drCC["Fax"].ToString();
                collectionCenterModel.Email = drCC["Email"].ToString();
                collectionCenterModel.SupplierListID = int.Parse(drCC["SourceID"].ToString());
                collectionCenterModel.ContactPerson = "";

                supplierService.InsertFFBCollectionCenter(collectionCenterModel);

                // Yearly values are matched as the supplier production values are: the first row
                // with the same CollectionId and year is inserted, then the search stops; here
                // both "N/A" and empty text give 0.
                foreach (DataRow ass in dtAssessmentList.Rows)
                {
                    collectionCenterModel.AssessmentID = int.Parse(ass["AssessmentID"].ToString());
                    collectionCenterModel.FFBCollectionCenterValue = 0;

                    foreach (DataRow drCCValue in dtSalesCSValue.Rows)
                    {
                        if (int.Parse(drCCValue["CollectionId"].ToString()) == collectionCenterModel.FFBCollectionCenterID &&
                                int.Parse(drCCValue["Years"].ToString()) == int.Parse(ass["AssessmentYear"].ToString()))
                        {
                            collectionCenterModel.FFBCollectionCenterValue = (drCCValue["Val"].ToString() == "N/A" || drCCValue["Val"].ToString() == "")
                                ? 0
                                : double.Parse(drCCValue["Val"].ToString());

                            supplierService.InsertFFBCollectionCenterValue(collectionCenterModel);

                            break;
                        }
                    }
                }
            }

            #endregion

            #region Insert FFB Supplier Oil Mill

            foreach (DataRow dr in dtOilMill.Rows)
            {
                // Oil mills of type "Own" are skipped along with their yearly values; "Group"
                // gives Type 1 and any other type 2, a different numbering from the supplier Type
                // above, where "Group" is 2.
                if (dr["TypeName"].ToString() != "Own")
                {
                    oilMillModel.FFBOilMillID = int.Parse(dr["OilMillId"].ToString());
                    oilMillModel.FFBOilMillName = dr["OilMillName"].ToString();
                    oilMillModel.FFBPurchaseLicense = dr["FFBLicense"].ToString();
                    oilMillModel.Company = dr["CompanyName"].ToString();
                    oilMillModel.Group = dr["GroupName"].ToString();
                    oilMillModel.Country = dr["Country"].ToString();
                    oilMillModel.Street = dr["StreetName"].ToString();
                    oilMillModel.District = dr["District"].ToString();
                    oilMillModel.State = dr["State"].ToString();
                    oilMillModel.PostCode = dr["PostCode"].ToString();
                    oilMillModel.CoordinateX = dr["Xcoord"].ToString();
                    oilMillModel.CoordinateY = dr["Ycoord"].ToString();
                    oilMillModel.Phone = dr["Telepon"].ToString();
                    oilMillModel.Fax = dr["Fax"].ToString();
                    oilMillModel.Email = dr["Email"].ToString();
                    // Only the exact text "Yes" in RSPOcertified gives 1.
                    oilMillModel.ZENBERELCertified = (dr["RSPOcertified"].ToString() == "Yes") ? 1 : 0;
                    oilMillModel.SupplierListID = int.Parse(dr["SourceID"].ToString());
                    oilMillModel.Type = dr["TypeName"].ToString() == "Group" ? 1 : 2;
                    oilMillModel.MembershipNo = dr["MembershipNo"].ToString();
                    oilMillModel.ContactPerson = "";

                    supplierService.InsertFFBOilMill(oilMillModel);

                    // The same first-match search per assessment year as for the collection
                    // centres, with "N/A" and empty text giving 0.
                    foreach (DataRow ass in dtAssessmentList.Rows)
                    {
                        oilMillModel.AssessmentID = int.Parse(ass["AssessmentID"].ToString());
                        oilMillModel.FFBOilMillValue = 0;

                        foreach (DataRow drOilMillValue in dtSalesOilValue.Rows)
                        {
                            if (int.Parse(drOilMillValue["OilMillId"].ToString()) == oilMillModel.FFBOilMillID &&
                                int.Parse(drOilMillValue["Years"].ToString()) == int.Parse(ass["AssessmentYear"].ToString()))
                            {
                                oilMillModel.FFBOilMillValue = (drOilMillValue["Val"].ToString() == "N/A" || drOilMillValue["Val"].ToString() == "")
                                    ? 0
                                    : double.Parse(drOilMillValue["Val"].ToString());

                                supplierService.InsertFFBOilMillValue(oilMillModel);

                                break;
                            }
                        }
                    }
                }
            }

            #endregion

            #region Insert FFB Supplier Conservation FOr OMG

            // Conservation rows are copied with their old IDs and supplier links; Size and
            // MeanCSeq must parse as numbers.
            foreach (DataRow dr in dtConservation.Rows)
            {
                supplierService.InsertConservation(int.Parse(dr["ConservationID"].ToString()), int.Parse(dr["SourceId"].ToString()),
                                                    double.Parse(dr["Size"].ToString()), double.Parse(dr["MeanCSeq"].ToString()));
            }

            #endregion

            #region Insert FFB Supplier Crop Production for OMG

            // Production rows whose year is not an assessment year are skipped. Each row is inserted
            // with its own value.
            foreach (DataRow dr in dtSalesProductionValue.Rows)
            {
                cropProductionModel.SupplierListID = int.Parse(dr["SourceId"].ToString());

                foreach (DataRow ass in dtAssessmentList.Rows)
                {
                    // Years are compared as text here, not as integers, so both tables must write
                    // a year the same way to match.
                    if (ass["AssessmentYear"].ToString() == dr["Years"].ToString())
                    {
                        cropProductionModel.AssessmentID = int.Parse(ass["AssessmentID"].ToString());

                        // Only "N/A" gives 0; any other text must parse as a number.
                        if (dr["Val"].ToString() == "N/A")
                        {
                            cropProductionModel.FFBCropProduction = 0;
                        }
                        else
                        {
                            cropProductionModel.FFBCropProduction = double.Parse(dr["Val"].ToString());
                        }
                        supplierService.InsertFFBCropProduction(cropProductionModel);

                        break;
                    }
                }
            }

            #endregion

            #region Insert FFB Supplier Planting Data

            foreach (DataRow dr in dtPlantingStatistic.Rows)
            {
                // Each planting row gets an ID one above the current maximum, read again after the
                // previous insert.
                plantingDataModel.PlantingDataID = supplierService.GetMaxPlantingDataID() + 1;
                plantingDataModel.SupplierListID = int.Parse(dr["SourceId"].ToString());
                // FieldNo is kept as text, not parsed.
                plantingDataModel.FieldID = dr["FieldNo"].ToString();
                plantingDataModel.GrossHa = double.Parse(dr["GrossHa"].ToString());
                plantingDataModel.ConservationHa = double.Parse(dr["Conservation"].ToString());
                plantingDataModel.ConservationType = int.Parse(dr["TypeID"].ToString());
                plantingDataModel.OtherLU = double.Parse(dr["OtherLU"].ToString());
                plantingDataModel.PlantedArea = double.Parse(dr["PlantedHa"].ToString());
                // Land-use types 7 and 9 become 6 and 7, as for the custom land-use values above.
                plantingDataModel.PreviousLU = dr["LanduseID"].ToString() == "7" ? 6 : dr["LanduseID"].ToString() == "9" ? 7 : int.Parse(dr["LanduseID"].ToString());
                // MonthPlanted is parsed as a full date in the current culture and only its year
                // kept, so "2005-03-01" gives 2005; text that is not a date throws.
                plantingDataModel.YearPlanted = DateTime.Parse(dr["MonthPlanted"].ToString()).Year;
                plantingDataModel.PeatPercentage = double.Parse(dr["Peat"].ToString());
                plantingDataModel.MineralPercentage = double.Parse(dr["Mineral"].ToString());
                // The exact label "Yes, Good (Default)" gives 1, "Yes, Partial (Default)" 2, "No
                // (Default)" 3, and any other text, including empty, 4.
                plantingDataModel.PeatDefaultValue = dr["PeatManagementCB"].ToString() == "Yes, Good (Default)" ? 1
                                                    : dr["PeatManagementCB"].ToString() == "Yes, Partial (Default)" ? 2
                                                    : dr["PeatManagementCB"].ToString() == "No (Default)" ? 3
                                                    : 4;

                supplierService.InsertPlantingData(plantingDataModel);

                // PeatManagementValue is set after the insert and written by the update. When the
                // management value is empty, PeatDefaultValue is used instead.
                plantingDataModel.PeatManagementValue = dr["PeatManagementValue"].ToString() == "" ?
                                                            double.Parse(dr["PeatDefaultValue"].ToString()) : double.Parse(dr["PeatManagementValue"].ToString());

                // The update gets the same model, so every field set for the insert is sent again
                // along with the peat management value.
                supplierService.UpdatePlantingData(plantingDataModel);
            }

            #endregion

            #region Insert FFB Supplier Fertiliser Source

            // Fertiliser sources get new IDs from the table and are tied to the last mill read; the
            // new ID of each old one is kept for the consumption rows. Both distances must parse
            // as numbers.
            System.Collections.Generic.Dictionary<int, int> newFertiliserSourceIDs = new System.Collections.Generic.Dictionary<int, int>();
            foreach (DataRow dr in dtFertiliserSource.Rows)
            {
                // The old ID is set on the model and then used as the key in
                // newFertiliserSourceIDs.
                fertiliserSourceModel.FertiliserSourceID = int.Parse(dr["FertiliserSourceID"].ToString());
                fertiliserSourceModel.MillID = millID;
                fertiliserSourceModel.FertiliserSourceName = dr["FertiliserSourceName"].ToString();
                fertiliserSourceModel.OriginPort = dr["OriginPort"].ToString();
                fertiliserSourceModel.LocalPort = dr["LocalPort"].ToString();
                fertiliserSourceModel.FertiliserStorage = dr["Warehouse"].ToString();
                fertiliserSourceModel.ShippingDistance = double.Parse(dr["SeaDistance"].ToString());
                fertiliserSourceModel.RoadTransportDistance = double.Parse(dr["LandDistance"].ToString());

                supplierService.InsertFertiliserSource(fertiliserSourceModel);
                // The stored value is the maximum ID read right after this insert, taken as the
                // new row's ID; a repeated old ID overwrites the earlier entry.
                newFertiliserSourceIDs[fertiliserSourceModel.FertiliserSourceID] = supplierService.GetMaxFertiliserSourceID();
            }

            #endregion

            #region  Insert FFB Supplier Fertiliser Consumption

            foreach (DataRow dr in dtFertiliser.Rows)
            {
                // Consumption rows keep their old FertiliserID, which their yearly value rows are
                // matched on.
                fertiliserConsumptionModel.FertiliserConsumptionID = int.Parse(dr["FertiliserID"].ToString());
                fertiliserConsumptionModel.SupplierListID = int.Parse(dr["SourceId"].ToString());
                // The old source ID is swapped for the new one from the map; an ID with no
                // fertiliser source row throws KeyNotFoundException.
                fertiliserConsumptionModel.FertiliserSourceID = newFertiliserSourceIDs[int.Parse(dr["FertiliserSourceID"].ToString())];
                // A type starting with "C" becomes 100 plus the number after it, so "C3" gives
                // 103, the same ID as the custom fertiliser inserted above; any other type, such
                // as "7", is parsed as it is; empty text throws.
                fertiliserConsumptionModel.FertiliserType = int.Parse(dr["FertiliserTypeID"].ToString().Substring(0, 1) == "C" ? (100 + int.Parse(dr["FertiliserTypeID"].ToString().Substring(1, dr["FertiliserTypeID"].ToString().Length - 1))).ToString() : dr["FertiliserTypeID"].ToString());
                fertiliserConsumptionModel.FertiliserGroupID = int.Parse(dr["GroupID"].ToString());

                supplierService.InsertFertiliserConsumption(fertiliserConsumptionModel);

                // Yearly values use the same first-match search on FertiliserID and year, with
                // "N/A" and empty text giving 0.
                foreach (DataRow ass in dtAssessmentList.Rows)
                {
                    fertiliserConsumptionModel.AssessmentID = int.Parse(ass["AssessmentID"].ToString());

                    foreach (DataRow drFertiliserValue in dtFertiliserValue.Rows)
                    {
                        if (int.Parse(drFertiliserValue["FertiliserID"].ToString()) == fertiliserConsumptionModel.FertiliserConsumptionID &&
                            int.Parse(drFertiliserValue["Years"].ToString()) == int.Parse(ass["AssessmentYear"].ToString()))
                        {
                            fertiliserConsumptionModel.FertiliserConsumptionValue = (drFertiliserValue["Val"].ToString() == "N/A" || drFertiliserValue["Val"].ToString() == "")
                                ? 0
                                : double.Parse(drFertiliserValue["Val"].ToString());

                            supplierService.InsertFertiliserConsumptionValue(fertiliserConsumptionModel);

                            break;
                        }
                    }
                }
            }

            #endregion

            #region Insert FFB Supplier Field Fuel

            foreach (DataRow dr in dtFuelFeedStock.Rows)
            {
                // Field fuel rows keep their old FuelID, which their yearly value rows are matched
                // on.
                fieldFuelModel.FieldFuelID = int.Parse(dr["FuelID"].ToString());
                fieldFuelModel.SupplierListID = int.Parse(dr["SourceId"].ToString());
                // ParamIDs 15, 16 and 17 become fuel types 9, 10 and 11, as for the plantation
                // parameters; other IDs are parsed unchanged.
                fieldFuelModel.FuelType = int.Parse(dr["ParamID"].ToString() == "15" ? "9"
                                                : dr["ParamID"].ToString() == "16" ? "10"
                                                : dr["ParamID"].ToString() == "17" ? "11"
                                                : dr["ParamID"].ToString());

                supplierService.InsertFieldFuel(fieldFuelModel);

                // The same first-match search on FuelID and year, with "N/A" and empty text giving
                // 0.
                foreach (DataRow ass in dtAssessmentList.Rows)
                {
                    fieldFuelModel.AssessmentID = int.Parse(ass["AssessmentID"].ToString());

                    foreach (DataRow drFuelValue in dtFuelFeedStockValue.Rows)
                    {
                        if (int.Parse(drFuelValue["FuelID"].ToString()) == fieldFuelModel.FieldFuelID &&
                            int.Parse(drFuelValue["Years"].ToString()) == int.Parse(ass["AssessmentYear"].ToString()))
                        {
                            fieldFuelModel.FieldFuelValue = (drFuelValue["Val"].ToString() == "N/A" || drFuelValue["Val"].ToString() == "")
                                ? 0
                                : double.Parse(drFuelValue["Val"].ToString());

                            supplierService.InsertFieldFuelValue(fieldFuelModel);

                            break;
                        }
                    }
                }
            }

            #endregion

            #region Insert Default Value Of Crop Sequestration

            // With an old custom profile, only its first row is copied, always as profile 101 for
            // millID, the ID that the 9999 profile links were remapped to; otherwise a profile
            // named "Custom" is made with the next free ID.
            if (dtCSProfile.Rows.Count > 0)
            {
                dvCropSeqModel.ProfileID = 101;
                dvCropSeqModel.MillID = millID;
                dvCropSeqModel.ProfileName = dtCSProfile.Rows[0]["ProfileName"].ToString();
                dvCropSeqModel.Criteria = dtCSProfile.Rows[0]["Criteria"].ToString();
                dvCropSeqModel.SourceReference = dtCSProfile.Rows[0]["SourceRef"].ToString();

                defaultValueCropSequestrationService.InsertCustomValueProfile(dvCropSeqModel);
            }
            else
            {
                dvCropSeqModel.ProfileID = defaultValueCropSequestrationService.GetMaxCustomValueProfileID() + 1;
                // millModel.MillID equals millID here, since both were last set from the same
                // mill.
                dvCropSeqModel.MillID = millModel.MillID;
                dvCropSeqModel.ProfileName = "Custom";
                dvCropSeqModel.Criteria = "Custom";
                dvCropSeqModel.SourceReference = "Custom";

                defaultValueCropSequestrationService.InsertCustomValueProfile(dvCropSeqModel);
            }

            // The crop rows below reuse dvCropSeqModel, so each carries the ProfileID set just
            // above.
            if (dtCSCropValue.Rows.Count > 0)
            {
                // Row IDs start one above the current maximum and are counted up locally instead
                // of read again, so with a maximum of 40 three rows get 41, 42 and 43.
                int profileID = defaultValueCropSequestrationService.GetMaxCustomValueCropProfileID() + 1;

                foreach (DataRow csValue in dtCSCropValue.Rows)
                {
                    dvCropSeqModel.ID = profileID;
                    dvCropSeqModel.PlantingYear = int.Parse(csValue["PlantingYear"].ToString());
                    dvCropSeqModel.PalmRoots = double.Parse(csValue["PalmRoots"].ToString());
                    dvCropSeqModel.GroundCover = double.Parse(csValue["GroundCover"].ToString());
                    dvCropSeqModel.FrontPiles = double.Parse(csValue["FrontPiles"].ToString());
                    dvCropSeqModel.PalmLitter = double.Parse(csValue["PalmLitter"].ToString());
                    dvCropSeqModel.BiomassPerHaYear = double.Parse(csValue["CropSeqBiomass"].ToString());
                    dvCropSeqModel.CO2ePerHaYear = double.Parse(csValue["CropSeqCO2e"].ToString());

                    defaultValueCropSequestrationService.InsertCustomValueCropProfile(dvCropSeqModel);
                    profileID++;
                }
            }
            else
            {
                // With no old crop values, the rows of profile 1 are copied under the new profile,
                // using that table's own column names BiomassPerHaYear and CO2ePerHaYear.
                int profileID = defaultValueCropSequestrationService.GetMaxCustomValueCropProfileID() + 1;
                DataTable dtCropDetail = defaultValueCropSequestrationService.GetCropDetailByProfileForAdmin(1);

                foreach (DataRow csValue in dtCropDetail.Rows)
                {
                    dvCropSeqModel.ID = profileID;
                    dvCropSeqModel.PlantingYear = int.Parse(csValue["PlantingYear"].ToString());
                    dvCropSeqModel.PalmRoots = double.Parse(csValue["PalmRoots"].ToString());
                    dvCropSeqModel.GroundCover = double.Parse(csValue["GroundCover"].ToString());
                    dvCropSeqModel.FrontPiles = double.Parse(csValue["FrontPiles"].ToString());
                    dvCropSeqModel.PalmLitter = double.Parse(csValue["PalmLitter"].ToString());
                    dvCropSeqModel.BiomassPerHaYear = double.Parse(csValue["BiomassPerHaYear"].ToString());
                    dvCropSeqModel.CO2ePerHaYear = double.Parse(csValue["CO2ePerHaYear"].ToString());

                    defaultValueCropSequestrationService.InsertCustomValueCropProfile(dvCropSeqModel);
                    profileID++;
                }
            }

            #endregion

            #region Insert OMG Production

            // Loaded only now, after the mill assessments were inserted, so that it holds them;
            // each mill input section below matches its years against this list.
            dtMillAssessmentList = assessmentService.GetMillAssessmentListByMillID(millID);

            foreach (DataRow dr in dtExtractionValue.Rows)
            {
                // 0 means no match, so a row whose year has no mill assessment keeps 0 and is
                // skipped instead of inserted.
                productionModel.MillAssessmentID = 0;

                foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                {
                    // Only the first mill assessment with the same year is used.
                    if (int.Parse(dr["Years"].ToString()) == int.Parse(drMillAss["AssessmentYear"].ToString()))
                    {
                        productionModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());
                        break;
                    }
                }

                if (productionModel.MillAssessmentID != 0)
                {
                    // Extraction IDs are kept as they are, and only "N/A" gives 0.
                    productionModel.ID = int.Parse(dr["ExtractionID"].ToString());
                    productionModel.Value = dr["Val"].ToString() == "N/A" ? 0 : double.Parse(dr["Val"].ToString());

                    productionService.InsertProductionValue(productionModel);
                }
            }

            #endregion

            #region Insert OMG Crushing

            foreach (DataRow dr in dtCrushingValue.Rows)
            {
                crushingModel.MillAssessmentID = 0;

                foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                {
                    if (int.Parse(dr["Years"].ToString()) == int.Parse(drMillAss["AssessmentYear"].ToString()))
                    {
                        crushingModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());
                        break;
                    }
                }

                if (crushingModel.MillAssessmentID != 0)
                {
                    // IDs 5 to 9 move up by one and 10 becomes 5, so 7 gives 8 and 10 gives 5; all
                    // other IDs stay.
                    if (dr["CrushingID"].ToString() == "5")
                    {
                        crushingModel.ID = 6;
                    }
                    else if (dr["CrushingID"].ToString() == "6")
                    {
                        crushingModel.ID = 7;
                    }
                    else if (dr["CrushingID"].ToString() == "7")
                    {
                        crushingModel.ID = 8;
                    }
                    else if (dr["CrushingID"].ToString() == "8")
                    {
                        crushingModel.ID = 9;
                    }
                    else if (dr["CrushingID"].ToString() == "9")
                    {
                        crushingModel.ID = 10;
                    }
                    else if (dr["CrushingID"].ToString() == "10")
                    {
                        crushingModel.ID = 5;
                    }
                    else
                    {
                        crushingModel.ID = int.Parse(dr["CrushingID"].ToString());
                    }

                    // Only "N/A" gives 0; any other text must parse as a number.
                    crushingModel.Value = dr["Val"].ToString() == "N/A" ? 0 : double.Parse(dr["Val"].ToString());

                    crushingService.InsertPKCrushingValue(crushingModel);
                }
            }

            // The PK crushing status comes from each mill row, empty text giving 0, and is written
            // for every mill assessment in the list, once per mill row.
            foreach (DataRow dr in dtMill.Rows)
            {
                if (dr["StatusPKCrushing"].ToString() == "")
                {
                    crushingModel.Status = 0;
                }
                else
                {
                    crushingModel.Status = int.Parse(dr["StatusPKCrushing"].ToString());
                }

                foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                {
                    crushingModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());

                    crushingService.InsertStatusPKCrushing(crushingModel);
                }
            }

            #endregion

            #region Insert OMG Electricity

            foreach (DataRow dr in dtElectricityValue.Rows)
            {
                electricityModel.MillAssessmentID = 0;

                foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                {
                    // Electricity rows carry their year in the Year column.
                    if (int.Parse(dr["Year"].ToString()) == int.Parse(drMillAss["AssessmentYear"].ToString()))
                    {
                        electricityModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());
                        break;
                    }
                }

                if (electricityModel.MillAssessmentID != 0)
                {
                    // The ID moves down by one, so ElectricityID 3 is stored as 2.
                    electricityModel.ID = int.Parse(dr["ElectricityID"].ToString()) - 1;
                    electricityModel.Value = dr["Value"].ToString() == "N/A" ? 0 : double.Parse(dr["Value"].ToString());

                    electricityService.InsertElectricityValue(electricityModel);
                }
            }

            #endregion

            #region Insert OMG Mill Fuel

            foreach (DataRow dr in dtFuelValue.Rows)
            {
                millFuelModel.MillAssessmentID = 0;

                foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                {
                    // The years are compared as text here, so both tables must write them the same
                    // way.
                    if (dr["Year"].ToString() == drMillAss["AssessmentYear"].ToString())
                    {
                        millFuelModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());
                        break;
                    }
                }

                if (millFuelModel.MillAssessmentID != 0)
                {
                    // Each value gets a new MillFuelID one above the current maximum, read again
                    // after the previous insert.
                    millFuelModel.MillFuelID = millFuelService.GetMaxMillFuelID() + 1;
                    millFuelModel.DescID = int.Parse(dr["FuelID"].ToString());
                    // ParamID is stored unchanged, without the 15, 16 and 17 mapping used for
                    // field fuel.
                    millFuelModel.TypeID = int.Parse(dr["ParamID"].ToString());
                    // Empty text and "N/A" both give 0.
                    millFuelModel.Value = (dr["Value"].ToString() == "" || dr["Value"].ToString() == "N/A") ? 0 : double.Parse(dr["Value"].ToString());

                    millFuelService.InsertMillFuelValues(millFuelModel);
                }
            }

            #endregion

            #region Insert OMG Reutilisation EFB

            foreach (DataRow dr in dtReutilisationEFB.Rows)
            {
                efbModel.MillAssessmentID = 0;
                // Only rows with an EfbID of 3 or less are taken from this table.
                if (int.Parse(dr["EfbID"].ToString()) <= 3)
                {
                    foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                    {
                        if (int.Parse(dr["EfbYear"].ToString()) == int.Parse(drMillAss["AssessmentYear"].ToString()))
                        {
                            efbModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());
                            break;
                        }
                    }

                    if (efbModel.MillAssessmentID != 0)
                    {
                        // The ID moves up by two, so 1 gives 3 and 3 gives 5.
                        efbModel.ID = int.Parse(dr["EfbID"].ToString()) + 2;
                        efbModel.Value = dr["EfbValue"].ToString() == "N/A" ? 0 : double.Parse(dr["EfbValue"].ToString());

                        efbService.InsertEFBValue(efbModel);
                    }
                }
            }

            #endregion

            #region Insert OMG Compost

            foreach (DataRow dr in dtCompostValue.Rows)
            {
                compostModel.MillAssessmentID = 0;

                foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                {
                    if (int.Parse(dr["EfbYear"].ToString()) == int.Parse(drMillAss["AssessmentYear"].ToString()))
                    {
                        compostModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());
                        break;
                    }
                }

                if (compostModel.MillAssessmentID != 0)
                {
                    // EfbID 4 gives compost ID 1 and EfbID 5 gives 2.
                    if (dr["EfbID"].ToString() == "4")
                    {
                        compostModel.ID = 1;
                    }
                    else if (dr["EfbID"].ToString() == "5")
                    {
                        compostModel.ID = 2;
                    }

                    // Only "N/A" gives 0.
                    compostModel.Value = dr["EfbValue"].ToString() == "N/A" ? 0 : double.Parse(dr["EfbValue"].ToString());

                    compostService.InsertCompostValue(compostModel);
                }
            }

            #endregion

            #region Insert OMG PKS

            // Read once and carried by every PKS insert below.
            pksModel.DescInfo = otherDBService.GetKernelShellDescriptionInfo();

            foreach (DataRow dr in dtKernelValue.Rows)
            {
                // Only rows with KernelID 3 are copied, all stored as PKS ID 2.
                if (dr["KernelID"].ToString() == "3")
                {
                    pksModel.MillAssessmentID = 0;

                    foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                    {
                        if (int.Parse(dr["Years"].ToString()) == int.Parse(drMillAss["AssessmentYear"].ToString()))
                        {
                            pksModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());
                            break;
                        }
                    }

                    if (pksModel.MillAssessmentID != 0)
                    {
                        pksModel.ID = 2;
                        pksModel.Value = dr["Val"].ToString() == "N/A" ? 0 : double.Parse(dr["Val"].ToString());

                        pksService.InsertPKSValue(pksModel);
                    }
                }
            }

            #endregion

            #region Insert OMG POME

            foreach (DataRow dr in dtPOMEValue.Rows)
            {
                // Only POME IDs 1, 3 and 18 are copied, stored as 1, 5 and 6.
                if (dr["PomeID"].ToString() == "1" || dr["PomeID"].ToString() == "3" || dr["PomeID"].ToString() == "18")
                {
                    pomeModel.MillAssessmentID = 0;

                    foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                    {
                        if (int.Parse(dr["PomeYear"].ToString()) == int.Parse(drMillAss["AssessmentYear"].ToString()))
                        {
                            pomeModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());
                            break;
                        }
                    }

                    if (pomeModel.MillAssessmentID != 0)
                    {
                        if (dr["PomeID"].ToString() == "1")
                        {
                            pomeModel.ID = 1;
                        }
                        else if (dr["PomeID"].ToString() == "3")
                        {
                            pomeModel.ID = 5;
                        }
                        else if (dr["PomeID"].ToString() == "18")
                        {
                            pomeModel.ID = 6;
                        }

                        pomeModel.Value = dr["PomeValue"].ToString() == "N/A" ? 0 : double.Parse(dr["PomeValue"].ToString());

                        pomeService.InsertPOMEValue(pomeModel);
                    }
                }
            }

            // Methane rows with ID 1 go into the POME values through the same model, stored as ID
            // 4.
            foreach (DataRow dr in dtMethaneValue.Rows)
            {
                if (dr["MethaneID"].ToString() == "1")
                {
                    pomeModel.MillAssessmentID = 0;

                    foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                    {
                        if (int.Parse(dr["Years"].ToString()) == int.Parse(drMillAss["AssessmentYear"].ToString()))
                        {
                            pomeModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());
                            break;
                        }
                    }

                    if (pomeModel.MillAssessmentID != 0)
                    {
                        pomeModel.ID = 4;
                        pomeModel.Value = dr["Val"].ToString() == "N/A" ? 0 : double.Parse(dr["Val"].ToString());

                        pomeService.InsertPOMEValue(pomeModel);
                    }
                }
            }

            #endregion

            #region Insert OMg Status PK And Pome

            // As for the PK crushing status: each mill row's StatusPome, empty text giving 0, is
            // written for every mill assessment in the list.
            foreach (DataRow drMill in dtMill.Rows)
            {
                if (drMill["StatusPome"].ToString() == "")
                {
                    pomeModel.Status = 0;
                }
                else
                {
                    pomeModel.Status = int.Parse(drMill["StatusPome"].ToString());
                }

                foreach (DataRow drMillAss in dtMillAssessmentList.Rows)
                {
                    pomeModel.MillAssessmentID = int.Parse(drMillAss["MillAssessmentID"].ToString());

                    pomeService.InsertStatusPOME(pomeModel);
                }
            }

            #endregion
        }
    }
}
