/*
 * Holds, in one object, single records such as a mill, user, profile, role and assessment year,
 * together with lists of mill, supplier, fertiliser, plantation and default or custom value rows.
 * Every member is a public field, and most also have a get/set method pair that reads or
 * overwrites that same field, so both routes share one storage and no call order is needed. No
 * member runs any logic or checks: each getter hands back the stored reference and each setter
 * replaces it. Most list fields start as empty lists when the object is built, while single-object
 * fields start null apart from palmKernetShell.
 */
using System;
using System.Collections.Generic;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class ZenberelDesktopIntegrationVM
    {
        /// <summary>
        /// Has no initializer, so it holds null until something assigns it. Unlike most fields
        /// here, this one and summaryMillData on the next line have no get/set pair, so they are
        /// reached only through the public field.
        /// </summary>
        public MillSummaryEmissionPieChart millSummaryEmissionPieChart;
        public SummaryMillData summaryMillData;
        /// <summary>
        /// First of the fields that are paired with a get/set method below. The method and the
        /// field name the same storage, so a value written through one is read back through the
        /// other.
        /// </summary>
        public AccountDetails accountDetails;
        public ApplicationCode applicationCode;
        public AssessmentYear assessmentYear;
        public Authority authority;
        public CollectionCenter collectionCenter;
        /// <summary>
        /// Starts as an empty list, so callers can add to it or loop over it without a null check.
        /// It has no get/set pair and is read and replaced through the field itself.
        /// </summary>
        public List<SupplierSummaryDataModel> supplierSummaryDataModelsList = new List<SupplierSummaryDataModel>();
    
        /// <summary>
        /// Paired with getCompost and setCompost, whose names drop the List suffix. Once setCompost
        /// runs, the empty list created here is replaced by the caller's list.
        /// </summary>
        public List<Compost> compostList = new List<Compost>();
        public Country country;
        /// <summary>
        /// The single record here and the list of the same type on the next line are separate
        /// fields, and setting one leaves the other unchanged. Only the single record has
        /// accessors.
        /// </summary>
        public CustomValPrevLandUseCategory customValPrevLandUseCategory;
        public List<CustomValPrevLandUseCategory> customValPrevLandUseCategoryList = new List<CustomValPrevLandUseCategory>();
        
        /// <summary>
        /// Although the name is singular, this field and its accessor pair carry a list of
        /// CustomValueCropProfile rows.
        /// </summary>
        public List<CustomValueCropProfile> customValueCropProfile = new List<CustomValueCropProfile>();
        public CustomValueProfile customValueProfile;
        /// <summary>
        /// The admin variant here and the plain defaultValueCropProfile list on the next line are
        /// independent lists of different element types. Nothing in this class copies rows from one
        /// to the other.
        /// </summary>
        public List<DefaultValCropProfForAdmin> defaultValCropProfForAdmin = new List<DefaultValCropProfForAdmin>();
        public List<DefaultValueCropProfile> defaultValueCropProfile = new List<DefaultValueCropProfile>();
        public DefaultValueFertiliserNutrient defaultValueFertiliserNutrient;
        
        /// <summary>
        /// Separate from the ffbPlantingData list further down, which holds FfbPlantingData rather
        /// than FfbPlantingDataVM items. This one has no accessors.
        /// </summary>
        public List<FfbPlantingDataVM> ffbPlantingDataVM = new List<FfbPlantingDataVM>();
        
        /// <summary>
        /// Starts empty and has no get/set pair, so comments are added to or replaced through the
        /// field directly.
        /// </summary>
        public List<MillSummaryComment> millSummaryCommentList = new List<MillSummaryComment>();
        public List<DefaultValuePeatForAdmin> defaultValuePeatForAdmin = new List<DefaultValuePeatForAdmin>();
        public List<DefaultValuePeat> defaultValuePeat = new List<DefaultValuePeat>();
        public DefaultValueProfileForAdmin defaultValueProfileForAdmin;
        public DefaultValueProfile defaultValueProfile;
        /// <summary>
        /// The admin and user lists of previous land use category defaults, and the single
        /// defaultValuereviouslandusecategory record below them, are three unrelated fields.
        /// Filling one does not fill the others.
        /// </summary>
        public List<DefaultValuePreviousLandUseCategoryForAdmin> defaultValuePreviousLandUseCategoryForAdminList = new List<DefaultValuePreviousLandUseCategoryForAdmin>();
        public List<DefaultValuePreviousLandUseCategoryForUser> defaultValuePreviousLandUseCategoryForUserList = new List<DefaultValuePreviousLandUseCategoryForUser>();
        public DefaultValuereviouslandusecategory defaultValuereviouslandusecategory;
        /// <summary>
        /// Begins the plantation group: admin defaults, admin references, plain references and
        /// plain defaults. The custom plantation list follows separately, and each has its own
        /// accessor pair.
        /// </summary>
        public List<DefaultValuePlantationForAdmin> defaultValuePlantationForAdminList = new List<DefaultValuePlantationForAdmin>();
        public List<DefaultValuePlantationReferenceForAdmin> defaultValuePlantationReferenceForAdminsList = new List<DefaultValuePlantationReferenceForAdmin>();
        public List<DefaultValuePlantationReference> defaultValuePlantationReferenceList = new List<DefaultValuePlantationReference>();
        public List<DefaultValuePlantation> defaultValuePlantationsList = new List<DefaultValuePlantation>();

        public List<CustomValuePlantation> customValuePlantationsList = new List<CustomValuePlantation>();
        /// <summary>
        /// Mill defaults follow the same split as the plantation lists: admin, admin reference,
        /// reference and plain. Custom mill values are held in customValueMillList.
        /// </summary>
        public List<DefaultValuesMillForAdmin> defaultValuesMillForAdminsList = new List<DefaultValuesMillForAdmin>();
        public List<DefaultValuesMillReferenceForAdmin> defaultValuesMillReferenceForAdminsList = new List<DefaultValuesMillReferenceForAdmin>();
        public List<DefaultValuesMillReference> defaultValuesMillReferencesList = new List<DefaultValuesMillReference>();
        public List<DefaultValuesOfMill> defaultValuesOfMillsList = new List<DefaultValuesOfMill>();
        public List<CustomValueMill> customValueMillList = new List<CustomValueMill>();

        /// <summary>
        /// Fertiliser values are split into admin, user, plain default and custom lists. Each
        /// starts empty and is replaced wholesale by its setter.
        /// </summary>
        public List<DefaultValueFertiliserForAdmin> defaultValueFertiliserForAdminsList = new List<DefaultValueFertiliserForAdmin>();
        public List<DefaultValueFertiliserForUser> defaultValueFertiliserForUsersList = new List<DefaultValueFertiliserForUser>();
        public List<DefaultValueFertiliser> defaultValueFertilisersList = new List<DefaultValueFertiliser>();
        public List<CustomValueFertiliser> customValueFertilisersList = new List<CustomValueFertiliser>();
        /// <summary>
        /// Together with electricity and extraction below, this starts as an empty list. A setter
        /// given null leaves it null, after which iterating the getter's result throws
        /// NullReferenceException.
        /// </summary>
        public List<Efb>efb = new List<Efb>();
        public List<Electricity> electricity = new List<Electricity>();
        public List<Extraction> extraction = new List<Extraction>();
        public Feature feature;
        
        /// <summary>
        /// A list of the same type as the single customValueProfile field above. Only the single
        /// field has accessors, so this list is reached through the field alone.
        /// </summary>
        public List<CustomValueProfile> customValueProfileList = new List<CustomValueProfile>();
        public List<FfbCollectionCenter> ffbCollectionCenter = new List<FfbCollectionCenter>();
        public List<FfbCollectionCenterValue> ffbCollectionCenterValue = new List<FfbCollectionCenterValue>();
        /// <summary>
        /// Holds many conservation rows, while ffbconservationType on the next line is a single
        /// record that starts null.
        /// </summary>
        public List<FfbConservation> ffbconservation = new List<FfbConservation>();
        public FfbConservationType ffbconservationType;
        public List<FfbCropProduction> ffbcropproduction = new List<FfbCropProduction>();
        public List<FfbCropSequestration> ffbcropsequestration = new List<FfbCropSequestration>();
        public List<FfbFertiliserConsumption> ffbFertiliserConsumption = new List<FfbFertiliserConsumption>();
        public List<FfbfertiliserConsumptionValue> ffbfertiliserConsumptionValue = new List<FfbfertiliserConsumptionValue>();
        public List<FfbFertiliserSource> ffbFertiliserSource = new List<FfbFertiliserSource>();
        public List<FfbfieldFuel> ffbfieldFuel = new List<FfbfieldFuel>();
        public List<FfbFieldFuelValue> ffbFieldFuelValue = new List<FfbFieldFuelValue>();
        public List<FfboilMill> ffboilMill = new List<FfboilMill>();
        public List<FfboilMillValue> ffboilMillValue = new List<FfboilMillValue>();
        /// <summary>
        /// Both this record and ffbPlantingDataProcessType on the next line start null and are set
        /// independently of each other.
        /// </summary>
        public FfbPlantingDataProcess ffbPlantingDataProcess;
        public FfbPlantingDataProcessType ffbPlantingDataProcessType;
        public List<FfbPlantingData> ffbPlantingData = new List<FfbPlantingData>();
        public FfbSummary ffbSummary;
        /// <summary>
        /// ffbSummary above is the single record with accessors, while this list of the same type
        /// is reached only through the field.
        /// </summary>
        public List<FfbSummary> ffbSummaryList = new List<FfbSummary>();
        /// <summary>
        /// Has no initializer, unlike nearly every other list in the class, so it is null until
        /// assigned. Code must check for null before looping over it or adding to it. It has no
        /// get/set pair.
        /// </summary>
        public List<FfbConservationVM> ffbConservationVMList ;
        public FinalReport finalReport;
        /// <summary>
        /// Also has no initializer, so getFuel returns null rather than an empty list until setFuel
        /// or a direct assignment supplies one.
        /// </summary>
        public List<Fuel> fuel;
        public Group group;
        public LanguageDefault languageDefault;
        public Language language;
        public LanguageTranslation languageTranslation;
        public List<MillAssessment> millAssessment = new List<MillAssessment>();
        public List<MillCompost> millCompostList = new List<MillCompost>();
        public List<MillEfb> millEfb = new List<MillEfb>();
        public List<MillElectricity> millElectricity = new List<MillElectricity>();
        public List<MillExtraction> millExtraction = new List<MillExtraction>();
        public List<MillFuel> millFuel = new List<MillFuel>();
        public List<MillPalmKernelShell> millPalmKernelShell = new List<MillPalmKernelShell>();
        public List<MillPkCrushing> millPkCrushing = new List<MillPkCrushing>();
        /// <summary>
        /// Crushing status rows are kept apart from the millPkCrushing list above. The two lists
        /// are not kept aligned by this class.
        /// </summary>
        public List<MillPkCrushingStatus> millPkCrushingStatus = new List<MillPkCrushingStatus>();
        public List<MillPome> millPome = new List<MillPome>();
        public List<MillPomeStatus> millPomeStatus = new List<MillPomeStatus>();
        public Mill mill;
        public MillSupplier millSupplier;
        public PageList pageList;
        /// <summary>
        /// This is a list of PalmKernelShell rows. palmKernetShell on the next line is a different
        /// type held as one object, with its own accessors.
        /// </summary>
        public List<PalmKernelShell>  palmKernelShell = new List<PalmKernelShell>();
        /// <summary>
        /// The only single-object field created at construction. getPalmKernetShell therefore
        /// returns a live object even if no setter has run, unless null is later stored.
        /// </summary>
        public PalmKernetShell  palmKernetShell = new PalmKernetShell();
        public List<PkCrushing> pkCrushing = new List<PkCrushing>();
        public List<Pome>pome = new List<Pome>();
        public ProfileFeature profileFeature;
        public Profile profile;
        public Role role;
        public State state;
        public SummaryMill summaryMill;
        
        /// <summary>
        /// Each element is of the type SupplierList, so this is a list of those records. The
        /// Supplier rows are held in the supplier field further down.
        /// </summary>
        public List<SupplierList> supplierList = new List<SupplierList>();
        public List<SupplierProductionValue> supplierProductionValue = new List<SupplierProductionValue>();
        public List<Supplier> supplier = new List<Supplier>();
        public SupplierType supplierType;
        public UserMapping userMapping;
        /// <summary>
        /// Holds many UserMillMappingBySF rows, while userMillMapping on the next line is a single
        /// UserMillMapping record that starts null.
        /// </summary>
        public List<UserMillMappingBySF> userMillMappingBySF = new List<UserMillMappingBySF>();
        public UserMillMapping userMillMapping;
        public UserProfileMapping userProfileMapping;
        public User user;
        public UserRoleMapping userRoleMapping;
        /// <summary>
        /// Typed with the full System.Version name from the base library, which stores and compares
        /// dotted version numbers such as 1.2.3.4. Like the other single objects, it starts null.
        /// </summary>
        public System.Version version;

        /// <summary>
        /// Returns the stored list itself, not a copy, so adding or removing items through the
        /// result changes this object's list as well.
        /// </summary>
        public List<DefaultValuePreviousLandUseCategoryForAdmin> getDefaultValuePreviousLandUseCategoryForAdminList()
        {
            return defaultValuePreviousLandUseCategoryForAdminList;
        }

        /// <summary>
        /// Stores the caller's reference as is, so the caller and this object then share one list.
        /// Passing null replaces the empty starting list with null.
        /// </summary>
        public void setDefaultValuePreviousLandUseCategoryForAdminList(List<DefaultValuePreviousLandUseCategoryForAdmin> defaultValuePreviousLandUseCategoryForAdminList)
        {
            this.defaultValuePreviousLandUseCategoryForAdminList = defaultValuePreviousLandUseCategoryForAdminList;
        }

        /// <summary>
        /// Reads the user list, which is independent of the admin list returned just above.
        /// </summary>
        public List<DefaultValuePreviousLandUseCategoryForUser> getDefaultValuePreviousLandUseCategoryForUserList()
        {
            return defaultValuePreviousLandUseCategoryForUserList;
        }

        /// <summary>
        /// After this call, later changes the caller makes to the passed list show up through the
        /// getter, because only the reference is kept.
        /// </summary>
        public void setDefaultValuePreviousLandUseCategoryForUserList(List<DefaultValuePreviousLandUseCategoryForUser> defaultValuePreviousLandUseCategoryForUserList)
        {
            this.defaultValuePreviousLandUseCategoryForUserList = defaultValuePreviousLandUseCategoryForUserList;
        }

        /// <summary>
        /// Returns null until setAccountDetails runs or the public field is assigned, since
        /// accountDetails has no initializer.
        /// </summary>
        public AccountDetails getAccountDetails()
        {
            return accountDetails;
        }

        /// <summary>
        /// Overwrites any earlier value without checks. Whichever write came last, through this
        /// method or through the field, is what later reads see.
        /// </summary>
        public void setAccountDetails(AccountDetails accountDetails)
        {
            this.accountDetails = accountDetails;
        }

        public ApplicationCode getApplicationCode()
        {
            return applicationCode;
        }

        public void setApplicationCode(ApplicationCode applicationCode)
        {
            this.applicationCode = applicationCode;
        }

        /// <summary>
        /// Like every single-object getter here except getPalmKernetShell, this can return null on
        /// a freshly built object.
        /// </summary>
        public AssessmentYear getAssessmentYear()
        {
            return assessmentYear;
        }

        public void setAssessmentYear(AssessmentYear assessmentYear)
        {
            this.assessmentYear = assessmentYear;
        }

        /// <summary>
        /// Returns the same reference held in the field, so two calls with no write in between give
        /// the identical object.
        /// </summary>
        public Authority getAuthority()
        {
            return authority;
        }

        public void setAuthority(Authority authority)
        {
            this.authority = authority;
        }

        /// <summary>
        /// Reads the single CollectionCenter record. The FfbCollectionCenter lists further down are
        /// separate fields with their own accessors.
        /// </summary>
        public CollectionCenter getCollectionCenter()
        {
            return collectionCenter;
        }

        public void setCollectionCenter(CollectionCenter collectionCenter)
        {
            this.collectionCenter = collectionCenter;
        }

        /// <summary>
        /// Reads compostList even though the method name lacks the List suffix. Searching for the
        /// field name will not turn up this accessor.
        /// </summary>
        public List<Compost> getCompost()
        {
            return compostList;
        }

        /// <summary>
        /// The parameter is named compost but is stored in compostList. After the call, the empty
        /// list made at construction is no longer referenced by this object.
        /// </summary>
        public void setCompost(List<Compost> compost)
        {
            this.compostList = compost;
        }

        public Country getCountry()
        {
            return country;
        }

        public void setCountry(Country country)
        {
            this.country = country;
        }

        /// <summary>
        /// Returns only the single record. The list of the same type in
        /// customValPrevLandUseCategoryList is neither read nor changed.
        /// </summary>
        public CustomValPrevLandUseCategory getCustomValPrevLandUseCategory()
        {
            return customValPrevLandUseCategory;
        }

        public void setCustomValPrevLandUseCategory(CustomValPrevLandUseCategory customValPrevLandUseCategory)
        {
            this.customValPrevLandUseCategory = customValPrevLandUseCategory;
        }

        /// <summary>
        /// Hands back the live list instance, so sorting or clearing the result also sorts or
        /// clears this object's crop profile rows.
        /// </summary>
        public List<CustomValueCropProfile> getCustomValueCropProfile()
        {
            return customValueCropProfile;
        }

        public void setCustomValueCropProfile(List<CustomValueCropProfile> customValueCropProfile)
        {
            this.customValueCropProfile = customValueCropProfile;
        }

        /// <summary>
        /// Touches only customValueMillList. The default mill lists above are not consulted or
        /// merged into the result.
        /// </summary>
        public List<CustomValueMill> getCustomValueMillList()
        {
            return customValueMillList;
        }

        public void setCustomValueMillList(List<CustomValueMill> customValueMillList)
        {
            this.customValueMillList = customValueMillList;
        }

        public CustomValueProfile getCustomValueProfile()
        {
            return customValueProfile;
        }

        public void setCustomValueProfile(CustomValueProfile customValueProfile)
        {
            this.customValueProfile = customValueProfile;
        }

        /// <summary>
        /// Returns the admin crop profile list. getDefaultValueCropProfile below reads a different
        /// list whose element type is DefaultValueCropProfile.
        /// </summary>
        public List<DefaultValCropProfForAdmin> getDefaultValCropProfForAdmin()
        {
            return defaultValCropProfForAdmin;
        }

        public void setDefaultValCropProfForAdmin(List<DefaultValCropProfForAdmin> defaultValCropProfForAdmin)
        {
            this.defaultValCropProfForAdmin = defaultValCropProfForAdmin;
        }

        public List<DefaultValueCropProfile> getDefaultValueCropProfile()
        {
            return defaultValueCropProfile;
        }

        public void setDefaultValueCropProfile(List<DefaultValueCropProfile> defaultValueCropProfile)
        {
            this.defaultValueCropProfile = defaultValueCropProfile;
        }

        /// <summary>
        /// The nutrient record is a single object that starts null, unlike the fertiliser lists,
        /// which start empty.
        /// </summary>
        public DefaultValueFertiliserNutrient getDefaultValueFertiliserNutrient()
        {
            return defaultValueFertiliserNutrient;
        }

        public void setDefaultValueFertiliserNutrient(DefaultValueFertiliserNutrient defaultValueFertiliserNutrient)
        {
            this.defaultValueFertiliserNutrient = defaultValueFertiliserNutrient;
        }

        /// <summary>
        /// Admin peat defaults and plain peat defaults are held separately. This getter returns
        /// only the admin list.
        /// </summary>
        public List<DefaultValuePeatForAdmin> getDefaultValuePeatForAdmin()
        {
            return defaultValuePeatForAdmin;
        }

        public void setDefaultValuePeatForAdmin(List<DefaultValuePeatForAdmin> defaultValuePeatForAdmin)
        {
            this.defaultValuePeatForAdmin = defaultValuePeatForAdmin;
        }

        public List<DefaultValuePeat> getDefaultValuePeat()
        {
            return defaultValuePeat;
        }

        /// <summary>
        /// Replaces the plain peat list without affecting defaultValuePeatForAdmin.
        /// </summary>
        public void setDefaultValuePeat(List<DefaultValuePeat> defaultValuePeat)
        {
            this.defaultValuePeat = defaultValuePeat;
        }

        /// <summary>
        /// First of the plantation accessors. Each one reads exactly one of the plantation lists,
        /// with no fallback from admin to plain values or the reverse.
        /// </summary>
        public List<DefaultValuePlantationForAdmin> getDefaultValuePlantationForAdminList()
        {
            return defaultValuePlantationForAdminList;
        }

        public void setDefaultValuePlantationForAdminList(List<DefaultValuePlantationForAdmin> defaultValuePlantationForAdminList)
        {
            this.defaultValuePlantationForAdminList = defaultValuePlantationForAdminList;
        }

        public List<DefaultValuePlantationReferenceForAdmin> getDefaultValuePlantationReferenceForAdminsList()
        {
            return defaultValuePlantationReferenceForAdminsList;
        }

        /// <summary>
        /// Stores the given admin reference list as the new field value. The previous list is
        /// simply dropped from this object.
        /// </summary>
        public void setDefaultValuePlantationReferenceForAdminsList(List<DefaultValuePlantationReferenceForAdmin> defaultValuePlantationReferenceForAdminsList)
        {
            this.defaultValuePlantationReferenceForAdminsList = defaultValuePlantationReferenceForAdminsList;
        }

        public List<DefaultValuePlantationReference> getDefaultValuePlantationReferenceList()
        {
            return defaultValuePlantationReferenceList;
        }

        public void setDefaultValuePlantationReferenceList(List<DefaultValuePlantationReference> defaultValuePlantationReferenceList)
        {
            this.defaultValuePlantationReferenceList = defaultValuePlantationReferenceList;
        }

        public List<DefaultValuePlantation> getDefaultValuePlantationsList()
        {
            return defaultValuePlantationsList;
        }

        /// <summary>
        /// Replacing the plain defaults leaves customValuePlantationsList untouched, so default and
        /// custom plantation rows can drift apart unless callers update both.
        /// </summary>
        public void setDefaultValuePlantationsList(List<DefaultValuePlantation> defaultValuePlantationsList)
        {
            this.defaultValuePlantationsList = defaultValuePlantationsList;
        }

        /// <summary>
        /// Returns the custom plantation list, which starts empty rather than null.
        /// </summary>
        public List<CustomValuePlantation> getCustomValuePlantationsList()
        {
            return customValuePlantationsList;
        }

        public void setCustomValuePlantationsList(List<CustomValuePlantation> customValuePlantationsList)
        {
            this.customValuePlantationsList = customValuePlantationsList;
        }

        /// <summary>
        /// Both the admin and plain default profiles are single records that start null, so callers
        /// should expect null from either getter on a new object.
        /// </summary>
        public DefaultValueProfileForAdmin getDefaultValueProfileForAdmin()
        {
            return defaultValueProfileForAdmin;
        }

        public void setDefaultValueProfileForAdmin(DefaultValueProfileForAdmin defaultValueProfileForAdmin)
        {
            this.defaultValueProfileForAdmin = defaultValueProfileForAdmin;
        }

        public DefaultValueProfile getDefaultValueProfile()
        {
            return defaultValueProfile;
        }

        public void setDefaultValueProfile(DefaultValueProfile defaultValueProfile)
        {
            this.defaultValueProfile = defaultValueProfile;
        }

        /// <summary>
        /// Reads the single record of this type. The admin and user lists of previous land use
        /// category defaults are reached through the accessors at the top of the method block.
        /// </summary>
        public DefaultValuereviouslandusecategory getDefaultValuereviouslandusecategory()
        {
            return defaultValuereviouslandusecategory;
        }

        public void setDefaultValuereviouslandusecategory(DefaultValuereviouslandusecategory defaultValuereviouslandusecategory)
        {
            this.defaultValuereviouslandusecategory = defaultValuereviouslandusecategory;
        }

        /// <summary>
        /// First of the mill default accessors. As with the plantation group, each reads just its
        /// own list.
        /// </summary>
        public List<DefaultValuesMillForAdmin> getDefaultValuesMillForAdminsList()
        {
            return defaultValuesMillForAdminsList;
        }

        public void setDefaultValuesMillForAdminsList(List<DefaultValuesMillForAdmin> defaultValuesMillForAdminsList)
        {
            this.defaultValuesMillForAdminsList = defaultValuesMillForAdminsList;
        }

        public List<DefaultValuesMillReferenceForAdmin> getDefaultValuesMillReferenceForAdminsList()
        {
            return defaultValuesMillReferenceForAdminsList;
        }

        public void setDefaultValuesMillReferenceForAdminsList(List<DefaultValuesMillReferenceForAdmin> defaultValuesMillReferenceForAdminsList)
        {
            this.defaultValuesMillReferenceForAdminsList = defaultValuesMillReferenceForAdminsList;
        }

        public List<DefaultValuesMillReference> getDefaultValuesMillReferencesList()
        {
            return defaultValuesMillReferencesList;
        }

        /// <summary>
        /// Assigns the reference list directly, and the caller keeps the ability to change it
        /// afterwards.
        /// </summary>
        public void setDefaultValuesMillReferencesList(List<DefaultValuesMillReference> defaultValuesMillReferencesList)
        {
            this.defaultValuesMillReferencesList = defaultValuesMillReferencesList;
        }

        public List<DefaultValuesOfMill> getDefaultValuesOfMillsList()
        {
            return defaultValuesOfMillsList;
        }

        public void setDefaultValuesOfMillsList(List<DefaultValuesOfMill> defaultValuesOfMillsList)
        {
            this.defaultValuesOfMillsList = defaultValuesOfMillsList;
        }

        /// <summary>
        /// Returns the Efb list, which is empty, not null, on a fresh object.
        /// </summary>
        public List<Efb> getEfb()
        {
            return efb;
        }

        public void setEfb(List<Efb> efb)
        {
            this.efb = efb;
        }

        /// <summary>
        /// Reads the Electricity list. The MillElectricity list further down is a separate field of
        /// a different element type.
        /// </summary>
        public List<Electricity> getElectricity()
        {
            return electricity;
        }

        public void setElectricity(List<Electricity> electricity)
        {
            this.electricity = electricity;
        }

        public List<Extraction> getExtraction()
        {
            return extraction;
        }

        /// <summary>
        /// A null argument stores null, and later loops over getExtraction's result would then
        /// throw.
        /// </summary>
        public void setExtraction(List<Extraction> extraction)
        {
            this.extraction = extraction;
        }

        /// <summary>
        /// Feature is a single record. ProfileFeature further down is a different field and type.
        /// </summary>
        public Feature getFeature()
        {
            return feature;
        }

        public void setFeature(Feature feature)
        {
            this.feature = feature;
        }

        /// <summary>
        /// The collection center rows and their values, in the next pair, are parallel lists of
        /// different types. The class does not check that they match in length or order.
        /// </summary>
        public List<FfbCollectionCenter> getFfbCollectionCenter()
        {
            return ffbCollectionCenter;
        }

        public void setFfbCollectionCenter(List<FfbCollectionCenter> ffbCollectionCenter)
        {
            this.ffbCollectionCenter = ffbCollectionCenter;
        }

        public List<FfbCollectionCenterValue> getFfbCollectionCenterValue()
        {
            return ffbCollectionCenterValue;
        }

        public void setFfbCollectionCenterValue(List<FfbCollectionCenterValue> ffbCollectionCenterValue)
        {
            this.ffbCollectionCenterValue = ffbCollectionCenterValue;
        }

        /// <summary>
        /// Returns the conservation list. The single conservation type record is read through
        /// getFfbconservationType.
        /// </summary>
        public List<FfbConservation> getFfbconservation()
        {
            return ffbconservation;
        }

        public void setFfbconservation(List<FfbConservation> ffbconservation)
        {
            this.ffbconservation = ffbconservation;
        }

        public FfbConservationType getFfbconservationType()
        {
            return ffbconservationType;
        }

        public void setFfbconservationType(FfbConservationType ffbconservationType)
        {
            this.ffbconservationType = ffbconservationType;
        }

        /// <summary>
        /// Reads crop production rows, and the following pair reads crop sequestration rows. The
        /// two are unrelated fields.
        /// </summary>
        public List<FfbCropProduction> getFfbcropproduction()
        {
            return ffbcropproduction;
        }

        public void setFfbcropproduction(List<FfbCropProduction> ffbcropproduction)
        {
            this.ffbcropproduction = ffbcropproduction;
        }

        public List<FfbCropSequestration> getFfbcropsequestration()
        {
            return ffbcropsequestration;
        }

        public void setFfbcropsequestration(List<FfbCropSequestration> ffbcropsequestration)
        {
            this.ffbcropsequestration = ffbcropsequestration;
        }

        /// <summary>
        /// Consumption rows and consumption values are separate lists. The type and method names
        /// differ in letter case, FfbFertiliserConsumption versus FfbfertiliserConsumptionValue,
        /// and C# treats those as distinct names.
        /// </summary>
        public List<FfbFertiliserConsumption> getFfbFertiliserConsumption()
        {
            return ffbFertiliserConsumption;
        }

        public void setFfbFertiliserConsumption(List<FfbFertiliserConsumption> ffbFertiliserConsumption)
        {
            this.ffbFertiliserConsumption = ffbFertiliserConsumption;
        }

        public List<FfbfertiliserConsumptionValue> getFfbfertiliserConsumptionValue()
        {
            return ffbfertiliserConsumptionValue;
        }

        public void setFfbfertiliserConsumptionValue(List<FfbfertiliserConsumptionValue> ffbfertiliserConsumptionValue)
        {
            this.ffbfertiliserConsumptionValue = ffbfertiliserConsumptionValue;
        }

        /// <summary>
        /// Returns the fertiliser source list, which starts empty.
        /// </summary>
        public List<FfbFertiliserSource> getFfbFertiliserSource()
        {
            return ffbFertiliserSource;
        }

        public void setFfbFertiliserSource(List<FfbFertiliserSource> ffbFertiliserSource)
        {
            this.ffbFertiliserSource = ffbFertiliserSource;
        }

        /// <summary>
        /// FfbfieldFuel and FfbFieldFuelValue again differ in case, and each has its own list and
        /// accessor pair.
        /// </summary>
        public List<FfbfieldFuel> getFfbfieldFuel()
        {
            return ffbfieldFuel;
        }

        public void setFfbfieldFuel(List<FfbfieldFuel> ffbfieldFuel)
        {
            this.ffbfieldFuel = ffbfieldFuel;
        }

        public List<FfbFieldFuelValue> getFfbFieldFuelValue()
        {
            return ffbFieldFuelValue;
        }

        public void setFfbFieldFuelValue(List<FfbFieldFuelValue> ffbFieldFuelValue)
        {
            this.ffbFieldFuelValue = ffbFieldFuelValue;
        }

        /// <summary>
        /// Oil mill rows and oil mill values, in the next pair, are held as two independent lists.
        /// </summary>
        public List<FfboilMill> getFfboilMill()
        {
            return ffboilMill;
        }

        public void setFfboilMill(List<FfboilMill> ffboilMill)
        {
            this.ffboilMill = ffboilMill;
        }

        public List<FfboilMillValue> getFfboilMillValue()
        {
            return ffboilMillValue;
        }

        public void setFfboilMillValue(List<FfboilMillValue> ffboilMillValue)
        {
            this.ffboilMillValue = ffboilMillValue;
        }

        /// <summary>
        /// Single record that starts null. The process type in the next pair is stored separately.
        /// </summary>
        public FfbPlantingDataProcess getFfbPlantingDataProcess()
        {
            return ffbPlantingDataProcess;
        }

        public void setFfbPlantingDataProcess(FfbPlantingDataProcess ffbPlantingDataProcess)
        {
            this.ffbPlantingDataProcess = ffbPlantingDataProcess;
        }

        public FfbPlantingDataProcessType getFfbPlantingDataProcessType()
        {
            return ffbPlantingDataProcessType;
        }

        public void setFfbPlantingDataProcessType(FfbPlantingDataProcessType ffbPlantingDataProcessType)
        {
            this.ffbPlantingDataProcessType = ffbPlantingDataProcessType;
        }

        /// <summary>
        /// Reads the FfbPlantingData list, not the ffbPlantingDataVM list, which has no accessor.
        /// </summary>
        public List<FfbPlantingData> getFfbPlantingData()
        {
            return ffbPlantingData;
        }

        public void setFfbPlantingData(List<FfbPlantingData> ffbPlantingData)
        {
            this.ffbPlantingData = ffbPlantingData;
        }

        /// <summary>
        /// Returns only the single summary record. ffbSummaryList is not involved.
        /// </summary>
        public FfbSummary getFfbSummary()
        {
            return ffbSummary;
        }

        public void setFfbSummary(FfbSummary ffbSummary)
        {
            this.ffbSummary = ffbSummary;
        }

        /// <summary>
        /// The final report is a single record that starts null.
        /// </summary>
        public FinalReport getFinalReport()
        {
            return finalReport;
        }

        public void setFinalReport(FinalReport finalReport)
        {
            this.finalReport = finalReport;
        }

        /// <summary>
        /// Returns null on a new object because fuel has no initializer. Check for null before
        /// looping over the result.
        /// </summary>
        public List<Fuel> getFuel()
        {
            return fuel;
        }

        /// <summary>
        /// Assigning a list here is the only way, besides writing the field, to give fuel a
        /// non-null value.
        /// </summary>
        public void setFuel(List<Fuel> fuel)
        {
            this.fuel = fuel;
        }

        /// <summary>
        /// Group is one record, null until set.
        /// </summary>
        public Group getGroup()
        {
            return group;
        }

        public void setGroup(Group group)
        {
            this.group = group;
        }

        /// <summary>
        /// The default language, the language and the language translation are three independent
        /// records. Setting one neither derives nor updates the others.
        /// </summary>
        public LanguageDefault getLanguageDefault()
        {
            return languageDefault;
        }

        public void setLanguageDefault(LanguageDefault languageDefault)
        {
            this.languageDefault = languageDefault;
        }

        public Language getLanguage()
        {
            return language;
        }

        public void setLanguage(Language language)
        {
            this.language = language;
        }

        public LanguageTranslation getLanguageTranslation()
        {
            return languageTranslation;
        }

        public void setLanguageTranslation(LanguageTranslation languageTranslation)
        {
            this.languageTranslation = languageTranslation;
        }

        /// <summary>
        /// First of the mill list accessors. Each returns its own live list, and none checks that
        /// the lists line up with one another.
        /// </summary>
        public List<MillAssessment> getMillAssessment()
        {
            return millAssessment;
        }

        public void setMillAssessment(List<MillAssessment> millAssessment)
        {
            this.millAssessment = millAssessment;
        }

        /// <summary>
        /// Reads millCompostList, although the method name lacks the List suffix. It is a different
        /// list from compostList.
        /// </summary>
        public List<MillCompost> getMillCompost()
        {
            return millCompostList;
        }

        /// <summary>
        /// Stores the argument in millCompostList, not compostList.
        /// </summary>
        public void setMillCompost(List<MillCompost> millCompost)
        {
            this.millCompostList = millCompost;
        }

        public List<MillEfb> getMillEfb()
        {
            return millEfb;
        }

        public void setMillEfb(List<MillEfb> millEfb)
        {
            this.millEfb = millEfb;
        }

        public List<MillElectricity> getMillElectricity()
        {
            return millElectricity;
        }

        public void setMillElectricity(List<MillElectricity> millElectricity)
        {
            this.millElectricity = millElectricity;
        }

        public List<MillExtraction> getMillExtraction()
        {
            return millExtraction;
        }

        public void setMillExtraction(List<MillExtraction> millExtraction)
        {
            this.millExtraction = millExtraction;
        }

        public List<MillFuel> getMillFuel()
        {
            return millFuel;
        }

        public void setMillFuel(List<MillFuel> millFuel)
        {
            this.millFuel = millFuel;
        }

        public List<MillPalmKernelShell> getMillPalmKernelShell()
        {
            return millPalmKernelShell;
        }

        public void setMillPalmKernelShell(List<MillPalmKernelShell> millPalmKernelShell)
        {
            this.millPalmKernelShell = millPalmKernelShell;
        }

        /// <summary>
        /// Crushing rows and crushing status rows are kept in separate lists with their own
        /// accessors.
        /// </summary>
        public List<MillPkCrushing> getMillPkCrushing()
        {
            return millPkCrushing;
        }

        public void setMillPkCrushing(List<MillPkCrushing> millPkCrushing)
        {
            this.millPkCrushing = millPkCrushing;
        }

        public List<MillPkCrushingStatus> getMillPkCrushingStatus()
        {
            return millPkCrushingStatus;
        }

        public void setMillPkCrushingStatus(List<MillPkCrushingStatus> millPkCrushingStatus)
        {
            this.millPkCrushingStatus = millPkCrushingStatus;
        }

        /// <summary>
        /// Pome rows and their status rows, in the next pair, are likewise independent lists.
        /// </summary>
        public List<MillPome> getMillPome()
        {
            return millPome;
        }

        public void setMillPome(List<MillPome> millPome)
        {
            this.millPome = millPome;
        }

        public List<MillPomeStatus> getMillPomeStatus()
        {
            return millPomeStatus;
        }

        public void setMillPomeStatus(List<MillPomeStatus> millPomeStatus)
        {
            this.millPomeStatus = millPomeStatus;
        }

        /// <summary>
        /// Returns the single mill record, which starts null.
        /// </summary>
        public Mill getMill()
        {
            return mill;
        }

        public void setMill(Mill mill)
        {
            this.mill = mill;
        }

        /// <summary>
        /// MillSupplier is a single record, separate from the supplier lists further down.
        /// </summary>
        public MillSupplier getMillSupplier()
        {
            return millSupplier;
        }

        public void setMillSupplier(MillSupplier millSupplier)
        {
            this.millSupplier = millSupplier;
        }

        /// <summary>
        /// The page list is a single PageList object, not a List, and starts null.
        /// </summary>
        public PageList getPageList()
        {
            return pageList;
        }

        public void setPageList(PageList pageList)
        {
            this.pageList = pageList;
        }

        /// <summary>
        /// Returns the PalmKernelShell list. The single PalmKernetShell object has its own getter
        /// below.
        /// </summary>
        public List<PalmKernelShell> getPalmKernelShell()
        {
            return palmKernelShell;
        }

        public void setPalmKernelShell(List<PalmKernelShell> palmKernelShell)
        {
            this.palmKernelShell = palmKernelShell;
        }

        /// <summary>
        /// Returns the object created at construction until a setter replaces it, so on a new
        /// instance it is not null.
        /// </summary>
        public PalmKernetShell getPalmKernetShell()
        {
            return palmKernetShell;
        }

        /// <summary>
        /// Replaces the constructed object. Passing null here makes later getPalmKernetShell calls
        /// return null.
        /// </summary>
        public void setPalmKernetShell(PalmKernetShell palmKernetShell)
        {
            this.palmKernetShell = palmKernetShell;
        }

        /// <summary>
        /// PkCrushing rows here are separate from the MillPkCrushing rows read by
        /// getMillPkCrushing.
        /// </summary>
        public List<PkCrushing> getPkCrushing()
        {
            return pkCrushing;
        }

        public void setPkCrushing(List<PkCrushing> pkCrushing)
        {
            this.pkCrushing = pkCrushing;
        }

        /// <summary>
        /// Pome rows here are separate from the MillPome rows read by getMillPome.
        /// </summary>
        public List<Pome> getPome()
        {
            return pome;
        }

        public void setPome(List<Pome> pome)
        {
            this.pome = pome;
        }

        /// <summary>
        /// ProfileFeature and Profile, in the next pair, are independent single records that both
        /// start null.
        /// </summary>
        public ProfileFeature getProfileFeature()
        {
            return profileFeature;
        }

        public void setProfileFeature(ProfileFeature profileFeature)
        {
            this.profileFeature = profileFeature;
        }

        public Profile getProfile()
        {
            return profile;
        }

        public void setProfile(Profile profile)
        {
            this.profile = profile;
        }

        /// <summary>
        /// Role is a single record, and the user to role mapping further down is a separate field.
        /// </summary>
        public Role getRole()
        {
            return role;
        }

        public void setRole(Role role)
        {
            this.role = role;
        }

        /// <summary>
        /// State is a single record that starts null.
        /// </summary>
        public State getState()
        {
            return state;
        }

        public void setState(State state)
        {
            this.state = state;
        }

        /// <summary>
        /// Reads summaryMill. The summaryMillData field near the top is a different type and has no
        /// accessor.
        /// </summary>
        public SummaryMill getSummaryMill()
        {
            return summaryMill;
        }

        public void setSummaryMill(SummaryMill summaryMill)
        {
            this.summaryMill = summaryMill;
        }

        /// <summary>
        /// Each element of the returned list is a SupplierList record. Supplier rows are read
        /// through getSupplier.
        /// </summary>
        public List<SupplierList> getSupplierList()
        {
            return supplierList;
        }

        public void setSupplierList(List<SupplierList> supplierList)
        {
            this.supplierList = supplierList;
        }

        /// <summary>
        /// Returns the supplier production value rows, which start as an empty list.
        /// </summary>
        public List<SupplierProductionValue> getSupplierProductionValue()
        {
            return supplierProductionValue;
        }

        public void setSupplierProductionValue(List<SupplierProductionValue> supplierProductionValue)
        {
            this.supplierProductionValue = supplierProductionValue;
        }

        public List<Supplier> getSupplier()
        {
            return supplier;
        }

        public void setSupplier(List<Supplier> supplier)
        {
            this.supplier = supplier;
        }

        /// <summary>
        /// The supplier type is one record, not a list, and starts null.
        /// </summary>
        public SupplierType getSupplierType()
        {
            return supplierType;
        }

        public void setSupplierType(SupplierType supplierType)
        {
            this.supplierType = supplierType;
        }

        /// <summary>
        /// The general user mapping and the user to mill, user to profile and user to role mappings
        /// below are all held separately.
        /// </summary>
        public UserMapping getUserMapping()
        {
            return userMapping;
        }

        public void setUserMapping(UserMapping userMapping)
        {
            this.userMapping = userMapping;
        }

        /// <summary>
        /// Returns the list of UserMillMappingBySF rows. The single UserMillMapping is read through
        /// getUserMillMapping.
        /// </summary>
        public List<UserMillMappingBySF> getUserMillMappingBySF()
        {
            return userMillMappingBySF;
        }

        public void setUserMillMappingBySF(List<UserMillMappingBySF> userMillMappingBySF)
        {
            this.userMillMappingBySF = userMillMappingBySF;
        }

        public UserMillMapping getUserMillMapping()
        {
            return userMillMapping;
        }

        public void setUserMillMapping(UserMillMapping userMillMapping)
        {
            this.userMillMapping = userMillMapping;
        }

        public UserProfileMapping getUserProfileMapping()
        {
            return userProfileMapping;
        }

        public void setUserProfileMapping(UserProfileMapping userProfileMapping)
        {
            this.userProfileMapping = userProfileMapping;
        }

        /// <summary>
        /// The user record starts null and is replaced wholesale by setUser.
        /// </summary>
        public User getUser()
        {
            return user;
        }

        public void setUser(User user)
        {
            this.user = user;
        }

        public UserRoleMapping getUserRoleMapping()
        {
            return userRoleMapping;
        }

        public void setUserRoleMapping(UserRoleMapping userRoleMapping)
        {
            this.userRoleMapping = userRoleMapping;
        }

        /// <summary>
        /// Returns the stored System.Version reference, which is null until set.
        /// </summary>
        public System.Version getVersion()
        {
            return version;
        }

        /// <summary>
        /// Stores the given version object by reference. Nothing here parses or checks it.
        /// </summary>
        public void setVersion(System.Version version)
        {
            this.version = version;
        }

        /// <summary>
        /// First of the fertiliser accessors. Each reads only its own list, with no fallback
        /// between admin, user, default and custom values.
        /// </summary>
        public List<DefaultValueFertiliserForAdmin> getDefaultValueFertiliserForAdminsList()
        {
            return defaultValueFertiliserForAdminsList;
        }

        public void setDefaultValueFertiliserForAdminsList(List<DefaultValueFertiliserForAdmin> defaultValueFertiliserForAdminsList)
        {
            this.defaultValueFertiliserForAdminsList = defaultValueFertiliserForAdminsList;
        }

        public List<DefaultValueFertiliserForUser> getDefaultValueFertiliserForUsersList()
        {
            return defaultValueFertiliserForUsersList;
        }

        public void setDefaultValueFertiliserForUsersList(List<DefaultValueFertiliserForUser> defaultValueFertiliserForUsersList)
        {
            this.defaultValueFertiliserForUsersList = defaultValueFertiliserForUsersList;
        }

        /// <summary>
        /// Returns the plain default fertiliser list, which is independent of the admin and user
        /// lists above.
        /// </summary>
        public List<DefaultValueFertiliser> getDefaultValueFertilisersList()
        {
            return defaultValueFertilisersList;
        }

        public void setDefaultValueFertilisersList(List<DefaultValueFertiliser> defaultValueFertilisersList)
        {
            this.defaultValueFertilisersList = defaultValueFertilisersList;
        }

        public List<CustomValueFertiliser> getCustomValueFertilisersList()
        {
            return customValueFertilisersList;
        }

        /// <summary>
        /// Replaces the custom fertiliser list. The default fertiliser lists are left as they were.
        /// </summary>
        public void setCustomValueFertilisersList(List<CustomValueFertiliser> customValueFertilisersList)
        {
            this.customValueFertilisersList = customValueFertilisersList;
        }

    }
}
