-- ZENBERELVersion4: schema of the program's working database, as plain SQLite SQL.
-- It stands in for ZENBERELVersion4.accdb (also used for ZENBERELVersion4Empty / ...structure):
-- one CREATE TABLE per table the code uses, under the names and in the column order the code
-- relies on, then only the rows the program must find already there (fixed-key defaults and
-- lookup lists). Everything else is written by the program itself.
-- Text columns compare without case (COLLATE NOCASE), as Access does. Yes/No flags are INTEGER 0/1.
-- Fertiliser IDs and FertiliserType are DECIMAL: the models hold them as decimal.
-- Numbers are declared DOUBLE (SQLite REAL affinity): Mono.Data.Sqlite reads a column declared REAL
-- as System.Single, DOUBLE as System.Double like Access's Double.
-- Column order matters where the code reads by position:
--   settings[1] = auto_sync; T_GHG_Theme[2] = colour; T_GHG_LanguageTranslation[3] = Translation;
--   T_GHG_MillPOMEStatus[1] = Status; T_GHG_Supplier[2] = SupplierID, [3] = SupplierName;
--   T_GHG_AssessmentYear[0] = AssessmentID; T_GHG_ApplicationCode[0] = the code;
--   T_GHG_DefaultValuePlantation*[3] = DefaultValue; fertiliser Admin/User tables identical, with
--   NLostThroughRunOff / NLostThroughVolatilisation at 20 / 21; LUC Dev/Admin exactly 6 columns;
--   Dev and Admin copies identical (INSERT ... SELECT *); CustomValueCropProfile = Admin + MillAssessmentId.
-- PLACEHOLDERS: every default figure below that the code and its comments do not give is a plain
-- placeholder (mostly 1) to be replaced by the published defaults: the plantation, mill,
-- land-use-category, crop-profile and peat-factor figures, the fertiliser nutrient contents
-- (nominal grades) and the N content of EFB/POME. Figures taken from the code: diesel 2.68 kg CO2/l
-- (MillScript comment), GWP100 of N2O 298 (SupplierScript), N losses 30/10 (fertiliser inserts),
-- peat depths 60/75/100/0 and factor 0.91 (DefaultValuePeatAccess, DataSyncer), nutrient factors
-- and the MaterialKgCO2et formula (DefaultValueFertiliserFormula).

