/*
 * Declares data access for suppliers and the per-supplier-list records beneath them: planting
 * data, oil mills, collection centres, crop production, fertiliser, field fuel, peat, crop
 * sequestration, conservation and summaries, plus calculation-sheet queries. Most records are
 * keyed by a supplier-list ID, while supplier lookups and fertiliser sources also take a mill ID.
 * Many queries come in pairs, one returning a DataTable and one a typed list or object. Many
 * writes come in pairs that store an entity and its values from the same model, and the interface
 * fixes no order between them.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.DataService
{
    public interface ISupplierService
    {
        DataTable GetPlantingDataBySupplierList(int SupplierListID);

        int GetMaxSupplierID();

        DataTable GetSupplierBySupplierId(int SupplierID);

        DataTable GetCropproductionBySupplierList(int SupplierListID);

        int GetMaxSupplierListID();

        DataTable GetListSupplier(int MillAssessmentID);

        DataTable GetSupplierMainDataByMillAssessment(int MillAssessmentID);

        /// <summary>
        /// Takes the same parameters as GetCropSequestrationList further down; this variant returns
        /// typed grid rows instead of a DataTable.
        /// </summary>
        List<CropSequestrationGridVM> GetCropSequestrationListAsList(int SupplierListID, int StartingYear, int ProfileID, int MillID);

        List<FFBSupplierFieldFuelModel> GetFieldFuelAsList(int SupplierListID);

        List<FFBSupplierFertiliserConsumptionModel> GetFertiliserConsumptionAsList(int SupplierListID, int FertiliserGroupID);

        /// <summary>
        /// Unlike GetFertiliserSource, which takes only a mill ID, this list form also takes a
        /// supplier-list ID.
        /// </summary>
        List<FFBSupplierFertiliserSourceModel> GetFertiliserSourceAsList(int MillID, int supplierListId);

        List<FFBSupplierOilMillModel> GetFFBOilMillListAsList(int SupplierListID);

        /// <summary>
        /// Typed counterpart of GetDataSupplierByID, taking the same supplier and mill IDs.
        /// </summary>
        SupplierModel GetDataSupplierByIDAsObject(int supplierId, int millId);

        DataTable GetDataSupplierByID(int SupplierID, int MillID);

        DataTable GetDetailSupplierForFFBSupplierDraftReport(int SupplierListID);

        DataTable GetSupplierListBySupplierID(int SupplierID);

        FFBSupplierOilMillModel GetFFBOilMillDetailAsObj(int FFBOilMillID);

        List<SupplierGrid> GetListSupplierAsList(int MillAssessmentID);

        FFBSupplierCollectionCenterModel GetFFBCollectionCenterDetailAsObj(int FFBCollectionCenterID);

        /// <summary>
        /// Keyed by supplier ID, whereas GetPlantedArea and most other per-supplier values here are
        /// keyed by supplier-list ID.
        /// </summary>
        double GetFFBProductionValue(int supplierId);

        List<FFBSupplierCollectionCenterModel> GetFFBCollectionCenterListAsList(int SupplierListID);

        int GetMaxFFBOilMillID();

        int GetMaxFFBCollectionCenterID();

        DataTable GetFFBOilMillList(int SupplierListID);

        DataTable GetFFBOilMillDetail(int FFBOilMillID);

        DataTable GetFFBCollectionCenterList(int SupplierListID);

        DataTable GetFFBCollectionCenterDetail(int FFBCollectionCenterID);

        DataTable GetFFBCropProduction(int SupplierListID);

        /// <summary>
        /// These bulk deletes remove by supplier-list ID, while DeleteFFBOilMill and
        /// DeleteFFBCollectionCenter further down remove one record by its own ID.
        /// </summary>
        void DeleteFFBOilMillBySupplierList(int supplierListId);

        void DeleteFFBCollectionCenterBySupplierList(int supplierListId);

        DataTable GetOutgrowerSupplierDetail(int SupplierListID, int assesmentId);

        void deletePlantingDataById(int id);

        void DeleteFFBFertilizer(int sourceId);

        void DeleteFFBFieldFuelBySupplierList(int supplierListId);

        DataTable GetConservationTypeList();

        DataTable GetConservationTypeByTypeName(string TypeName);

        /// <summary>
        /// Takes the type ID as a string, unlike the integer IDs used everywhere else in this
        /// interface.
        /// </summary>
        DataTable GetConservationTypeByTypeID(string TypeID);

        int GetMaxPlantingDataID();

        DataTable GetPlantingDataList(int SupplierListID, int assessmentYear);

        double GetPlantedArea(int SupplierListID);

        int GetMaxFertiliserSourceID();

        DataTable GetFertiliserSource(int MillID);

        DataTable GetFertiliserSourceID(int sourceID);

        int GetMaxFertiliserConsumptionID();

        DataTable GetFertiliserConsumption(int SupplierListID, int FertiliserGroupID);

        /// <summary>
        /// Returns an int and takes a fertiliser source ID; do not confuse it with
        /// GetFertiliserConsumption above, which returns a DataTable for a supplier list and
        /// fertiliser group.
        /// </summary>
        int GetFertiliserConsumptions(int FertiliserSourceID);

        int GetMaxFieldFuelID();

        DataTable GetFieldFuel(int SupplierListID);

        DataTable GetPeatManagementList(int SupplierListID);

        int GetMaxCropSequestrationID();

        string GetSequestrationProfile(int SupplierListID);

        DataTable GetCropSequestrationList(int SupplierListID, int StartingYear, int ProfileID, int MillID);

        double GetLanduseEmissionFromSequestrationProfile(int SupplierListID);

        int GetMaxConservationID();

        DataTable GetConservation(int SupplierListID);

        int GetMaxFFBSummaryID();

        #region Function Get data each tab, 
        /// <summary>
        /// Calculation-sheet queries, one per tab, all keyed by supplier-list ID. The planting
        /// sheet takes the starting year as its first argument, while the crop sequestration sheet
        /// takes it second, after the supplier-list ID. Because both are plain ints, swapped
        /// positional arguments would compile without error.
        /// </summary>
        DataTable GetPlantingDataCalculationSheet(int StartingYear, int SupplierListID);

        DataTable GetFertiliserCalculationSheet(int SupplierListID);

        DataTable GetFertiliserCalculationSheet2(int SupplierListID);

        DataTable GetFertiliserCalculationSheet3(int SupplierListID);

        DataTable GetPeatN2O(int SupplierListID);

        DataTable GetFuelCalculationSheet(int SupplierListID);

        DataTable GetPeatManagementCalculationSheet(int SupplierListID);

        DataTable GetCropSequestrationCalculationSheet(int SupplierListID, int StartingYear, int ProfileID);

        DataTable GetConservationCalculationSheet(int SupplierListID);

        #endregion
        void AlterPlantingDataTableAddUserSelectedLUCColumn();

        void AlterGroupTable();

        /// <summary>
        /// A supplier is written through four calls, one per table, that all take the same
        /// SupplierModel; the four update methods below mirror them.
        /// </summary>
        void InsertTableSupplier(SupplierModel supplierModel);

        void InsertTableSupplierList(SupplierModel supplierModel);

        void InsertTableSupplierProductionValue(SupplierModel supplierModel);

        void InsertTableMillSupplier(SupplierModel supplierModel);

        void UpdateTableSupplier(SupplierModel supplierModel);

        void UpdateTableSupplierList(SupplierModel supplierModel);

        void UpdateTableSupplierProductionValue(SupplierModel supplierModel);

        void UpdateTableMillSupplier(SupplierModel supplierModel);

        void DeleteSupplierBySupplierID(int SupplierID);

        /// <summary>
        /// Oil mill, collection centre, fertiliser consumption and field fuel each have a main
        /// write and a matching Value write taking the same model; nothing in the signatures fixes
        /// which runs first.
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

        void UpdateUserComment(int SupplierListID, string UserComment, double ofLandUse);

        void InsertFertiliserSource(FFBSupplierFertiliserSourceModel model);

        void UpdateFertiliserSource(FFBSupplierFertiliserSourceModel model);

        /// <summary>
        /// Keyed by a mill ID, the same key GetFertiliserSource reads by, rather than by a
        /// fertiliser source ID.
        /// </summary>
        void DeleteFertiliserSource(int MillID);

        void InsertFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model);

        void InsertFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model);

        void DeleteFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model);

        void DeleteFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model);

        void UpdateFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model);

        void UpdateFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model);

        void InsertFieldFuel(FFBSupplierFieldFuelModel model);

        void InsertFieldFuelValue(FFBSupplierFieldFuelModel model);

        void DeleteFieldFuel(FFBSupplierFieldFuelModel model);

        void DeleteFieldFuelValue(FFBSupplierFieldFuelModel model);

        /// <summary>
        /// The Clear variants take the same field-fuel model as the Delete variants above; the
        /// signatures do not distinguish them further.
        /// </summary>
        void ClearFieldFuel(FFBSupplierFieldFuelModel model);

        void ClearFieldFuelValue(FFBSupplierFieldFuelModel model);

        void UpdateFieldFuel(FFBSupplierFieldFuelModel model);

        void UpdateFieldFuelValue(FFBSupplierFieldFuelModel model);

        /// <summary>
        /// The record ID is passed in by the caller rather than returned, since the method is void;
        /// InsertConservation below follows the same pattern.
        /// </summary>
        void InsertCropSequestrationProfile(int CropSequestrationID, int SupplierListID, int SequestrationProfile);

        void DeleteCropSequestrationProfile(int SupplierListID);

        void InsertConservation(int ConservationID, int SupplierListID, double Calculation, double MeanCSeq);

        void DeleteConservation(int SupplierListID);

        /// <summary>
        /// Summaries are inserted from a whole FFBSummaryModel but deleted by supplier-list ID
        /// alone.
        /// </summary>
        void InsertSummary(FFBSummaryModel model);

        void DeleteSummary(int SupplierListID);
    }
}
