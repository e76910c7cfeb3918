/*
 * Declares the supplier data-access contract, built almost entirely around int keys: SupplierID,
 * SupplierListID, MillID and MillAssessmentID. Reads come back in three shapes: an untyped
 * DataTable, a typed list or a single model object. Many queries have the same key in both the
 * DataTable and the typed form. Writes return void and take either a model or an ID, so a failed
 * write can reach the caller only as an exception. The supplier record is split into several parts
 * that all take the same SupplierModel. Inputs under a supplier list pair a main row with a
 * "Value" row, and both are written from one model instance.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.DataAccess
{
    public interface ISupplierAccess
    {
        /// <summary>
        /// Keyed by the supplier-list ID, not the supplier ID. The interface keeps these two keys
        /// apart throughout: GetSupplierBySupplierId reads by one and GetSupplierListBySupplierID
        /// maps from it.
        /// </summary>
        DataTable GetPlantingDataBySupplierList(int SupplierListID);
        int GetMaxSupplierID();
        DataTable GetSupplierBySupplierId(int SupplierID);
        DataTable GetCropproductionBySupplierList(int SupplierListID);
        int GetMaxSupplierListID();
        /// <summary>
        /// Takes the same MillAssessmentID as GetListSupplierAsList. The only difference is the
        /// result shape: a DataTable here, SupplierGrid objects there.
        /// </summary>
        DataTable GetListSupplier(int MillAssessmentID);
        DataTable GetSupplierMainDataByMillAssessment(int MillAssessmentID);
        List<FFBSupplierFertiliserConsumptionModel> GetFertiliserConsumptionAsList(int SupplierListID, int FertiliserGroupID);
        /// <summary>
        /// Unlike GetFertiliserSource, which takes only a MillID, the list form also takes a
        /// supplierListId. The two can therefore return different rows for the same mill.
        /// </summary>
        List<FFBSupplierFertiliserSourceModel> GetFertiliserSourceAsList(int MillID, int supplierListId);
        /// <summary>
        /// Takes the same four keys as GetCropSequestrationList. GetCropSequestrationListOption2
        /// and GetCropSequestrationCalculationSheet drop MillID and take only three.
        /// </summary>
        List<CropSequestrationGridVM> GetCropSequestrationListAsList(int SupplierListID, int StartingYear, int ProfileID, int MillID);
        List<FFBSupplierFieldFuelModel> GetFieldFuelAsList(int SupplierListID);
        List<FFBSupplierOilMillModel> GetFFBOilMillListAsList(int SupplierListID);
        /// <summary>
        /// The argument order is supplierId then millId, the same as GetDataSupplierByID. The
        /// signature requires both keys to produce the single SupplierModel.
        /// </summary>
        SupplierModel GetDataSupplierByIDAsObject(int supplierId, int millId);
        FFBSupplierCollectionCenterModel GetFFBCollectionCenterDetailAsObj(int FFBCollectionCenterID);
        List<FFBSupplierCollectionCenterModel> GetFFBCollectionCenterListAsList(int SupplierListID);
        DataTable GetDataSupplierByID(int SupplierID, int MillID);
        DataTable GetDetailSupplierForFFBSupplierDraftReport(int SupplierListID);
        DataTable GetSupplierListBySupplierID(int SupplierID);
        List<SupplierGrid> GetListSupplierAsList(int MillAssessmentID);
        FFBSupplierOilMillModel GetFFBOilMillDetailAsObj(int FFBOilMillID);
        /// <summary>
        /// Returns a double keyed by supplier ID. Crop production tables, by contrast, are read by
        /// supplier-list ID through GetFFBCropProduction.
        /// </summary>
        double GetFFBProductionValue(int supplierId);
        int GetMaxFFBOilMillID();
        int GetMaxFFBCollectionCenterID();
        DataTable GetFFBOilMillList(int SupplierListID);
        DataTable GetFFBOilMillDetail(int FFBOilMillID);
        DataTable GetFFBCollectionCenterList(int SupplierListID);
        DataTable GetFFBCollectionCenterDetail(int FFBCollectionCenterID);
        DataTable GetFFBCropProduction(int SupplierListID);
        DataTable GetOutgrowerSupplierDetail(int SupplierListID, int AssesmentId);
        /// <summary>
        /// These deletes use different keys. Oil mills, collection centres and field fuel go by
        /// supplier-list ID, planting data by a row id, and fertiliser by a source ID.
        /// </summary>
        void DeleteFFBOilMillBySupplierList(int supplierListId);
        void DeleteFFBCollectionCenterBySupplierList(int supplierListId);
        void DeletePlantingDataById(int id);
        void DeleteFFBFertilizer(int sourceId);
        void DeleteFFBFieldFuelBySupplierList(int supplierListId);
        DataTable GetConservationTypeList();
        DataTable GetConservationTypeByTypeName(string TypeName);
        /// <summary>
        /// Takes the type ID as a string, unlike the int IDs used elsewhere, so a caller holding an
        /// int must convert it first.
        /// </summary>
        DataTable GetConservationTypeByTypeID(string TypeID);
        int GetMaxPlantingDataID();
        /// <summary>
        /// Needs an assessment year as well as the supplier-list ID.
        /// GetPlantingDataCalculationSheet takes the same two values in the opposite order, with
        /// StartingYear first.
        /// </summary>
        DataTable GetPlantingDataList(int SupplierListID, int assessmentYear);
        double GetPlantedArea(int SupplierListID);
        int GetMaxFertiliserSourceID();
        DataTable GetFertiliserSource(int MillID);
        DataTable GetFertiliserSourceID(int sourceID);
        int GetMaxFertiliserConsumptionID();
        DataTable GetFertiliserConsumption(int SupplierListID, int FertiliserGroupID);
        /// <summary>
        /// Despite the plural name, returns a single int for one fertiliser source ID.
        /// </summary>
        int GetFertiliserConsumptions(int fertiliserSourceID);
        int GetMaxFieldFuelID();
        DataTable GetFieldFuel(int SupplierListID);
        DataTable GetPeatManagementList(int SupplierListID);
        int GetMaxCropSequestrationID();
        /// <summary>
        /// Returns the profile as a string, while InsertCropSequestrationProfile takes it as an
        /// int. Code that reads the value back and stores it again must parse it in between.
        /// </summary>
        string GetSequestrationProfile(int SupplierListID);
        DataTable GetCropSequestrationList(int SupplierListID, int StartingYear, int ProfileID, int MillID);
        DataTable GetCropSequestrationListOption2(int SupplierListID, int StartingYear, int ProfileID);
        double GetLanduseEmissionFromSequestrationProfile(int SupplierListID);
        int GetMaxConservationID();
        DataTable GetConservation(int SupplierListID);
        int GetMaxFFBSummaryID();
        DataTable GetPlantingDataCalculationSheet(int StartingYear, int SupplierListID);
        /// <summary>
        /// Three fertiliser calculation-sheet queries share one signature, each returning its own
        /// DataTable for the same supplier list. Callers must choose the variant whose columns they
        /// read.
        /// </summary>
        DataTable GetFertiliserCalculationSheet(int SupplierListID);
        DataTable GetFertiliserCalculationSheet2(int SupplierListID);
        DataTable GetFertiliserCalculationSheet3(int SupplierListID);
        DataTable GetPeatN2O(int SupplierListID);
        DataTable GetFuelCalculationSheet(int SupplierListID);
        DataTable GetPeatManagementCalculationSheet(int SupplierListID);
        DataTable GetCropSequestrationCalculationSheet(int SupplierListID, int StartingYear, int ProfileID);
        DataTable GetConservationCalculationSheet(int SupplierListID);

        /// <summary>
        /// Neither this member nor AlterGroupTable takes arguments or returns a value, so an
        /// implementation receives nothing from the caller to act on.
        /// </summary>
        void AlterPlantingDataTableAddUserSelectedLUCColumn();

        void AlterGroupTable();

        /// <summary>
        /// Insert and update each come in four parts: Supplier, SupplierList,
        /// SupplierProductionValue and MillSupplier. All four take the same SupplierModel, so one
        /// populated model can be passed to each part the caller needs.
        /// </summary>
        void InsertTableSupplier(SupplierModel supplierModel);
        void InsertTableSupplierList(SupplierModel supplierModel);
        void InsertTableSupplierProductionValue(SupplierModel supplierModel);
        void InsertTableMillSupplier(SupplierModel supplierModel);
        void UpdateTableSupplier(SupplierModel supplierModel);
        void UpdateTableSupplierList(SupplierModel supplierModel);
        void UpdateTableSupplierProductionValue(SupplierModel supplierModel);
        void UpdateTableMillSupplier(SupplierModel supplierModel);
        /// <summary>
        /// This is the only supplier-level delete, and it is given only the supplier ID.
        /// </summary>
        void DeleteSupplierBySupplierID(int SupplierID);
        /// <summary>
        /// Oil mills and collection centres each pair a main insert with a Value insert that takes
        /// the same model. The update and delete methods below follow the same pairing, but the
        /// deletes take only the int ID.
        /// </summary>
        void InsertFFBOilMill(FFBSupplierOilMillModel model);
        void InsertFFBOilMillValue(FFBSupplierOilMillModel model);
        void InsertFFBCollectionCenter(FFBSupplierCollectionCenterModel model);
        void InsertFFBCollectionCenterValue(FFBSupplierCollectionCenterModel model);
        void InsertFFBCropProduction(FFBSupplierCropProductionModel model);
        void DeleteFFBOilMill(int FFBOilMillID);
        void DeleteFFBOilMillValue(int FFBOilMillID);
        void DeleteFFBCollectionCenter(int FFBCollectionCenterID);
        void DeleteFFBCollectionCenterValue(int FFBCollectionCenterID);
        /// <summary>
        /// Crop production is deleted by supplier-list ID. Oil mills and collection centres, by
        /// contrast, are deleted by their own IDs.
        /// </summary>
        void DeleteFFBCropProduction(int SupplierListID);
        void UpdateFFBOilMill(FFBSupplierOilMillModel model);
        void UpdateFFBOilMillValue(FFBSupplierOilMillModel model);
        void UpdateFFBCollectionCenter(FFBSupplierCollectionCenterModel model);
        void UpdateFFBCollectionCenterValue(FFBSupplierCollectionCenterModel model);
        void UpdateFFBCropProduction(FFBSupplierCropProductionModel model);
        void UpdateOutgrowerSupplier(SupplierModel model);
        void InsertPlantingData(FFBSupplierPlantingDataModel model);
        void DeletePlantingData(int SupplierListID);
        void UpdatePlantingData(FFBSupplierPlantingDataModel model);
        /// <summary>
        /// Writes a comment string and a double for one supplier list as separate arguments, not
        /// through a model.
        /// </summary>
        void UpdateUserComment(int SupplierListID, string UserComment, double ofLandUse);
        void InsertFertiliserSource(FFBSupplierFertiliserSourceModel model);
        /// <summary>
        /// Deletes by MillID, the same key GetFertiliserSource reads by. Removing a single source
        /// goes through DeleteFFBFertilizer with a sourceId instead.
        /// </summary>
        void DeleteFertiliserSource(int MillID);
        void UpdateFertiliserSource(FFBSupplierFertiliserSourceModel model);
        void InsertFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model);
        void InsertFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model);
        /// <summary>
        /// Fertiliser consumption deletes take the whole model rather than an ID, so the caller
        /// needs a populated model to remove rows.
        /// </summary>
        void DeleteFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model);
        void DeleteFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model);
        void UpdateFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model);
        void UpdateFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model);
        void InsertFieldFuel(FFBSupplierFieldFuelModel model);
        void InsertFieldFuelValue(FFBSupplierFieldFuelModel model);
        void DeleteFieldFuel(FFBSupplierFieldFuelModel model);
        /// <summary>
        /// Field fuel has both Delete and Clear forms, each with a Value counterpart, and all four
        /// take the same FFBSupplierFieldFuelModel. DeleteFFBFieldFuelBySupplierList offers a
        /// further route keyed only by supplier-list ID.
        /// </summary>
        void ClearFieldFuel(FFBSupplierFieldFuelModel model);
        void ClearFieldFuelValue(FFBSupplierFieldFuelModel model);
        void DeleteFieldFuelValue(FFBSupplierFieldFuelModel model);
        void UpdateFieldFuel(FFBSupplierFieldFuelModel model);
        void UpdateFieldFuelValue(FFBSupplierFieldFuelModel model);
        /// <summary>
        /// The caller passes the new row's ID as the first argument, along with the supplier list
        /// and the profile as an int.
        /// </summary>
        void InsertCropSequestrationProfile(int CropSequestrationID, int SupplierListID, int SequestrationProfile);
        void DeleteCropSequestrationProfile(int SupplierListID);
        /// <summary>
        /// Also takes its row ID from the caller, followed by the supplier list and two double
        /// values.
        /// </summary>
        void InsertConservation(int ConservationID, int SupplierListID, double Calculation, double MeanCSeq);
        void DeleteConservation(int SupplierListID);
        /// <summary>
        /// The summary insert takes a model, while its delete is keyed only by supplier list.
        /// </summary>
        void InsertSummary(FFBSummaryModel model);
        void DeleteSummary(int SupplierListID);
    }
}