-- Organisation, users, settings
CREATE TABLE T_GHG_Group (GroupID INTEGER PRIMARY KEY, GroupName TEXT COLLATE NOCASE, AssessmentYear INTEGER,
  [Type] TEXT COLLATE NOCASE, groupCode TEXT COLLATE NOCASE, createdDate DATETIME, modifiedDateTime DATETIME,
  CreatedUserID INTEGER, Region TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_Mill (MillID INTEGER PRIMARY KEY, DatabaseType INTEGER, MillName TEXT COLLATE NOCASE,
  CompanyName TEXT COLLATE NOCASE, GroupID INTEGER, PalmGHGOption INTEGER, Street TEXT COLLATE NOCASE,
  District TEXT COLLATE NOCASE, State TEXT COLLATE NOCASE, Country TEXT COLLATE NOCASE, PostalCode TEXT COLLATE NOCASE,
  CoordinateX TEXT COLLATE NOCASE, CoordinateY TEXT COLLATE NOCASE, ContactName TEXT COLLATE NOCASE,
  Email TEXT COLLATE NOCASE, Phone TEXT COLLATE NOCASE, Fax TEXT COLLATE NOCASE, ZENBERELMembershipNo TEXT COLLATE NOCASE,
  ZENBERELCertifiedStatus INTEGER, GroupName TEXT COLLATE NOCASE, GroupManager TEXT COLLATE NOCASE, IsMill INTEGER,
  UpdatedUserId INTEGER, LastModifiedAt DATETIME, millCode TEXT COLLATE NOCASE, createdDate DATETIME,
  createdTime DATETIME, selected INTEGER);
CREATE TABLE T_GHG_AssessmentYear (AssessmentID INTEGER PRIMARY KEY, AssessmentYear INTEGER, SyncedOn TEXT COLLATE NOCASE,
  createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserID INTEGER);
CREATE TABLE T_GHG_MillAssessment (MillAssessmentID INTEGER PRIMARY KEY, MillID INTEGER, AssessmentID INTEGER,
  AssessmentStatus INTEGER, [Value] DOUBLE, DataSynced INTEGER, createdDate DATETIME, assessmentYearID INTEGER,
  AssessmentYear INTEGER);
CREATE TABLE T_GHG_User (ID INTEGER PRIMARY KEY, email TEXT COLLATE NOCASE, userName TEXT COLLATE NOCASE,
  firstName TEXT COLLATE NOCASE, lastName TEXT COLLATE NOCASE, [password] TEXT COLLATE NOCASE, profileId INTEGER,
  sfGeneratedId TEXT COLLATE NOCASE, createdDate DATETIME, lastModifiedDate DATETIME, paswordTxt TEXT COLLATE NOCASE,
  randomPassword TEXT COLLATE NOCASE);
CREATE TABLE settings (ID INTEGER PRIMARY KEY, auto_sync INTEGER);
CREATE TABLE T_GHG_Theme (ThemeID INTEGER PRIMARY KEY, ThemeName TEXT COLLATE NOCASE, ThemeColor TEXT COLLATE NOCASE, active INTEGER);
CREATE TABLE T_GHG_Version (VersionID INTEGER PRIMARY KEY, VersionName TEXT COLLATE NOCASE, VersionDate DATETIME,
  VersionNote TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_ApplicationCode (ApplicationCode TEXT COLLATE NOCASE, createdDate DATETIME, modifiedDateTime DATETIME);

-- Language
CREATE TABLE T_GHG_Language (LanguageCode TEXT COLLATE NOCASE PRIMARY KEY, LanguageName TEXT COLLATE NOCASE, active INTEGER);
CREATE TABLE T_GHG_LanguageDefault (DefaultLanguageCode INTEGER PRIMARY KEY, PageID INTEGER, DefaultLanguage TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_LanguageTranslation (ID INTEGER PRIMARY KEY AUTOINCREMENT, DefaultLanguageCode INTEGER,
  LanguageCode TEXT COLLATE NOCASE, Translation TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_PageList (PageID INTEGER PRIMARY KEY, PageName TEXT COLLATE NOCASE);

-- Suppliers (FFB)
CREATE TABLE T_GHG_SupplierType (TypeID INTEGER PRIMARY KEY, TypeName TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_Supplier (MillAssessmentID INTEGER, supplierTypeID INTEGER, SupplierID INTEGER PRIMARY KEY,
  SupplierName TEXT COLLATE NOCASE, FFBSalesLicense TEXT COLLATE NOCASE, GroupName TEXT COLLATE NOCASE,
  CompanyName TEXT COLLATE NOCASE, Street TEXT COLLATE NOCASE, District TEXT COLLATE NOCASE, State TEXT COLLATE NOCASE,
  Country TEXT COLLATE NOCASE, PostalCode TEXT COLLATE NOCASE, CoordinateX TEXT COLLATE NOCASE,
  CoordinateY TEXT COLLATE NOCASE, ContactName TEXT COLLATE NOCASE, Email TEXT COLLATE NOCASE, Phone TEXT COLLATE NOCASE,
  Fax TEXT COLLATE NOCASE, ZENBERELMembershipNo TEXT COLLATE NOCASE, ZENBERELCertifiedStatus INTEGER,
  UpdatedUserId INTEGER, wrefId INTEGER);
CREATE TABLE T_GHG_SupplierList (SupplierListID INTEGER PRIMARY KEY, MillID INTEGER, SupplierID INTEGER, [Type] INTEGER,
  CompleteDatasetForOutgrower INTEGER, [%ofOtherLandUse] DOUBLE, TotaltCO2eha DOUBLE, TotaltCO2etFFB DOUBLE,
  DataSource TEXT COLLATE NOCASE, UserComment TEXT COLLATE NOCASE, CreatedUserID INTEGER, wrefId INTEGER);
CREATE TABLE T_GHG_SupplierProductionValue (SupplierListID INTEGER, AssessmentID INTEGER, SupplierProduction DOUBLE,
  createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserID INTEGER, wrefId INTEGER);
CREATE TABLE T_GHG_MillSupplier (MillID INTEGER, SupplierID INTEGER, [Type] INTEGER, MillAssessmentID INTEGER);
CREATE TABLE T_GHG_FFBCropProduction (SupplierListID INTEGER, AssessmentID INTEGER, FFBCropProduction DOUBLE,
  FFBCropProductionThisMill DOUBLE, createdDate DATETIME, modifiedDateTime DATETIME, wrefId INTEGER);
CREATE TABLE T_GHG_FFBOilMill (FFBOilMillID INTEGER PRIMARY KEY, SupplierListID INTEGER, [Type] INTEGER,
  FFBOilMillName TEXT COLLATE NOCASE, FFBPurchaseLicense TEXT COLLATE NOCASE, Company TEXT COLLATE NOCASE,
  [Group] TEXT COLLATE NOCASE, MembershipNo TEXT COLLATE NOCASE, ZENBERELCertified INTEGER, Street TEXT COLLATE NOCASE,
  District TEXT COLLATE NOCASE, [State] TEXT COLLATE NOCASE, Country TEXT COLLATE NOCASE, PostCode TEXT COLLATE NOCASE,
  Phone TEXT COLLATE NOCASE, Fax TEXT COLLATE NOCASE, ContactPerson TEXT COLLATE NOCASE, Email TEXT COLLATE NOCASE,
  CoordinateX TEXT COLLATE NOCASE, CoordinateY TEXT COLLATE NOCASE, OilMillValue DOUBLE, Contact TEXT COLLATE NOCASE,
  createdDate DATETIME, CreatedUserId INTEGER, SupplierTypeId INTEGER, wrefId INTEGER);
CREATE TABLE T_GHG_FFBOilMillValue (FFBOilMillID INTEGER, AssessmentID INTEGER, FFBOilMillValue DOUBLE,
  createdDate DATETIME, MillId INTEGER, CreatedUserID INTEGER);
CREATE TABLE T_GHG_FFBCollectionCenter (FFBCollectionCenterID INTEGER PRIMARY KEY, SupplierListID INTEGER,
  FFBCollectionCenterName TEXT COLLATE NOCASE, FFBPurchaseLicense TEXT COLLATE NOCASE, Company TEXT COLLATE NOCASE,
  [Group] TEXT COLLATE NOCASE, Street TEXT COLLATE NOCASE, District TEXT COLLATE NOCASE, [State] TEXT COLLATE NOCASE,
  Country TEXT COLLATE NOCASE, PostCode TEXT COLLATE NOCASE, Phone TEXT COLLATE NOCASE, Fax TEXT COLLATE NOCASE,
  ContactPerson TEXT COLLATE NOCASE, Email TEXT COLLATE NOCASE, CoordinateX TEXT COLLATE NOCASE,
  CoordinateY TEXT COLLATE NOCASE, CollectionCenterValue DOUBLE, wrefId INTEGER);
CREATE TABLE T_GHG_FFBCollectionCenterValue (FFBCollectionCenterID INTEGER, AssessmentID INTEGER, FFBCollectionCenterValue DOUBLE);
CREATE TABLE T_GHG_FFBPlantingData (PlantingDataID INTEGER PRIMARY KEY, SupplierListID INTEGER, FieldID TEXT COLLATE NOCASE,
  GrossHa DOUBLE, ConservationHa DOUBLE, ConservationType INTEGER, OtherLU DOUBLE, PlantedArea DOUBLE, PreviousLU INTEGER,
  YearPlanted INTEGER, [%Peat] DOUBLE, [%Mineral] DOUBLE, PeatDefaultValue INTEGER, PeatManagementValue DOUBLE,
  createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserId INTEGER, wrefId INTEGER, UserSelectedLUC INTEGER);
CREATE TABLE T_GHG_FFBConservationType (TypeID INTEGER PRIMARY KEY, TypeName TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_FFBConservation (ConservationID INTEGER PRIMARY KEY, SupplierListID INTEGER, Calculation DOUBLE,
  MeanCSeq DOUBLE, createdDate DATETIME, modifiedDate DATETIME, CreatedUserId INTEGER, MillId INTEGER);
CREATE TABLE T_GHG_FFBCropSequestration (CropSequestrationID INTEGER PRIMARY KEY, SupplierListID INTEGER, SequestrationProfile INTEGER);
CREATE TABLE T_GHG_FFBFertiliserSource (FertiliserSourceID INTEGER PRIMARY KEY AUTOINCREMENT, MillID INTEGER,
  SupplierListId INTEGER, FertiliserSourceName TEXT COLLATE NOCASE, OriginPort TEXT COLLATE NOCASE,
  LocalPort TEXT COLLATE NOCASE, FertiliserStorage TEXT COLLATE NOCASE, ShippingDistance DOUBLE,
  RoadTransportDistance DOUBLE, createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserId INTEGER);
CREATE TABLE T_GHG_FFBFertiliserConsumption (FertiliserConsumptionID INTEGER PRIMARY KEY, SupplierListID INTEGER,
  FertiliserGroupID INTEGER, FertiliserSourceID INTEGER, FertiliserType DECIMAL, createdDate DATETIME,
  modifiedDateTime DATETIME, CreatedUserID INTEGER);
CREATE TABLE T_GHG_FFBFertiliserConsumptionValue (FertiliserConsumptionID INTEGER, AssessmentID INTEGER,
  FertiliserConsumptionValue DOUBLE, createdDate DATETIME, modifiedDate DATETIME);
CREATE TABLE T_GHG_FFBFieldFuel (FieldFuelID INTEGER PRIMARY KEY, SupplierListID INTEGER, FuelType INTEGER,
  createdDate DATETIME, CreatedUserId INTEGER);
CREATE TABLE T_GHG_FFBFieldFuelValue (FieldFuelID INTEGER, AssessmentID INTEGER, FieldFuelValue DOUBLE,
  createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserId INTEGER);
CREATE TABLE T_GHG_FFBSummary (FFBSummaryID INTEGER PRIMARY KEY, SupplierListID INTEGER, SummaryID INTEGER,
  TotalEmission DOUBLE, TotalEmissionPerHa DOUBLE, TotalEmissionPerFFB DOUBLE, TotalEmissionAllocated DOUBLE,
  PlantedHaAllocated DOUBLE, FFBAllocated DOUBLE);

-- Mill activity data: lookups (ID 9999 holds a shared description text) and values per assessment
CREATE TABLE T_GHG_Extraction (ID INTEGER PRIMARY KEY, Description TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_PKCrushing (ID INTEGER PRIMARY KEY, Description TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_PalmKernelShell (ID INTEGER PRIMARY KEY, Description TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_POME (ID INTEGER PRIMARY KEY, Description TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_Electricity (ID INTEGER PRIMARY KEY, Description TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_EFB (ID INTEGER PRIMARY KEY, Description TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_Compost (ID INTEGER PRIMARY KEY, Description TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_Fuel (ID INTEGER PRIMARY KEY, Description TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_MillExtraction (MillAssessmentID INTEGER, ID INTEGER, DescriptionValue DOUBLE, createdDate DATETIME,
  modifiedDateTime DATETIME, MillId INTEGER, CreatedUserID INTEGER, extractionID INTEGER);
CREATE TABLE T_GHG_MillPKCrushing (MillAssessmentID INTEGER, ID INTEGER, DescriptionValue DOUBLE, createdDate DATETIME,
  modifiedDateTime DATETIME, pkCrushingID INTEGER, CreatedUserID INTEGER, MillId INTEGER);
CREATE TABLE T_GHG_MillPKCrushingStatus (MillAssessmentID INTEGER, Status INTEGER, createdDate DATETIME);
CREATE TABLE T_GHG_MillPalmKernelShell (MillAssessmentID INTEGER, ID INTEGER, DescriptionValue DOUBLE,
  DescriptionInfo TEXT COLLATE NOCASE, createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserID INTEGER,
  MillId INTEGER, palmKernelShellID INTEGER);
CREATE TABLE T_GHG_MillPOME (MillAssessmentID INTEGER, ID INTEGER, DescriptionValue DOUBLE, createdDate DATETIME,
  modifiedDateTime DATETIME, MillId INTEGER, pomeID INTEGER);
CREATE TABLE T_GHG_MillPOMEStatus (MillAssessmentID INTEGER, Status INTEGER, createdDate DATETIME,
  modifiedDateTime DATETIME, MillId INTEGER);
CREATE TABLE T_GHG_MillElectricity (MillAssessmentID INTEGER, ID INTEGER, DescriptionValue DOUBLE, createdDate DATETIME,
  modifiedDateTime DATETIME, MillId INTEGER, electricityID INTEGER);
CREATE TABLE T_GHG_MillEFB (MillAssessmentID INTEGER, ID INTEGER, DescriptionValue DOUBLE, DescriptionInfo TEXT COLLATE NOCASE,
  createdDate DATETIME, MillId INTEGER, efbID INTEGER);
CREATE TABLE T_GHG_MillCompost (MillAssessmentID INTEGER, ID INTEGER, DescriptionValue DOUBLE, CreatedUserID INTEGER,
  MillId INTEGER, CompostID INTEGER);
CREATE TABLE T_GHG_MillFuel (MillFuelID INTEGER PRIMARY KEY, MillAssessmentID INTEGER, ID INTEGER, TypeID INTEGER,
  DescriptionValue DOUBLE, createdDate DATETIME, UserCreatedID INTEGER, MillId INTEGER, FuelID INTEGER,
  defaultValuePlantationID INTEGER);

-- Summary, report, comments
CREATE TABLE T_GHG_SummaryMill (SummaryID INTEGER, Description TEXT COLLATE NOCASE, OwntCO2e TEXT COLLATE NOCASE,
  OwntCO2eha TEXT COLLATE NOCASE, OwntCO2effb TEXT COLLATE NOCASE, GrouptCO2e TEXT COLLATE NOCASE,
  GrouptCO2eha TEXT COLLATE NOCASE, GrouptCO2effb TEXT COLLATE NOCASE, OutgrowertCO2e TEXT COLLATE NOCASE,
  OutgrowertCO2eha TEXT COLLATE NOCASE, OutgrowertCO2effb TEXT COLLATE NOCASE, SummaryGroup INTEGER);
CREATE TABLE T_GHG_FinalReport (ID INTEGER PRIMARY KEY, MillAssessmentID INTEGER, FileName TEXT COLLATE NOCASE,
  PostingDate DATETIME, DBFileName TEXT COLLATE NOCASE);
CREATE TABLE user_comment (ID INTEGER PRIMARY KEY AUTOINCREMENT, comment_constants TEXT COLLATE NOCASE,
  jhi_comment TEXT COLLATE NOCASE, created_date DATETIME, mill_assessment_id INTEGER, created_by_id INTEGER,
  index_id INTEGER, user_name TEXT COLLATE NOCASE);
CREATE TABLE summary_emission_table1 (ID INTEGER PRIMARY KEY AUTOINCREMENT, cpo DOUBLE, pk DOUBLE, pko DOUBLE, pke DOUBLE,
  mill_assessment_id INTEGER);
CREATE TABLE summary_emission_table2 (ID INTEGER PRIMARY KEY AUTOINCREMENT, oil_palm_planted_on_mineral_soil DOUBLE,
  oil_palm_planted_on_peat DOUBLE, conservtion_forested DOUBLE, conservation_non_forested DOUBLE, total_planted_area DOUBLE,
  conservation_area DOUBLE, oer DOUBLE, ker DOUBLE, mill_assessment_id INTEGER);
CREATE TABLE summary_mill_ffb_table6 (ID INTEGER PRIMARY KEY AUTOINCREMENT, supplier_name TEXT COLLATE NOCASE,
  production_by_plantation DOUBLE, ffb_supplied_by_plantation DOUBLE, percentage_of_ffb DOUBLE, mill_assessment_id INTEGER);
CREATE TABLE summary_mill_pie_chart (ID INTEGER PRIMARY KEY AUTOINCREMENT, own_emission DOUBLE, group_emission DOUBLE,
  outgrower_emission DOUBLE, mill_emission DOUBLE, mill_assessment_id INTEGER);

-- Default values: developer table, ...ForAdmin (identical columns), ...ForUser, CustomValue...
CREATE TABLE T_GHG_DefaultValuePlantation (ID INTEGER PRIMARY KEY, EmissionSource TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE,
  DefaultValue DOUBLE, MinDefaultValue DOUBLE, MaxDefaultValue DOUBLE, AllowCustomValue INTEGER, Reference TEXT COLLATE NOCASE,
  createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserID INTEGER);
CREATE TABLE T_GHG_DefaultValuePlantationForAdmin (ID INTEGER PRIMARY KEY, EmissionSource TEXT COLLATE NOCASE,
  UOM TEXT COLLATE NOCASE, DefaultValue DOUBLE, MinDefaultValue DOUBLE, MaxDefaultValue DOUBLE, AllowCustomValue INTEGER,
  Reference TEXT COLLATE NOCASE, createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserID INTEGER);
CREATE TABLE T_GHG_DefaultValueMill (ID INTEGER PRIMARY KEY, ParameterName TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE,
  DefaultValue DOUBLE, MinDefaultValue DOUBLE, MaxDefaultValue DOUBLE, AllowCustomValue INTEGER, Reference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValueMillForAdmin (ID INTEGER PRIMARY KEY, ParameterName TEXT COLLATE NOCASE, UOM TEXT COLLATE NOCASE,
  DefaultValue DOUBLE, MinDefaultValue DOUBLE, MaxDefaultValue DOUBLE, AllowCustomValue INTEGER, Reference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValuePlantationReference (ID INTEGER, LanguageCode TEXT COLLATE NOCASE, Reference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValuePlantationReferenceForAdmin (ID INTEGER, LanguageCode TEXT COLLATE NOCASE, Reference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValueMillReference (ID INTEGER, LanguageCode TEXT COLLATE NOCASE, Reference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValueMillReferenceForAdmin (ID INTEGER, LanguageCode TEXT COLLATE NOCASE, Reference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValuePreviousLandUseCategoryReference (ID INTEGER, LanguageCode TEXT COLLATE NOCASE,
  Reference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValuePreviousLandUseCategoryReferenceForAdmin (ID INTEGER, LanguageCode TEXT COLLATE NOCASE,
  Reference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_CustomValuePlantation (CustomID INTEGER PRIMARY KEY, MillID INTEGER, ID INTEGER, CustomValue DOUBLE,
  CustomReference TEXT COLLATE NOCASE, MillAssessmentId INTEGER);
CREATE TABLE T_GHG_CustomValueMill (CustomID INTEGER PRIMARY KEY, MillID INTEGER, ID INTEGER, CustomValue DOUBLE,
  CustomReference TEXT COLLATE NOCASE, MillAssessmentId INTEGER);
CREATE TABLE T_GHG_DefaultValueFertiliser (ID DECIMAL PRIMARY KEY, ShortName TEXT COLLATE NOCASE, CommonName TEXT COLLATE NOCASE,
  ScientificName TEXT COLLATE NOCASE, ChemicalFormula TEXT COLLATE NOCASE, [%N] DOUBLE, [%MgO] DOUBLE, [%K2O] DOUBLE,
  [%P2O5] DOUBLE, MaterialKgCO2et DOUBLE, NLostThroughRunOff DOUBLE, NLostThroughVolatilisation DOUBLE, Reference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValueFertiliserForAdmin (ID DECIMAL PRIMARY KEY, ShortName TEXT COLLATE NOCASE,
  CommonName TEXT COLLATE NOCASE, ScientificName TEXT COLLATE NOCASE, ChemicalFormula TEXT COLLATE NOCASE,
  N TEXT COLLATE NOCASE, [%N] DOUBLE, MgO TEXT COLLATE NOCASE, [%MgO] DOUBLE, K2O TEXT COLLATE NOCASE, [%K2O] DOUBLE,
  P2O5 TEXT COLLATE NOCASE, [%P2O5] DOUBLE, [%Ca] DOUBLE, [%S] DOUBLE, [%CuO] DOUBLE, [%FeSO4] DOUBLE, [%B2O3] DOUBLE, [%ZnO] DOUBLE,
  MaterialKgCO2et DOUBLE, NLostThroughRunOff DOUBLE, NLostThroughVolatilisation DOUBLE, Reference TEXT COLLATE NOCASE,
  NFromUrea INTEGER, NFromAmmoniumNitrate INTEGER, NFromAmmoniumSulphate INTEGER, NFromAmmoniumChloride INTEGER,
  NFromDiammoniumPhosphate INTEGER, P2O5FromDiammoniumPhosphate INTEGER, P2O5FromTripleSuperPhosphate INTEGER,
  P2O5FromRockPhosphate INTEGER, K2OFromPotassiumChloride INTEGER, K2OFromPotassiumSulphate INTEGER,
  createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserID INTEGER, MillId INTEGER, MillAssessmentId INTEGER);
CREATE TABLE T_GHG_DefaultValueFertiliserForUser (ID DECIMAL PRIMARY KEY, ShortName TEXT COLLATE NOCASE,
  CommonName TEXT COLLATE NOCASE, ScientificName TEXT COLLATE NOCASE, ChemicalFormula TEXT COLLATE NOCASE,
  N TEXT COLLATE NOCASE, [%N] DOUBLE, MgO TEXT COLLATE NOCASE, [%MgO] DOUBLE, K2O TEXT COLLATE NOCASE, [%K2O] DOUBLE,
  P2O5 TEXT COLLATE NOCASE, [%P2O5] DOUBLE, [%Ca] DOUBLE, [%S] DOUBLE, [%CuO] DOUBLE, [%FeSO4] DOUBLE, [%B2O3] DOUBLE, [%ZnO] DOUBLE,
  MaterialKgCO2et DOUBLE, NLostThroughRunOff DOUBLE, NLostThroughVolatilisation DOUBLE, Reference TEXT COLLATE NOCASE,
  NFromUrea INTEGER, NFromAmmoniumNitrate INTEGER, NFromAmmoniumSulphate INTEGER, NFromAmmoniumChloride INTEGER,
  NFromDiammoniumPhosphate INTEGER, P2O5FromDiammoniumPhosphate INTEGER, P2O5FromTripleSuperPhosphate INTEGER,
  P2O5FromRockPhosphate INTEGER, K2OFromPotassiumChloride INTEGER, K2OFromPotassiumSulphate INTEGER,
  createdDate DATETIME, modifiedDateTime DATETIME, CreatedUserID INTEGER, MillId INTEGER, MillAssessmentId INTEGER);
CREATE TABLE T_GHG_DefaultValueFertilizerNutrient (id INTEGER PRIMARY KEY, nutrient TEXT COLLATE NOCASE,
  category TEXT COLLATE NOCASE, [value] DOUBLE);
CREATE TABLE T_GHG_DefaultValuePreviousLandUseCategory (ID INTEGER PRIMARY KEY, [Type] TEXT COLLATE NOCASE,
  Reference TEXT COLLATE NOCASE, tCHa DOUBLE, tCO2Ha DOUBLE, AllowCustom INTEGER);
CREATE TABLE T_GHG_DefaultValuePreviousLandUseCategoryForAdmin (ID INTEGER PRIMARY KEY, [Type] TEXT COLLATE NOCASE,
  Reference TEXT COLLATE NOCASE, tCHa DOUBLE, tCO2Ha DOUBLE, AllowCustom INTEGER);
CREATE TABLE T_GHG_DefaultValuePreviousLandUseCategoryForUser (ID INTEGER PRIMARY KEY, [Type] TEXT COLLATE NOCASE,
  Reference TEXT COLLATE NOCASE, tCHa DOUBLE, tCO2Ha DOUBLE, MillAssessmentId INTEGER);
CREATE TABLE T_GHG_CustomValuePreviousLandUseCategory (CustomID INTEGER PRIMARY KEY, MillID INTEGER, ID INTEGER,
  Reference TEXT COLLATE NOCASE, tCHa DOUBLE, tCO2Ha DOUBLE);
CREATE TABLE T_GHG_DefaultValueProfile (ProfileID INTEGER PRIMARY KEY, ProfileName TEXT COLLATE NOCASE,
  Criteria TEXT COLLATE NOCASE, SourceReference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValueProfileForAdmin (ProfileID INTEGER PRIMARY KEY, ProfileName TEXT COLLATE NOCASE,
  Criteria TEXT COLLATE NOCASE, SourceReference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_CustomValueProfile (ProfileID INTEGER PRIMARY KEY, MillID INTEGER, ProfileName TEXT COLLATE NOCASE,
  Criteria TEXT COLLATE NOCASE, SourceReference TEXT COLLATE NOCASE);
CREATE TABLE T_GHG_DefaultValueCropProfile (ID INTEGER PRIMARY KEY, ProfileID INTEGER, PlantingYear INTEGER,
  PalmRoots DOUBLE, GroundCover DOUBLE, FrontPiles DOUBLE, PalmLitter DOUBLE, BiomassPerHaYear DOUBLE, CO2ePerHaYear DOUBLE,
  tBiomassHaYear25Avg DOUBLE, tCO2eHaYear25Avg DOUBLE);
CREATE TABLE T_GHG_DefaultValueCropProfileForAdmin (ID INTEGER PRIMARY KEY, ProfileID INTEGER, PlantingYear INTEGER,
  PalmRoots DOUBLE, GroundCover DOUBLE, FrontPiles DOUBLE, PalmLitter DOUBLE, BiomassPerHaYear DOUBLE, CO2ePerHaYear DOUBLE,
  tBiomassHaYear25Avg DOUBLE, tCO2eHaYear25Avg DOUBLE);
CREATE TABLE T_GHG_CustomValueCropProfile (ID INTEGER PRIMARY KEY, ProfileID INTEGER, PlantingYear INTEGER,
  PalmRoots DOUBLE, GroundCover DOUBLE, FrontPiles DOUBLE, PalmLitter DOUBLE, BiomassPerHaYear DOUBLE, CO2ePerHaYear DOUBLE,
  tBiomassHaYear25Avg DOUBLE, tCO2eHaYear25Avg DOUBLE, MillAssessmentId INTEGER);
CREATE TABLE T_GHG_DefaultValuePeat (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParameterName TEXT COLLATE NOCASE,
  DefaultDepthOfWater DOUBLE, defValue DOUBLE, Remarks TEXT COLLATE NOCASE, MillAssessmentId INTEGER, CreatedUserID INTEGER);
CREATE TABLE T_GHG_DefaultValuePeatForAdmin (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParameterName TEXT COLLATE NOCASE,
  DefaultDepthOfWater DOUBLE, defValue DOUBLE, Remarks TEXT COLLATE NOCASE, MillAssessmentId INTEGER, CreatedUserID INTEGER);

-- ===================== Rows the program must find already there =====================
INSERT INTO settings (ID, auto_sync) VALUES (1, 0);
INSERT INTO T_GHG_Theme (ThemeID, ThemeName, ThemeColor, active) VALUES
  (1, 'Green', '#4CAF50', 1), (2, 'Orange', '#FF9800', 0), (3, 'Blue', '#2196F3', 0), (4, 'Pink1', '#F48FB1', 0),
  (5, 'Pink2', '#EC407A', 0), (6, 'Pink3', '#C2185B', 0), (7, 'yellow', '#FBC02D', 0), (8, 'GreenBlue', '#009688', 0);
INSERT INTO T_GHG_Language (LanguageCode, LanguageName, active) VALUES ('EN', 'English', 1);
INSERT INTO T_GHG_SupplierType (TypeID, TypeName) VALUES (1, 'Own'), (2, 'Group'), (3, 'Outgrower');
INSERT INTO T_GHG_FFBConservationType (TypeID, TypeName) VALUES (1, 'Forested'), (2, 'Non-forested');

-- Mill lookups, read in key order (several screens read rows by position)
INSERT INTO T_GHG_Extraction (ID, Description, UOM) VALUES (1, 'Crude palm oil (CPO) production', 't/yr'),
  (2, 'Palm kernel (PK) production', 't/yr'), (3, 'Oil extraction rate (OER)', '%'), (4, 'Kernel extraction rate (KER)', '%');
INSERT INTO T_GHG_PKCrushing (ID, Description, UOM) VALUES (1, 'Kernel produced by the mill', 't/yr'),
  (2, 'Sale of excess kernel', 't/yr'), (3, 'Sale of excess kernel as % of FFB', '%'), (4, 'Kernel purchased', 't/yr'),
  (5, 'Emission from purchased kernel', 't CO2e/t'), (6, 'Total kernel crushed', 't/yr'), (7, 'Palm kernel oil (PKO) produced', 't/yr'),
  (8, 'Palm kernel expeller (PKE) produced', 't/yr'), (9, 'PKO extraction rate', '%'), (10, 'PKE extraction rate', '%');
INSERT INTO T_GHG_PalmKernelShell (ID, Description, UOM) VALUES (1, 'Palm kernel shell (PKS) produced', 't/yr'),
  (2, 'Sale of excess shell', 't/yr'), (9999, '', NULL);
INSERT INTO T_GHG_POME (ID, Description, UOM) VALUES (1, 'POME produced', 'm3/yr'), (2, 'POME directly composted', '%'),
  (3, 'COD of raw POME', 'mg/l'), (4, 'POME to anaerobic ponds (open)', '%'), (5, 'Methane captured to flare', '%'),
  (6, 'Methane captured to electricity', '%'), (7, 'Methane correction factor', ''), (8, 'COD before anaerobic treatment', 'mg/l'),
  (9, 'COD after anaerobic treatment', 'mg/l'), (10, 'POME treated', 't/yr'), (11, 'POME treated (manual)', 't/yr'),
  (12, 'POME total', 'm3/yr'), (13, 'FFB processed for POME', 't/yr'), (9999, '', NULL);
INSERT INTO T_GHG_Electricity (ID, Description, UOM) VALUES (1, 'Electricity from the grid', 'kWh/yr'),
  (2, 'Electricity exported', 'kWh/yr'), (3, 'Grid electricity emission', 't CO2e/yr'), (4, 'Electricity credit', 't CO2e/yr');
INSERT INTO T_GHG_EFB (ID, Description, UOM) VALUES (1, 'EFB produced', 't/yr'), (2, 'Sale of EFB', 't/yr'),
  (3, 'EFB used for mulching', 't/yr'), (4, 'EFB used for composting', 't/yr'), (5, 'EFB used as boiler fuel', 't/yr'),
  (6, 'Energy production', 'GJ/yr'), (7, 'Gross credit', 't CO2e/yr'), (8, 'Net credit', 't CO2e/yr'), (9, 'EFB credit', 't CO2e/yr'), (9999, '', NULL);
INSERT INTO T_GHG_Compost (ID, Description, UOM) VALUES (1, 'Compost produced', 't/yr'), (2, 'Compost sold', 't/yr');
INSERT INTO T_GHG_Fuel (ID, Description) VALUES (1, 'Diesel used in mill operations'), (2, 'Other fuel used in mill operations');

-- Plantation defaults (fuels 3, 9, 10, 11 carry the exact UOM the code filters on)
INSERT INTO T_GHG_DefaultValuePlantation (ID, EmissionSource, UOM, DefaultValue, MinDefaultValue, MaxDefaultValue, AllowCustomValue, Reference) VALUES
  (1, 'Sea transport emission factor', 'kg CO₂e/t-km', 1, 1, 1, 1, 'Placeholder'),
  (2, 'Road transport emission factor', 'kg CO₂e/t-km', 1, 1, 1, 1, 'Placeholder'),
  (3, 'Diesel', 'kg CO₂/liter', 2.68, 2.68, 2.68, 1, 'Placeholder'),
  (4, 'GWP100 of N₂O', 'kg CO₂e/kg N₂O', 298, 298, 298, 1, 'Placeholder'),
  (5, 'Direct N₂O production', 'kg N₂O-N/kg N', 1, 1, 1, 1, 'Placeholder'),
  (6, 'Indirect N₂O production (run-off and leaching)', 'kg N₂O-N/kg N', 1, 1, 1, 1, 'Placeholder'),
  (7, 'Indirect N₂O production (volatilisation)', 'kg N₂O-N/kg N', 1, 1, 1, 1, 'Placeholder'),
  (8, 'N₂O from peat soil', 'kg N₂O-N/ha/yr', 16, 16, 16, 1, 'Placeholder'),
  (9, 'Petrol', 'kg CO₂/liter', 1, 1, 1, 1, 'Placeholder'),
  (10, 'Fuel oil', 'kg CO₂/liter', 1, 1, 1, 1, 'Placeholder'),
  (11, 'Kerosene', 'kg CO₂/liter', 1, 1, 1, 1, 'Placeholder'),
  (12, 'Carbon emission factor of urea', 't C/t urea', 1, 1, 1, 1, 'Placeholder');
INSERT INTO T_GHG_DefaultValuePlantationForAdmin SELECT * FROM T_GHG_DefaultValuePlantation;

-- Mill defaults read by fixed ID (9, 10 and 16 are not read)
INSERT INTO T_GHG_DefaultValueMill (ID, ParameterName, UOM, DefaultValue, MinDefaultValue, MaxDefaultValue, AllowCustomValue, Reference) VALUES
  (1, 'FFB to POME ratio', 'm3 POME/t FFB', 1, 1, 1, 1, 'Placeholder'),
  (2, 'CH4 to POME ratio', 'kg CH4/m3 POME', 1, 1, 1, 1, 'Placeholder'),
  (3, 'GWP100 of CH4', 'kg CO2e/kg CH4', 1, 1, 1, 1, 'Placeholder'),
  (4, 'FFB to EFB ratio', 't EFB/t FFB', 1, 1, 1, 1, 'Placeholder'),
  (5, 'CH4 lost from digestion', '%', 1, 1, 1, 1, 'Placeholder'),
  (6, 'CH4 converted in flare', '%', 1, 1, 1, 1, 'Placeholder'),
  (7, 'CH4 lost in flare', '%', 1, 1, 1, 1, 'Placeholder'),
  (8, 'CH4 lost in gas engine', '%', 1, 1, 1, 1, 'Placeholder'),
  (11, 'Credit for export of PKS', 't CO2e/t PKS', 1, 1, 1, 1, 'Placeholder'),
  (12, 'Grid electricity emission factor', 'kg CO2e/kWh', 1, 1, 1, 1, 'Placeholder'),
  (13, 'Lower heating value', 'MJ/kg', 1, 1, 1, 1, 'Placeholder'),
  (14, 'EFB boiler efficiency', '%', 1, 1, 1, 1, 'Placeholder'),
  (15, 'EFB turbine efficiency', '%', 1, 1, 1, 1, 'Placeholder'),
  (17, 'Model correction factor (deep lagoon)', '', 0.8, 0.8, 0.8, 1, 'Placeholder'),
  (18, 'CH4 per COD removed', 't CH4/t COD', 0.25, 0.25, 0.25, 1, 'Placeholder'),
  (19, 'Model correction factor (uncertainties)', '', 0.89, 0.89, 0.89, 1, 'Placeholder'),
  (20, 'CH4 lost to atmosphere (flaring)', '%', 18.9, 18.9, 18.9, 1, 'Placeholder'),
  (21, 'CH4 lost to atmosphere (electricity)', '%', 10.4, 10.4, 10.4, 1, 'Placeholder');
INSERT INTO T_GHG_DefaultValueMillForAdmin SELECT * FROM T_GHG_DefaultValueMill;

-- Fertilisers: 4 is urea (ShortName UREA), 11 and 12 are read by position; MaterialKgCO2et is
-- 1000 x sum(nutrient % / 100 x factor) with the factors of DefaultValueFertiliserFormula.
INSERT INTO T_GHG_DefaultValueFertiliserForAdmin (ID, ShortName, CommonName, ChemicalFormula, [%N], [%MgO], [%K2O], [%P2O5],
  [%Ca], [%S], [%CuO], [%FeSO4], [%B2O3], [%ZnO], MaterialKgCO2et, NLostThroughRunOff, NLostThroughVolatilisation, Reference,
  NFromUrea, NFromAmmoniumNitrate, NFromAmmoniumSulphate, NFromAmmoniumChloride, NFromDiammoniumPhosphate,
  P2O5FromDiammoniumPhosphate, P2O5FromTripleSuperPhosphate, P2O5FromRockPhosphate, K2OFromPotassiumChloride, K2OFromPotassiumSulphate) VALUES
  (1, 'AS', 'Ammonium sulphate', '(NH4)2SO4', 21, 0, 0, 0, 0, 0, 0, 0, 0, 0, 567, 30, 10, 'Placeholder', 0, 0, 1, 0, 0, 0, 0, 0, 0, 0),
  (2, 'AN', 'Ammonium nitrate', 'NH4NO3', 34, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2890, 30, 10, 'Placeholder', 0, 1, 0, 0, 0, 0, 0, 0, 0, 0),
  (3, 'AC', 'Ammonium chloride', 'NH4Cl', 25, 0, 0, 0, 0, 0, 0, 0, 0, 0, 250, 30, 10, 'Placeholder', 0, 0, 0, 1, 0, 0, 0, 0, 0, 0),
  (4, 'UREA', 'Urea', 'CO(NH2)2', 46, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1518, 30, 10, 'Placeholder', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  (5, 'DAP', 'Diammonium phosphate', '(NH4)2HPO4', 18, 0, 0, 46, 0, 0, 0, 0, 0, 0, 2502, 30, 10, 'Placeholder', 0, 0, 0, 0, 1, 1, 0, 0, 0, 0),
  (6, 'TSP', 'Triple super phosphate', 'Ca(H2PO4)2', 0, 0, 0, 46, 0, 0, 0, 0, 0, 0, 920, 30, 10, 'Placeholder', 0, 0, 0, 0, 0, 0, 1, 0, 0, 0),
  (7, 'RP', 'Rock phosphate', 'Ca3(PO4)2', 0, 0, 0, 30, 0, 0, 0, 0, 0, 0, 60, 30, 10, 'Placeholder', 0, 0, 0, 0, 0, 0, 0, 1, 0, 0),
  (8, 'MOP', 'Potassium chloride', 'KCl', 0, 0, 60, 0, 0, 0, 0, 0, 0, 0, 300, 30, 10, 'Placeholder', 0, 0, 0, 0, 0, 0, 0, 0, 1, 0),
  (9, 'SOP', 'Potassium sulphate', 'K2SO4', 0, 0, 50, 0, 0, 0, 0, 0, 0, 0, 700, 30, 10, 'Placeholder', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1),
  (10, 'KIESERITE', 'Kieserite', 'MgSO4.H2O', 0, 27, 0, 0, 0, 0, 0, 0, 0, 0, 270, 30, 10, 'Placeholder', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  (11, 'EFB', 'Empty fruit bunches', NULL, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 30, 10, 'Placeholder', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  (12, 'POME', 'Palm oil mill effluent', NULL, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 30, 10, 'Placeholder', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO T_GHG_DefaultValueFertiliser (ID, ShortName, CommonName, ScientificName, ChemicalFormula, [%N], [%MgO], [%K2O],
  [%P2O5], MaterialKgCO2et, NLostThroughRunOff, NLostThroughVolatilisation, Reference)
  SELECT ID, ShortName, CommonName, ScientificName, ChemicalFormula, [%N], [%MgO], [%K2O], [%P2O5], MaterialKgCO2et,
  NLostThroughRunOff, NLostThroughVolatilisation, Reference FROM T_GHG_DefaultValueFertiliserForAdmin;
INSERT INTO T_GHG_DefaultValueFertilizerNutrient (id, nutrient, category, [value]) VALUES
  (1, 'Urea', 'N', 3.3), (2, 'Ammonium Nitrate', 'N', 8.5), (3, 'Ammonium Sulphate', 'N', 2.7), (4, 'Ammonium Chloride', 'N', 1),
  (5, 'Diammonium Phosphate', 'N', 7), (6, 'Diammonium Phosphate', 'P2O5', 2.7), (7, 'Triple Super Phosphate', 'P2O5', 2),
  (8, 'Rock Phosphate', 'P2O5', 0.2), (9, 'Potassium Chloride', 'K2O', 0.5), (10, 'Potassium Sulphate', 'K2O', 1.4);

-- Previous land-use categories 1..8 (8, Oil Palm, is what the planting tab stores for fields planted in or before
-- 2005; user categories start at 101). AllowCustom 0: only the user's own categories offer Edit and Delete.
INSERT INTO T_GHG_DefaultValuePreviousLandUseCategory (ID, [Type], Reference, tCHa, tCO2Ha, AllowCustom) VALUES
  (1, 'Forest', 'Placeholder', 1, 1, 0), (2, 'Logged-over forest', 'Placeholder', 1, 1, 0), (3, 'Shrubland', 'Placeholder', 1, 1, 0),
  (4, 'Grassland', 'Placeholder', 1, 1, 0), (5, 'Coconut', 'Placeholder', 1, 1, 0), (6, 'Rubber', 'Placeholder', 1, 1, 0),
  (7, 'Other crops', 'Placeholder', 1, 1, 0), (8, 'Oil Palm', 'Placeholder', 1, 1, 0);
INSERT INTO T_GHG_DefaultValuePreviousLandUseCategoryForAdmin SELECT * FROM T_GHG_DefaultValuePreviousLandUseCategory;

-- Sequestration profiles 1 and 2 with planting years 1..25 (custom profiles start at 101; the
-- supplier tab offers "New Custom Profile" only while fewer than three profiles are listed)
INSERT INTO T_GHG_DefaultValueProfile (ProfileID, ProfileName, Criteria, SourceReference) VALUES (1, 'Default', 'Placeholder', 'Placeholder'),
  (2, 'Default 2', 'Placeholder', 'Placeholder');
INSERT INTO T_GHG_DefaultValueProfileForAdmin SELECT * FROM T_GHG_DefaultValueProfile;
WITH RECURSIVE y(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM y WHERE n < 50)
  INSERT INTO T_GHG_DefaultValueCropProfile SELECT n, (n + 24) / 25, (n - 1) % 25 + 1, 1, 1, 1, 1, 1, 1, 1, 1 FROM y;
INSERT INTO T_GHG_DefaultValueCropProfileForAdmin SELECT * FROM T_GHG_DefaultValueCropProfile;

-- Peat template set (IDs 1..4, MillAssessmentId 0); later sets are added by the program in blocks of 4
INSERT INTO T_GHG_DefaultValuePeat (ID, ParameterName, DefaultDepthOfWater, defValue, Remarks, MillAssessmentId) VALUES
  (1, 'Yes, Good', 60, 0.91, '', 0), (2, 'Yes, Partial', 75, 0.91, '', 0), (3, 'No', 100, 0.91, '', 0),
  (4, 'Actual Measurement', 0, 0.91, '', 0);
INSERT INTO T_GHG_DefaultValuePeatForAdmin SELECT * FROM T_GHG_DefaultValuePeat;
