using System;
using System.Collections.Generic;
using GarveLin.Data.DataAccess;
using System.Data;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    /// <summary>
    /// Thin service over ISupplierAccess. Every member passes its arguments straight to the access
    /// layer and returns the result unchanged, with no validation, caching or exception handling,
    /// so errors from the data layer reach the caller as they are.
    /// </summary>
    public class SupplierService : ISupplierService
    {
        
        /// <summary>
        /// Assigned only in the constructor; nothing here replaces it, so every call in this class
        /// goes to the same access object.
        /// </summary>
        ISupplierAccess supplierAccess;

        /// <summary>
        /// Builds the concrete SupplierAccess directly, so this service cannot be given another
        /// ISupplierAccess without changing this constructor.
        /// </summary>
        public SupplierService()
        {
            supplierAccess = new SupplierAccess();
        }


        /// <summary>
        /// Get Fresh Furit Bunch Production value by supplier ID
        /// </summary>
        /// <param name="supplierId"></param>
        /// <returns></returns>
        public double GetFFBProductionValue(int supplierId)
        {
            // Returns whatever double the access layer produces; this method adds no handling of
            // its own for a supplier with no production rows.
            return supplierAccess.GetFFBProductionValue(supplierId);
        }

        /// <summary>
        /// Get Supplier detail by supplier ID
        /// </summary>
        /// <param name="SupplierID"></param>
        /// <returns></returns>
        public DataTable GetSupplierBySupplierId(int SupplierID)
        {
            return supplierAccess.GetSupplierBySupplierId(SupplierID);
        }

        /// <summary>
        /// Get Crop Production by supplier List ID
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetCropproductionBySupplierList(int SupplierListID)
        {
            return supplierAccess.GetCropproductionBySupplierList(SupplierListID);
        }

        /// <summary>
        /// Get Supplier Main data by Mill assessment ID , get all result
        /// </summary>
        /// <param name="MillAssessmentID"></param>
        /// <returns></returns>
        public DataTable GetSupplierMainDataByMillAssessment(int MillAssessmentID)
        {
            return supplierAccess.GetSupplierMainDataByMillAssessment(MillAssessmentID);
        }

        /// <summary>
        /// Get Details Planting Data for Supplier By Supplier List ID , get all result
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetPlantingDataBySupplierList(int SupplierListID)
        {
            return supplierAccess.GetPlantingDataBySupplierList(SupplierListID);
        }

        /// <summary>
        /// Get Field Fuel As List
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public List<FFBSupplierFieldFuelModel> GetFieldFuelAsList(int SupplierListID)
        {
            return supplierAccess.GetFieldFuelAsList(SupplierListID);
        }
        /// <summary>
        /// List form of GetCropSequestrationList, taking the same four arguments in the same order,
        /// for callers that bind to CropSequestrationGridVM rows instead of a DataTable.
        /// </summary>
        public List<CropSequestrationGridVM> GetCropSequestrationListAsList(int SupplierListID, int StartingYear, int ProfileID, int MillID)
        {
            // Arguments are forwarded in declaration order; keep this order in step with the
            // access layer's signature, because all four are ints and a swap would still compile.
            return supplierAccess.GetCropSequestrationListAsList(SupplierListID,StartingYear,ProfileID,MillID);
        }
        /// <summary>
        /// Get Fertiliser Consumption As List
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <param name="FertiliserGroupID"></param>
        /// <returns></returns>
        public List<FFBSupplierFertiliserConsumptionModel> GetFertiliserConsumptionAsList(int SupplierListID, int FertiliserGroupID)
        {
            return supplierAccess.GetFertiliserConsumptionAsList(SupplierListID, FertiliserGroupID);
        }
        /// <summary>
        /// Get Fertiliser Source As List
        /// </summary>
        /// <param name="MillID"></param>
        /// <param name="supplierListId"></param>
        /// <returns></returns>
        public List<FFBSupplierFertiliserSourceModel> GetFertiliserSourceAsList(int MillID,int supplierListId)
        {
            return supplierAccess.GetFertiliserSourceAsList(MillID,supplierListId);
        }

        /// <summary>
        /// Get Max Supplier ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxSupplierID()
        {
            // Returns the access layer's current maximum as is; this method does not add one or
            // reserve the value.
            return supplierAccess.GetMaxSupplierID();
        }

        /// <summary>
        /// Removes field fuel rows by supplier list ID, unlike DeleteFieldFuel, which takes a whole
        /// model.
        /// </summary>
        public void DeleteFFBFieldFuelBySupplierList(int supplierListId)
        {
            supplierAccess.DeleteFFBFieldFuelBySupplierList(supplierListId);
        }
        /// <summary>
        /// Object form of GetFFBCollectionCenterDetail; returns the access layer's model for a
        /// single collection center ID.
        /// </summary>
        public FFBSupplierCollectionCenterModel GetFFBCollectionCenterDetailAsObj(int FFBCollectionCenterID)
        {
            return supplierAccess.GetFFBCollectionCenterDetailAsObj(FFBCollectionCenterID);
        }

        /// <summary>
        /// List form of GetFFBCollectionCenterList for the same supplier list ID.
        /// </summary>
        public List<FFBSupplierCollectionCenterModel> GetFFBCollectionCenterListAsList(int SupplierListID)
        {
            return supplierAccess.GetFFBCollectionCenterListAsList(SupplierListID);
        }

        /// <summary>
        /// Same pattern as GetMaxSupplierID, but over supplier list IDs rather than supplier IDs.
        /// </summary>
        public int GetMaxSupplierListID()
        {
            return supplierAccess.GetMaxSupplierListID();
        }
        /// <summary>
        /// List form of GetFFBOilMillList for the same supplier list ID.
        /// </summary>
        public List<FFBSupplierOilMillModel> GetFFBOilMillListAsList(int SupplierListID)
        {
            return supplierAccess.GetFFBOilMillListAsList(SupplierListID);
        }
        /// <summary>
        /// Object form of GetFFBOilMillDetail for a single oil mill ID.
        /// </summary>
        public FFBSupplierOilMillModel GetFFBOilMillDetailAsObj(int FFBOilMillID)
        {
            return supplierAccess.GetFFBOilMillDetailAsObj(FFBOilMillID);
        }



        /// <summary>
        /// Get supplier data By ID as object
        /// </summary>
        /// <param name="supplierId"></param>
        /// <param name="millId"></param>
        /// <returns></returns>
        public SupplierModel GetDataSupplierByIDAsObject(int supplierId, int millId)
        {
            // Parameter order is supplier ID first, then mill ID, as in GetDataSupplierByID.
            return supplierAccess.GetDataSupplierByIDAsObject(supplierId, millId);
        }
        /// <summary>
        /// Method to get list of supplier data according to mill assessment Id.
        /// </summary>
        /// <param name="MillAssessmentID"></param>
        /// <returns></returns>
        public DataTable GetListSupplier(int MillAssessmentID)
        {
            return supplierAccess.GetListSupplier(MillAssessmentID);
        }

        /// <summary>
        /// Method to get the supplier details by supplier ID.
        /// </summary>
        /// <param name="SupplierID"></param>
        /// <param name="MillID"></param>
        /// <returns></returns>
        public DataTable GetDataSupplierByID(int SupplierID, int MillID)
        {
            return supplierAccess.GetDataSupplierByID(SupplierID, MillID);
        }

        /// <summary>
        /// Get list of supplier and supplier information to be viewed in FFB Summary Report for all year (previous and current) to comparison 
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetDetailSupplierForFFBSupplierDraftReport(int SupplierListID)
        {
            return supplierAccess.GetDetailSupplierForFFBSupplierDraftReport(SupplierListID);
        }

        /// <summary>
        /// Method to get list of supplier data according to mill assessment Id, as object for usercontrol
        /// </summary>
        /// <param name="MillAssessmentID"></param>
        /// <returns></returns>
        public List<SupplierGrid> GetListSupplierAsList(int MillAssessmentID)
        {
            return supplierAccess.GetListSupplierAsList(MillAssessmentID);
        }

        /// <summary>
        /// Method to get the supplier list information by supplier ID.
        /// </summary>
        /// <param name="SupplierID"></param>
        /// <returns></returns>
        public DataTable GetSupplierListBySupplierID(int SupplierID)
        {
            return supplierAccess.GetSupplierListBySupplierID(SupplierID);
        }

        /// <summary>
        /// Method to get the max FFB oil mill ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxFFBOilMillID()
        {
            return supplierAccess.GetMaxFFBOilMillID();
        }

        /// <summary>
        /// Method to get the max FFB collection center ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxFFBCollectionCenterID()
        {
            return supplierAccess.GetMaxFFBCollectionCenterID();
        }

        /// <summary>
        /// Method to get the FFB oil mill list according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetFFBOilMillList(int SupplierListID)
        {
            return supplierAccess.GetFFBOilMillList(SupplierListID);
        }

        /// <summary>
        /// Method to get the FFB oil mill details according to the FFB oil mill ID.
        /// </summary>
        /// <param name="FFBOilMillID"></param>
        /// <returns></returns>
        public DataTable GetFFBOilMillDetail(int FFBOilMillID)
        {
            return supplierAccess.GetFFBOilMillDetail(FFBOilMillID);
        }

        /// <summary>
        /// Method to get FFB collection center list according to the supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetFFBCollectionCenterList(int SupplierListID)
        {
            return supplierAccess.GetFFBCollectionCenterList(SupplierListID);
        }

        /// <summary>
        /// Method to get FFB collection center details according to the FFB collection center ID.
        /// </summary>
        /// <param name="FFBCollectionCenterID"></param>
        /// <returns></returns>
        public DataTable GetFFBCollectionCenterDetail(int FFBCollectionCenterID)
        {
            return supplierAccess.GetFFBCollectionCenterDetail(FFBCollectionCenterID);
        }

        /// <summary>
        /// Method to get crop production details.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetFFBCropProduction(int SupplierListID)
        {
            return supplierAccess.GetFFBCropProduction(SupplierListID);
        }

        /// <summary>
        /// Method to get outgrwer supplier details according to supplier list ID & assesssment ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <param name="assessmentId"></param>
        /// <returns></returns>
        public DataTable GetOutgrowerSupplierDetail(int SupplierListID, int assessmentId)
        {
            return supplierAccess.GetOutgrowerSupplierDetail(SupplierListID, assessmentId);
        }

        /// <summary>
        /// Method to get conservation type list.
        /// </summary>
        /// <returns></returns>
        public DataTable GetConservationTypeList()
        {
            return supplierAccess.GetConservationTypeList();
        }

        /// <summary>
        /// Method to get conservation type list according to type name.
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        public DataTable GetConservationTypeByTypeName(string TypeName)
        {
            // Looks a type up by its name; TypeName is passed on as given, and a null or empty
            // string is not checked here.
            return supplierAccess.GetConservationTypeByTypeName(TypeName);
        }

        /// <summary>
        /// Method to get conservation type list according to type ID.
        /// </summary>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public DataTable GetConservationTypeByTypeID(string TypeID)
        {
            // The type ID is taken as a string here, although other ID lookups in this class take
            // int.
            return supplierAccess.GetConservationTypeByTypeID(TypeID);
        }

        /// <summary>
        /// Method to get max the planting data ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxPlantingDataID()
        {
            return supplierAccess.GetMaxPlantingDataID();
        }

        /// <summary>
        /// Method to get the planting data list according to supplier list ID and assessment year.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <param name="assessmentYear"></param>
        /// <returns></returns>
        public DataTable GetPlantingDataList(int SupplierListID, int assessmentYear)
        {
            return supplierAccess.GetPlantingDataList(SupplierListID, assessmentYear);
        }

        /// <summary>
        /// Get Total Planted Area
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public double GetPlantedArea(int SupplierListID)
        {
            return supplierAccess.GetPlantedArea(SupplierListID);
        }
        /// <summary>
        /// Method to get max fertiliser source ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxFertiliserSourceID()
        {
            return supplierAccess.GetMaxFertiliserSourceID();
        }

        /// <summary>
        /// Method to get list of fertiliser sources according to mill ID.
        /// </summary>
        /// <param name="MillID"></param>
        /// <returns></returns>
        public DataTable GetFertiliserSource(int MillID)
        {
            return supplierAccess.GetFertiliserSource(MillID);
        }

        /// <summary>
        /// Method to get list of fertiliser sources according to source ID.
        /// </summary>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public DataTable GetFertiliserSourceID(int sourceID)
        {
            return supplierAccess.GetFertiliserSourceID(sourceID);
        }

        /// <summary>
        /// Method to get max fertiliser consumption ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxFertiliserConsumptionID()
        {
            return supplierAccess.GetMaxFertiliserConsumptionID();
        }

        /// <summary>
        /// Method to get the fertiliser consumption by supplier list ID and fertiliser group ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <param name="FertiliserGroupID"></param>
        /// <returns></returns>
        public DataTable GetFertiliserConsumption(int SupplierListID, int FertiliserGroupID)
        {
            return supplierAccess.GetFertiliserConsumption(SupplierListID, FertiliserGroupID);
        }

        /// <summary>
        /// Method to get fertiliser consumption by fertiliser source ID.
        /// </summary>
        /// <param name="FertiliserSourceID"></param>
        /// <returns></returns>
        public int GetFertiliserConsumptions(int FertiliserSourceID)
        {
            // Despite the plural name, this returns a single int for a fertiliser source ID, not a
            // table of consumption rows.
            return supplierAccess.GetFertiliserConsumptions(FertiliserSourceID);
        }

        /// <summary>
        /// Method to get max field fuel ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxFieldFuelID()
        {
            return supplierAccess.GetMaxFieldFuelID();
        }

        /// <summary>
        /// Method to get the field fuel list according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetFieldFuel(int SupplierListID)
        {
            return supplierAccess.GetFieldFuel(SupplierListID);
        }

        /// <summary>
        /// Method to get the peat management list according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetPeatManagementList(int SupplierListID)
        {
            return supplierAccess.GetPeatManagementList(SupplierListID);
        }

        /// <summary>
        /// Method to get the max of crop sequestration ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxCropSequestrationID()
        {
            return supplierAccess.GetMaxCropSequestrationID();
        }

        /// <summary>
        /// Method to get the crop sequestration profile according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public string GetSequestrationProfile(int SupplierListID)
        {
            // The profile comes back as a string, while InsertCropSequestrationProfile takes it as
            // an int; callers convert between the two.
            return supplierAccess.GetSequestrationProfile(SupplierListID);
        }

        /// <summary>
        /// GEt Crop Sequestration List
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetCropSequestrationList(int SupplierListID, int StartingYear, int ProfileID, int MillID)
        {
            // Takes MillID in addition to the arguments of GetCropSequestrationListOption2.
            return supplierAccess.GetCropSequestrationList(SupplierListID, StartingYear, ProfileID,MillID);
        }
        /// <summary>
        /// Method to get the crop sequestration list according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetCropSequestrationListOption2(int SupplierListID, int StartingYear, int ProfileID)
        {
            // Same lookup as GetCropSequestrationList but with no MillID, so its result is not
            // narrowed by mill at this level.
            return supplierAccess.GetCropSequestrationListOption2(SupplierListID, StartingYear, ProfileID);
        }

        /// <summary>
        /// Get Landuse Emission From Sequestration Profile
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public Double GetLanduseEmissionFromSequestrationProfile(int SupplierListID)
        {
            // Returns a single double for the supplier list; whatever the access layer returns for
            // a list with no profile is passed through unchanged.
            return supplierAccess.GetLanduseEmissionFromSequestrationProfile(SupplierListID);
        }

        /// <summary>
        /// Method to get the max conservation ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxConservationID()
        {
            return supplierAccess.GetMaxConservationID();
        }

        /// <summary>
        /// Method to get the conservation according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetConservation(int SupplierListID)
        {
            return supplierAccess.GetConservation(SupplierListID);
        }

        /// <summary>
        /// Method to get the max ffb summary ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxFFBSummaryID()
        {
            return supplierAccess.GetMaxFFBSummaryID();
        }

        /// <summary>
        /// Method to get the planting data calculation sheet according to supplier list ID and starting year.
        /// </summary>
        /// <param name="StartingYear"></param>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetPlantingDataCalculationSheet(int StartingYear, int SupplierListID)
        {
            // Argument order here is starting year first, then supplier list ID, which is the
            // reverse of the crop sequestration methods; both are ints, so a swapped call still
            // compiles.
            return supplierAccess.GetPlantingDataCalculationSheet(StartingYear, SupplierListID);
        }

        /// <summary>
        /// Method to get the fertiliser calculation sheet according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetFertiliserCalculationSheet(int SupplierListID)
        {
            return supplierAccess.GetFertiliserCalculationSheet(SupplierListID);
        }

        /// <summary>
        /// Method to get the fertiliser calculation sheet2 according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetFertiliserCalculationSheet2(int SupplierListID)
        {
            return supplierAccess.GetFertiliserCalculationSheet2(SupplierListID);
        }

        /// <summary>
        /// Method to get the fertiliser calculation sheet3 according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetFertiliserCalculationSheet3(int SupplierListID)
        {
            return supplierAccess.GetFertiliserCalculationSheet3(SupplierListID);
        }

        /// <summary>
        /// Method to get the Peat N2O according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetPeatN2O(int SupplierListID)
        {
            return supplierAccess.GetPeatN2O(SupplierListID);
        }

        /// <summary>
        /// Method to get the fuel calculation sheet according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetFuelCalculationSheet(int SupplierListID)
        {
            return supplierAccess.GetFuelCalculationSheet(SupplierListID);
        }

        /// <summary>
        /// Method to get the peat management calculation sheet according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetPeatManagementCalculationSheet(int SupplierListID)
        {
            return supplierAccess.GetPeatManagementCalculationSheet(SupplierListID);
        }

        /// <summary>
        /// Method to get the crop sequestration calculation sheet according to supplier list ID and starting year.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <param name="StartingYear"></param>
        /// <param name="ProfileID"></param>
        /// <returns></returns>
        public DataTable GetCropSequestrationCalculationSheet(int SupplierListID, int StartingYear, int ProfileID)
        {
            // Unlike GetCropSequestrationList, this takes no MillID.
            return supplierAccess.GetCropSequestrationCalculationSheet(SupplierListID, StartingYear, ProfileID);
        }

        /// <summary>
        /// Method to get the conservation sheet according to supplier list ID.
        /// </summary>
        /// <param name="SupplierListID"></param>
        /// <returns></returns>
        public DataTable GetConservationCalculationSheet(int SupplierListID)
        {
            return supplierAccess.GetConservationCalculationSheet(SupplierListID);
        }

        //-----------------------------------------------------------------------------------//
        //INSERT Method
        //-----------------------------------------------------------------------------------//
        /// <summary>
        /// Method to insert supplier details.
        /// </summary>
        /// <param name="supplierModel"></param>
        public void InsertTableSupplier(SupplierModel supplierModel)
        {
            // Writes the supplier record only; the list, production value and mill link each have
            // their own insert below, and this method calls none of them.
            supplierAccess.InsertTableSupplier(supplierModel);
        }

        /// <summary>
        /// Method to delete the FFB fertilizer by soucre ID.
        /// </summary>
        /// <param name="sourceId"></param>
        public void DeleteFFBFertilizer(int sourceId)
        {
            // Takes a fertiliser source ID, not a supplier list ID.
            supplierAccess.DeleteFFBFertilizer(sourceId);
        }

        /// <summary>
        /// Method to insert supplier list details.
        /// </summary>
        /// <param name="supplierModel"></param>
        public void InsertTableSupplierList(SupplierModel supplierModel)
        {
            supplierAccess.InsertTableSupplierList(supplierModel);
        }

        /// <summary>
        /// Method to insert the supplier production value.
        /// </summary>
        /// <param name="supplierModel"></param>
        public void InsertTableSupplierProductionValue(SupplierModel supplierModel)
        {
            supplierAccess.InsertTableSupplierProductionValue(supplierModel);
        }

        /// <summary>
        /// Method to insert mill supplier.
        /// </summary>
        /// <param name="supplierModel"></param>
        public void InsertTableMillSupplier(SupplierModel supplierModel)
        {
            supplierAccess.InsertTableMillSupplier(supplierModel);
        }

        //-----------------------------------------------------------------------------------//
        //UPDATE Method
        //-----------------------------------------------------------------------------------//
        /// <summary>
        /// Method to update the supplier details.
        /// </summary>
        /// <param name="supplierModel"></param>
        public void UpdateTableSupplier(SupplierModel supplierModel)
        {
            supplierAccess.UpdateTableSupplier(supplierModel);
        }

        /// <summary>
        /// Method to update the supplier list.
        /// </summary>
        /// <param name="supplierModel"></param>
        public void UpdateTableSupplierList(SupplierModel supplierModel)
        {
            supplierAccess.UpdateTableSupplierList(supplierModel);
        }

        /// <summary>
        /// Method to update the supplier production value.
        /// </summary>
        /// <param name="supplierModel"></param>
        public void UpdateTableSupplierProductionValue(SupplierModel supplierModel)
        {
            supplierAccess.UpdateTableSupplierProductionValue(supplierModel);
        }

        /// <summary>
        /// Method to update the mill supplier.
        /// </summary>
        /// <param name="supplierModel"></param>
        public void UpdateTableMillSupplier(SupplierModel supplierModel)
        {
            supplierAccess.UpdateTableMillSupplier(supplierModel);
        }

        //-----------------------------------------------------------------------------------//
        //DELETE Method
        //-----------------------------------------------------------------------------------//
        /// <summary>
        /// Method to delete Supplier By supplier ID.
        /// </summary>
        /// <param name="SupplierID"></param>
        public void DeleteSupplierBySupplierID(int SupplierID)
        {
            // Only the supplier ID is passed on; which dependent rows go with it is decided in the
            // access layer, not here.
            supplierAccess.DeleteSupplierBySupplierID(SupplierID);
        }

        /// <summary>
        /// Oil mill rows and their values are inserted by separate calls, InsertFFBOilMill and
        /// InsertFFBOilMillValue; this service does not pair them.
        /// </summary>
        public void InsertFFBOilMill(FFBSupplierOilMillModel model)
        {
            supplierAccess.InsertFFBOilMill(model);
        }

        public void InsertFFBOilMillValue(FFBSupplierOilMillModel model)
        {
            supplierAccess.InsertFFBOilMillValue(model);
        }

        /// <summary>
        /// Removes oil mill rows by supplier list, as opposed to DeleteFFBOilMill, which takes one
        /// oil mill ID.
        /// </summary>
        public void DeleteFFBOilMillBySupplierList(int supplierListId)
        {
            supplierAccess.DeleteFFBOilMillBySupplierList(supplierListId);
        }

        public void DeleteFFBCollectionCenterBySupplierList(int supplierListId)
        {
            supplierAccess.DeleteFFBCollectionCenterBySupplierList(supplierListId);
        }
        /// <summary>
        /// As with oil mills, the collection center and its value are separate inserts that the
        /// caller must make in turn.
        /// </summary>
        public void InsertFFBCollectionCenter(FFBSupplierCollectionCenterModel model)
        {
            supplierAccess.InsertFFBCollectionCenter(model);
        }
        public void InsertFFBCollectionCenterValue(FFBSupplierCollectionCenterModel model)
        {
            supplierAccess.InsertFFBCollectionCenterValue(model);
        }
        public void InsertFFBCropProduction(FFBSupplierCropProductionModel model)
        {
            supplierAccess.InsertFFBCropProduction(model);
        }
        /// <summary>
        /// Deletes the oil mill row only; DeleteFFBOilMillValue is a separate call for its value.
        /// </summary>
        public void DeleteFFBOilMill(int FFBOilMillID)
        {
            supplierAccess.DeleteFFBOilMill(FFBOilMillID);
        }
        public void DeleteFFBOilMillValue(int FFBOilMillID)
        {
            supplierAccess.DeleteFFBOilMillValue(FFBOilMillID);
        }
        /// <summary>
        /// Deletes the collection center row only; DeleteFFBCollectionCenterValue is a separate
        /// call for its value.
        /// </summary>
        public void DeleteFFBCollectionCenter(int FFBCollectionCenterID)
        {
            supplierAccess.DeleteFFBCollectionCenter(FFBCollectionCenterID);
        }
        public void DeleteFFBCollectionCenterValue(int FFBCollectionCenterID)
        {
            supplierAccess.DeleteFFBCollectionCenterValue(FFBCollectionCenterID);
        }
        public void DeleteFFBCropProduction(int SupplierListID)
        {
            supplierAccess.DeleteFFBCropProduction(SupplierListID);
        }

        public void UpdateFFBOilMill(FFBSupplierOilMillModel model)
        {
            supplierAccess.UpdateFFBOilMill(model);
        }
        public void UpdateFFBOilMillValue(FFBSupplierOilMillModel model)
        {
            supplierAccess.UpdateFFBOilMillValue(model);
        }

        public void UpdateFFBCollectionCenter(FFBSupplierCollectionCenterModel model)
        {
            supplierAccess.UpdateFFBCollectionCenter(model);
        }
        public void UpdateFFBCollectionCenterValue(FFBSupplierCollectionCenterModel model)
        {
            supplierAccess.UpdateFFBCollectionCenterValue(model);
        }
        public void UpdateFFBCropProduction(FFBSupplierCropProductionModel model)
        {
            supplierAccess.UpdateFFBCropProduction(model);
        }

        //insert new colume
        public void AlterPlantingDataTableAddUserSelectedLUCColumn()
        {
            // Changes the database schema rather than data; it is forwarded like any other call
            // and adds no guard against being run twice.
            supplierAccess.AlterPlantingDataTableAddUserSelectedLUCColumn();
        }
        //alter the tables
        public void AlterGroupTable()
        {
            // Another schema change, forwarded unchanged to the access layer.
            supplierAccess.AlterGroupTable();
        }
        public void UpdateOutgrowerSupplier(SupplierModel model)
        {
            supplierAccess.UpdateOutgrowerSupplier(model);
        }

        public void InsertPlantingData(FFBSupplierPlantingDataModel model)
        {
            supplierAccess.InsertPlantingData(model);
        }

        public void DeletePlantingData(int SupplierListID)
        {
            supplierAccess.DeletePlantingData(SupplierListID);
        }

        public void UpdatePlantingData(FFBSupplierPlantingDataModel model)
        {
            supplierAccess.UpdatePlantingData(model);
        }

        /// <summary>
        /// Updates the comment and the land-use figure together in one call, keyed by supplier list
        /// ID.
        /// </summary>
        public void UpdateUserComment(int SupplierListID, string UserComment,double ofLandUse)
        {
            supplierAccess.UpdateUserComment(SupplierListID, UserComment,ofLandUse);
        }

        /// <summary>
        /// Method to delete the planting data by ID.
        /// </summary>
        /// <param name="id"></param>
        public void deletePlantingDataById(int id)
        {
            // Named in lower camel case, unlike its neighbours, and forwards to
            // DeletePlantingDataById; removes one row by its own ID, whereas DeletePlantingData
            // takes a supplier list ID.
            supplierAccess.DeletePlantingDataById(id);
        }

        public void InsertFertiliserSource(FFBSupplierFertiliserSourceModel  model)
        {
            supplierAccess.InsertFertiliserSource(model);
        }
        public void DeleteFertiliserSource(int FertiliserSourceID)
        {
            supplierAccess.DeleteFertiliserSource(FertiliserSourceID);
        }
        public void UpdateFertiliserSource(FFBSupplierFertiliserSourceModel model)
        {
            supplierAccess.UpdateFertiliserSource(model);
        }


        public void InsertFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model)
        {
            supplierAccess.InsertFertiliserConsumption(model);
        }
        public void InsertFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model)
        {
            supplierAccess.InsertFertiliserConsumptionValue(model);
        }
        /// <summary>
        /// Takes the whole model, so the keys used for the delete are chosen in the access layer.
        /// </summary>
        public void DeleteFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model)
        {
            supplierAccess.DeleteFertiliserConsumption(model);
        }
        public void DeleteFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model)
        {
            supplierAccess.DeleteFertiliserConsumptionValue(model);
        }
        public void UpdateFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model)
        {
            supplierAccess.UpdateFertiliserConsumption(model);
        }
        public void UpdateFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model)
        {
            supplierAccess.UpdateFertiliserConsumptionValue(model);
        }


        public void InsertFieldFuel(FFBSupplierFieldFuelModel model)
        {
            supplierAccess.InsertFieldFuel(model);
        }
        public void InsertFieldFuelValue(FFBSupplierFieldFuelModel model)
        {
            supplierAccess.InsertFieldFuelValue(model);
        }
        public void DeleteFieldFuel(FFBSupplierFieldFuelModel model)
        {
            supplierAccess.DeleteFieldFuel(model);
        }
        /// <summary>
        /// Clear and Delete are separate operations in the access layer; this service only picks
        /// which one runs.
        /// </summary>
        public void ClearFieldFuel(FFBSupplierFieldFuelModel model)
        {
            supplierAccess.ClearFieldFuel(model);
        }
        public void ClearFieldFuelValue(FFBSupplierFieldFuelModel model)
        {
            supplierAccess.ClearFieldFuelValue (model);
        }
        public void DeleteFieldFuelValue(FFBSupplierFieldFuelModel model)
        {
            supplierAccess.DeleteFieldFuelValue(model);
        }
        public void UpdateFieldFuel(FFBSupplierFieldFuelModel model)
        {
            supplierAccess.UpdateFieldFuel(model);
        }
        public void UpdateFieldFuelValue(FFBSupplierFieldFuelModel model)
        {
            supplierAccess.UpdateFieldFuelValue(model);
        }

        /// <summary>
        /// Takes plain ints rather than a model; the caller supplies the new row ID.
        /// </summary>
        public void InsertCropSequestrationProfile(int CropSequestrationID, int SupplierListID, int SequestrationProfile)
        {
            supplierAccess.InsertCropSequestrationProfile(CropSequestrationID, SupplierListID, SequestrationProfile);
        }
        public void DeleteCropSequestrationProfile(int SupplierListID)
        {
            supplierAccess.DeleteCropSequestrationProfile(SupplierListID);
        }

        /// <summary>
        /// The caller supplies the ConservationID as well as the two computed values.
        /// </summary>
        public void InsertConservation(int ConservationID, int SupplierListID, double Calculation, double MeanCSeq)
        {
            supplierAccess.InsertConservation(ConservationID, SupplierListID, Calculation, MeanCSeq);
        }
        public void DeleteConservation(int SupplierListID)
        {
            supplierAccess.DeleteConservation(SupplierListID);
        }

        /// <summary>
        /// Paired with DeleteSummary, which removes summaries by supplier list ID.
        /// </summary>
        public void InsertSummary(FFBSummaryModel model)
        {
            supplierAccess.InsertSummary(model);
        }
        public void DeleteSummary(int SupplierListID)
        {
            supplierAccess.DeleteSummary(SupplierListID);
        }
    }
}
