/*
 * Computes and stores an emissions summary for each supplier list. saveSupplierSummaryata walks
 * the supplier lists in an integration payload and looks up each supplier's assessment year,
 * assessment ID and FFB production value. It hands these to saveSuppSummaryForce, which loads
 * planting data and the supplier record and sums planted and conservation areas. For each emission
 * source, that method gets a total, a per-hectare, a per-tonne and a mill-allocated figure from
 * FFBSupplierFormula and builds grid rows. supSummerySave then replaces the stored summary rows
 * for the list. Failures are printed per list, so one bad list does not stop the others.
 */
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.ORMMapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarveLin.Data.DataModel.WebIntegration;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataModel;
using WELVIRIO.Constants;
using System.Windows;


namespace WELVIRIO.Helpers
{
    public class SupplierSummarySaver
    {

        /// <summary>
        /// Shared by the loop in saveSupplierSummaryata and by saveSuppSummaryForce.
        /// saveSuppSummaryForce replaces the three service instances on each call but keeps
        /// fFBSupplierFormula.
        /// </summary>
        private SupplierService supplierService;
        private MillService millService;
        private AssessmentService assessmentService;
        /// <summary>
        /// One formula instance supplies every emission figure and the allocation percentage.
        /// </summary>
        private FFBSupplierFormula fFBSupplierFormula;

        public SupplierSummarySaver()
        {
            supplierService = new SupplierService();
            millService = new MillService();
            assessmentService = new AssessmentService();
            fFBSupplierFormula = new FFBSupplierFormula();

        }

        /// <summary>
        /// Each item needs its supplier, millAssessment and mill references set. A null anywhere in
        /// that chain, or an id that int.Parse rejects, throws inside the per-list try, and only
        /// that list is skipped.
        /// </summary>
        public void saveSupplierSummaryata(ZenberelDesktopIntegrationVM zenberelDesktopIntegrationVM)
        {
            foreach (SupplierList dataList in zenberelDesktopIntegrationVM.supplierList)
            {
                try
                {
                    // All lookups here use ids parsed from the text form of the payload values.
                    DataTable cropProductionDataList = supplierService.GetCropproductionBySupplierList(int.Parse(dataList.id.ToString()));
                    DataTable supplierDataList = supplierService.GetSupplierBySupplierId(int.Parse(dataList.supplier.id.ToString()));

                    double ffbcropProduction = 0;
                    int assessmentYear = 0;
                    int assessmentId = 0;

                    // This production value drives the allocation percentage. Without a complete
                    // dataset it also scales the total emission.
                    double ffbSupplierProductionValue = supplierService.GetFFBProductionValue(int.Parse(dataList.supplier.id.ToString()));

                    // Sums FFBCropProduction over all rows, counting DBNull as 0. For example,
                    // rows 120, null and 80 give 200.
                    foreach (DataRow row in cropProductionDataList.Rows)
                    {
                        ffbcropProduction += row["FFBCropProduction"] != DBNull.Value ? double.Parse(row["FFBCropProduction"].ToString()) : 0;
                    }

                    // Each row overwrites both values, so with several rows the last one wins.
                    // With no rows both stay 0, and 0 is passed on as the assessment ID and year.
                    foreach (DataRow row in supplierDataList.Rows)
                    {
                        assessmentYear = row["AssessmentYear"] != DBNull.Value ? int.Parse(row["AssessmentYear"].ToString()) : 0;
                        assessmentId = row["AssessmentID"] != DBNull.Value ? int.Parse(row["AssessmentID"].ToString()) : 0;
                    }

                    // The year read here arrives as assessmentYearMethod. saveSuppSummaryForce
                    // also looks up its own year from the assessment ID.
                    saveSuppSummaryForce(int.Parse(dataList.id.ToString()), int.Parse(dataList.supplier.id.ToString()), int.Parse(dataList.supplier.millAssessment.mill.id.ToString()), assessmentId, assessmentYear , ffbSupplierProductionValue);
                }
                catch(Exception e)
                {
                    // Only the message is printed; the stack trace is dropped, and the loop
                    // continues with the next supplier list.
                    Console.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// save supplier summary data
        /// </summary>

        public void saveSuppSummaryForce(int supplierListId, int supplierId, int millId, int assessmentIDMethod, int assessmentYearMethod , double ffbSupplierProductionValue)
        {
            // An exception from any lookup, formula or save in this block is printed to the
            // console and is not passed back to the caller.
            try
            {
                // The area totals start at 0 and are filled only in the complete-dataset branch,
                // so they stay 0 otherwise.
                double oilPlantedLanPeat = 0;
                double oilPlantedLanMnrl = 0;
                double totalOilPalmPlantedArea = 0;
                double totalForestedCon = 0;
                double totalNonForestedCon = 0;
                double fFBSuppliedToThisMill = 0;
                double fFBProducedByThisPlantation = 0;
                double fFBProductionPerHectarage = 0;
                double allocatedPercent = 0;

                List<SupplierPlantedDataSummaryVM> supplierPlantedDataSummaryVMList = new List<SupplierPlantedDataSummaryVM>();
                // Planting rows for the list; their PlantedArea, pMineral, pPeat, ConservationType
                // and ConservationHa feed the area totals below.
                List<SupplierPlantingDataVM> supplierPlantingDataVMList = PlantingDataMapper.Convert2(supplierService.GetPlantingDataBySupplierList(supplierListId));
                // The supplier record decides the branch through CompleteDatasetForOutgrower and
                // supplies SupplierProduction and TotaltCO2etFFB. If it comes back null, the first
                // property read throws and is caught below.
                SupplierModel supplierModel = supplierService.GetDataSupplierByIDAsObject(supplierId, millId);

                supplierService = new SupplierService();
                millService = new MillService();
                assessmentService = new AssessmentService();

                int supplierListID = supplierListId;
                // This year comes from the assessment ID and mill and is used only for crop
                // sequestration. The mill lookup and land conversion use assessmentYearMethod from
                // the caller instead.
                int assessmentYear = assessmentService.GetAssesmentYearById(assessmentIDMethod, millId);
                int millIDMethod = millId;
                // The mill row for the given year supplies the PalmGHGOption that becomes
                // assessmentMode.
                DataRow millDetails = millService.GetMillDetailByID(millIDMethod, assessmentYearMethod);

                // Stays 0 when no mill row is found or PalmGHGOption is empty. It is passed only
                // to LandConversion.
                int assessmentMode = 0;

                if (millDetails != null)
                {
                    if (millDetails["PalmGHGOption"] != null && millDetails["PalmGHGOption"] != DBNull.Value)
                    {
                        // int.Parse on the text form throws on a non-integer value, which ends the
                        // whole calculation through the outer catch.
                        assessmentMode = int.Parse(millDetails["PalmGHGOption"].ToString());
                    }

                }
                // These rows are the ones persisted, and their order fixes the SummaryID each row
                // receives in supSummerySave.
                List<SupplierSummeryGridVM> supplierSummeryGridVMList = new List<SupplierSummeryGridVM>();
                fFBSuppliedToThisMill = supplierModel.SupplierProduction;
                // Taken from the first FFBCropProduction row of the list only, or 0 when there is
                // none.
                fFBProducedByThisPlantation = supTotalFFBProducedForSumeryForAuto(supplierListId);

                // A non-zero CompleteDatasetForOutgrower selects the detailed path, with area
                // totals and nine grid rows. A value of 0 selects a single Total row built from
                // the supplier's own tCO2e per tonne figure.
                if (supplierModel.CompleteDatasetForOutgrower != 0)
                {
                    //1.set planted lands and plantation details
                    foreach (SupplierPlantingDataVM pl in supplierPlantingDataVMList)
                    {
                        // Soil shares are percentages of each planting's area. For example, 100 Ha
                        // with pMineral 60 and pPeat 40 adds 60 Ha to mineral and 40 Ha to peat.
                        // The total grows by the full 100 Ha whether or not the shares add up to
                        // 100.
                        oilPlantedLanMnrl = oilPlantedLanMnrl + (pl.PlantedArea * pl.pMineral / 100);
                        oilPlantedLanPeat = oilPlantedLanPeat + (pl.PlantedArea * pl.pPeat / 100);
                        totalOilPalmPlantedArea = totalOilPalmPlantedArea + pl.PlantedArea;

                        // Only ConservationType 1 counts as forested; every other value, including
                        // 0, goes to the non-forested total.
                        if (pl.ConservationType == 1)
                        {
                            totalForestedCon = totalForestedCon + pl.ConservationHa;
                        }
                        else
                        {
                            totalNonForestedCon = totalNonForestedCon + pl.ConservationHa;
                        }
                    }

                    // Skipped for a zero planted area, which leaves the per-hectare value at 0;
                    // otherwise rounded to two places.
                    if (totalOilPalmPlantedArea != 0)
                    {
                        fFBProductionPerHectarage = Math.Round((fFBProducedByThisPlantation / totalOilPalmPlantedArea), 2);
                    }

                    // These five area rows are built only for a complete dataset. The three FFB
                    // rows after the branch are added in both cases.
                    supplierPlantedDataSummaryVMList.Add(new SupplierPlantedDataSummaryVM()
                    {
                        description = "Oil palm planted on mineral soil",
                        unit = "Ha",
                        value = Math.Round(oilPlantedLanMnrl, 2)
                    });
                    supplierPlantedDataSummaryVMList.Add(new SupplierPlantedDataSummaryVM()
                    {
                        description = "Oil palm planted on peat",
                        unit = "Ha",
                        value = Math.Round(oilPlantedLanPeat, 2)
                    });
                    supplierPlantedDataSummaryVMList.Add(new SupplierPlantedDataSummaryVM()
                    {
                        description = "Total oil palm planted area",
                        unit = "Ha",
                        value = Math.Round(totalOilPalmPlantedArea, 2)
                    });
                    supplierPlantedDataSummaryVMList.Add(new SupplierPlantedDataSummaryVM()
                    {
                        description = "Conservation area (Forested)",
                        unit = "Ha",
                        value = Math.Round(totalForestedCon, 2)
                    });
                    supplierPlantedDataSummaryVMList.Add(new SupplierPlantedDataSummaryVM()
                    {
                        description = "Conservation area (Non-Forested)",
                        unit = "Ha",
                        value = Math.Round(totalNonForestedCon, 2)
                    });
                }
                supplierPlantedDataSummaryVMList.Add(new SupplierPlantedDataSummaryVM()
                {
                    description = "FFB supplied to this mill",
                    unit = "t",
                    value = Math.Round(fFBSuppliedToThisMill, 2)
                });
                supplierPlantedDataSummaryVMList.Add(new SupplierPlantedDataSummaryVM()
                {
                    description = "FFB produced by this plantation",
                    unit = "t",
                    value = Math.Round(fFBProducedByThisPlantation, 2)
                });
                supplierPlantedDataSummaryVMList.Add(new SupplierPlantedDataSummaryVM()
                {
                    description = "FFB production per hectarage",
                    unit = "t",
                    value = Math.Round(fFBProducedByThisPlantation / totalOilPalmPlantedArea, 2)
                });

                // Computed once from the supplier's production value and this plantation's
                // production, then used for every Allocated figure in both branches.
                allocatedPercent = fFBSupplierFormula.AllocatedPercent(ffbSupplierProductionValue, fFBProducedByThisPlantation);

                // Each source below follows one pattern. A total comes from the formula class, and
                // per-hectare, per-tonne and allocated variants are derived from it by the
                // matching FFBSupplierFormula methods.
                if (supplierModel.CompleteDatasetForOutgrower != 0)
                {
                    //1.Land Conversion
                    double landConversion = fFBSupplierFormula.LandConversion(assessmentMode, supplierListId, Constants.Constants.APP_CROP_CYCLE_YEAR, assessmentYearMethod);
                    // Land conversion is the only source that depends on assessmentMode, the crop
                    // cycle constant and the caller's assessment year.
                    double landConversionPerHa = fFBSupplierFormula.LandConversionPerHa(landConversion, totalOilPalmPlantedArea);
                    double landConversionPerFFBProduced = fFBSupplierFormula.LandConversionPerFFBProduced(landConversion, fFBProducedByThisPlantation);
                    double landConversionAllocated = fFBSupplierFormula.LandConversionAllocated(landConversion, allocatedPercent);

                    //2.Crop Sequestration
                    double cropSequestration = fFBSupplierFormula.CropSequestration(assessmentYear, supplierListID, millIDMethod);
                    // Crop sequestration is the only source keyed by the year looked up from the
                    // assessment service.
                    double cropSequestrationPerHa = fFBSupplierFormula.CropSequestrationPerHa(cropSequestration, totalOilPalmPlantedArea);
                    double cropSequestrationPerFFBProduced = fFBSupplierFormula.CropSequestrationPerFFBProduced(cropSequestration, fFBProducedByThisPlantation);
                    double cropSequestrationAllocated = fFBSupplierFormula.CropSequestrationAllocated(cropSequestration, allocatedPercent);

                    //3.Mineral Manufacture Transport
                    double fertiliserMineralManufactureTransport = fFBSupplierFormula.FertiliserMineralManufactureTransport(supplierListID);
                    double fertiliserMineralManufactureTransportPerHa = fFBSupplierFormula.FertiliserMineralManufactureTransportPerHa(fertiliserMineralManufactureTransport, totalOilPalmPlantedArea);
                    double fertiliserMineralManufactureTransportPerFFBProduced = fFBSupplierFormula.FertiliserMineralManufactureTransportPerFFBProduced(fertiliserMineralManufactureTransport, fFBProducedByThisPlantation);
                    double fertiliserMineralManufactureTransportAllocated = fFBSupplierFormula.FertiliserMineralManufactureTransportAllocated(fertiliserMineralManufactureTransport, allocatedPercent);

                    //4.Mineral Application
                    double n2OFertiliserMineralApplication = fFBSupplierFormula.N2OFertiliserMineralApplication(supplierListID);
                    // Besides the combined N2O figure, the peat and fertiliser parts are fetched
                    // separately. The grid shows only the two parts, while the total below takes
                    // the combined figure.
                    double n2OFertiliserMineralApplicationForPeat = fFBSupplierFormula.N2OFertiliserMineralApplicationForPeat(supplierListID);
                    double n2OFertiliserMineralApplicationForFertilizer = fFBSupplierFormula.N2OFertiliserMineralApplicationForFertilizer(supplierListID);

                    // All three N2O values go through the same PerHa, PerFFBProduced and Allocated
                    // methods, so they are scaled the same way.
                    double n2OFertiliserMineralApplicationPerHa = fFBSupplierFormula.N2OFertiliserMineralApplicationPerHa(n2OFertiliserMineralApplication, totalOilPalmPlantedArea);
                    double n2OFertiliserMineralApplicationForPeatPerHa = fFBSupplierFormula.N2OFertiliserMineralApplicationPerHa(n2OFertiliserMineralApplicationForPeat, totalOilPalmPlantedArea);
                    double n2OFertiliserMineralApplicationForFertilizerPerHa = fFBSupplierFormula.N2OFertiliserMineralApplicationPerHa(n2OFertiliserMineralApplicationForFertilizer, totalOilPalmPlantedArea);

                    double n2OFertiliserMineralApplicationPerFFBProduced = fFBSupplierFormula.N2OFertiliserMineralApplicationPerFFBProduced(n2OFertiliserMineralApplication, fFBProducedByThisPlantation);
                    double n2OFertiliserMineralApplicationForPeatPerFFBProduced = fFBSupplierFormula.N2OFertiliserMineralApplicationPerFFBProduced(n2OFertiliserMineralApplicationForPeat, fFBProducedByThisPlantation);
                    double n2OFertiliserMineralApplicationForFertilizerPerFFBProduced = fFBSupplierFormula.N2OFertiliserMineralApplicationPerFFBProduced(n2OFertiliserMineralApplicationForFertilizer, fFBProducedByThisPlantation);

                    double n2OFertiliserMineralApplicationAllocated = fFBSupplierFormula.N2OFertiliserMineralApplicationAllocated(n2OFertiliserMineralApplication, allocatedPercent);
                    double n2OFertiliserMineralApplicationForPeatAllocated = fFBSupplierFormula.N2OFertiliserMineralApplicationAllocated(n2OFertiliserMineralApplicationForPeat, allocatedPercent);
                    double n2OFertiliserMineralApplicationForFertilizerAllocated = fFBSupplierFormula.N2OFertiliserMineralApplicationAllocated(n2OFertiliserMineralApplicationForFertilizer, allocatedPercent);

                    //5.Renewable Fuel Consumption
                    double fuelConsumption = fFBSupplierFormula.FuelConsumption(supplierListID);
                    double fuelConsumptionPerHa = fFBSupplierFormula.FuelConsumptionPerHa(fuelConsumption, totalOilPalmPlantedArea);
                    double fuelConsumptionPerFFBProduced = fFBSupplierFormula.FuelConsumptionPerFFBProduced(fuelConsumption, fFBProducedByThisPlantation);
                    double fuelConsumptionAllocated = fFBSupplierFormula.FuelConsumptionAllocated(fuelConsumption, allocatedPercent);

                    //6.Peat Oxidation
                    double peatOxidation = fFBSupplierFormula.PeatOxidation(supplierListID);
                    double peatOxidationPerHa = fFBSupplierFormula.PeatOxidationPerHa(peatOxidation, totalOilPalmPlantedArea);
                    double peatOxidationPerFFBProduced = fFBSupplierFormula.PeatOxidationPerFFBProduced(peatOxidation, fFBProducedByThisPlantation);
                    double peatOxidationAllocated = fFBSupplierFormula.PeatOxidationAllocated(peatOxidation, allocatedPercent);

                    //7.Sequestration
                    double sequestration = fFBSupplierFormula.SequestrationInConservationArea(supplierListID);
                    double sequestrationPerHa = fFBSupplierFormula.SequestrationInConservationAreaPerHa(sequestration, totalOilPalmPlantedArea);
                    double sequestrationPerFFBProduced = fFBSupplierFormula.SequestrationInConservationAreaPerFFBProduced(sequestration, fFBProducedByThisPlantation);
                    double sequestrationAllocated = fFBSupplierFormula.SequestrationInConservationAreaAllocated(sequestration, allocatedPercent);


                    //8.Totals
                    double totalEmmission = fFBSupplierFormula.TotalEmission(landConversion, cropSequestration, fertiliserMineralManufactureTransport, n2OFertiliserMineralApplication, fuelConsumption, peatOxidation, sequestration);
                    // The total above combines seven totals: land conversion, crop sequestration,
                    // fertiliser manufacture and transport, combined N2O, fuel, peat oxidation and
                    // conservation sequestration.
                    double totalEmmissionPerHa = fFBSupplierFormula.TotalEmissionPerHa(totalEmmission, totalOilPalmPlantedArea);
                    double totalEmmissionPerFFBProduced = fFBSupplierFormula.TotalEmissionPerFFBProduced(totalEmmission, fFBProducedByThisPlantation);
                    double totalEmmissionAllocated = fFBSupplierFormula.TotalEmissionAllocated(totalEmmission, allocatedPercent);

                    supplierSummeryGridVMList.Clear();

                    // Rows are added in a fixed order, land first and Total ninth. supSummerySave
                    // stores them as SummaryID 1 to 9 in this order, so reordering them changes
                    // the stored IDs.
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "Land Conservation",
                        totalEmmissiontCO2e = Math.Round(landConversion, 2),
                        co2ePerHa = Math.Round(landConversionPerHa, 2),
                        co2ePerT = Math.Round(landConversionPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(landConversionAllocated, 2)
                    });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "Crop Sequestration",
                        totalEmmissiontCO2e = Math.Round(cropSequestration, 2),
                        co2ePerHa = Math.Round(cropSequestrationPerHa, 2),
                        co2ePerT = Math.Round(cropSequestrationPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(cropSequestrationAllocated, 2)
                    });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "*CO2 Emmissions from Fertilizer",
                        totalEmmissiontCO2e = Math.Round(fertiliserMineralManufactureTransport, 2),
                        co2ePerHa = Math.Round(fertiliserMineralManufactureTransportPerHa, 2),
                        co2ePerT = Math.Round(fertiliserMineralManufactureTransportPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(fertiliserMineralManufactureTransportAllocated, 2)
                    });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "N2O Emmissions from Peat",
                        totalEmmissiontCO2e = Math.Round(n2OFertiliserMineralApplicationForPeat, 2),
                        co2ePerHa = Math.Round(n2OFertiliserMineralApplicationForPeatPerHa, 2),
                        co2ePerT = Math.Round(n2OFertiliserMineralApplicationForPeatPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(n2OFertiliserMineralApplicationForPeatAllocated, 2)
                    });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "N2O Emmissions from Fertilizer",
                        totalEmmissiontCO2e = Math.Round(n2OFertiliserMineralApplicationForFertilizer, 2),
                        co2ePerHa = Math.Round(n2OFertiliserMineralApplicationForFertilizerPerHa, 2),
                        co2ePerT = Math.Round(n2OFertiliserMineralApplicationForFertilizerPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(n2OFertiliserMineralApplicationForFertilizerAllocated, 2)
                    });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "Fuel Consumption",
                        totalEmmissiontCO2e = Math.Round(fuelConsumption, 2),
                        co2ePerHa = Math.Round(fuelConsumptionPerHa, 2),
                        co2ePerT = Math.Round(fuelConsumptionPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(fuelConsumptionAllocated, 2)
                    });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "Peat Oxidation",
                        totalEmmissiontCO2e = Math.Round(peatOxidation, 2),
                        co2ePerHa = Math.Round(peatOxidationPerHa, 2),
                        co2ePerT = Math.Round(peatOxidationPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(peatOxidationAllocated, 2)
                    });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "Sequestration in Conservation Area",
                        totalEmmissiontCO2e = Math.Round(sequestration, 2),
                        co2ePerHa = Math.Round(sequestrationPerHa, 2),
                        co2ePerT = Math.Round(sequestrationPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(sequestrationAllocated, 2)
                    });
                    // Total is the ninth row, the last position supSummerySave still stores.
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "Total",
                        totalEmmissiontCO2e = Math.Round(totalEmmission, 2),
                        co2ePerHa = Math.Round(totalEmmissionPerHa, 2),
                        co2ePerT = Math.Round(totalEmmissionPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(totalEmmissionAllocated, 2)
                    });
                }
                else
                {
                    // Without a complete dataset, the total is the supplier's tCO2e per tonne FFB
                    // times its production value. For example, 0.5 × 1,000 t gives 500 tCO2e, a
                    // per-tonne figure of 0.5 and a per-hectare figure fixed at 0.
                    double totalEmmission = supplierModel.TotaltCO2etFFB * ffbSupplierProductionValue;
                    double totalEmmissionPerHa = 0;
                    double totalEmmissionPerFFBProduced = supplierModel.TotaltCO2etFFB;
                    // Allocation still uses allocatedPercent. This single row is stored with
                    // SummaryID 1.
                    double totalEmmissionAllocated = fFBSupplierFormula.TotalEmissionAllocated(totalEmmission, allocatedPercent);

                    supplierSummeryGridVMList.Clear();

                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM()
                    {
                        description = "Total",
                        totalEmmissiontCO2e = Math.Round(totalEmmission, 2),
                        co2ePerHa = Math.Round(totalEmmissionPerHa, 2),
                        co2ePerT = Math.Round(totalEmmissionPerFFBProduced, 2),
                        emmissionAllocatedToMillCO2e = Math.Round(totalEmmissionAllocated, 2)
                    });
                }
                // Stores whichever rows were built, with the planted area (0 without a complete
                // dataset) and this plantation's FFB production.
                supSummerySave(supplierListID, supplierSummeryGridVMList, totalOilPalmPlantedArea, fFBProducedByThisPlantation);
            }
            catch (Exception e)
            {
                // Printed only, so saveSupplierSummaryata gets no signal that this list failed.
                Console.WriteLine(e.Message);
            }
        }
        

        /// <summary>
        /// Returns the first FFBCropProduction value for the list, or 0 when there are no rows or
        /// that value is empty.
        /// </summary>
        private double supTotalFFBProducedForSumeryForAuto(int supplierListId)
        {
            double pValue = 0;

            DataTable dtOilPalmManagement = supplierService.GetFFBCropProduction(supplierListId);
            if(dtOilPalmManagement.Rows.Count > 0 && dtOilPalmManagement.Rows[0]["FFBCropProduction"] != DBNull.Value)
            {
                pValue = double.Parse(dtOilPalmManagement.Rows[0]["FFBCropProduction"].ToString());
            }
            
            return pValue;
        }

        //save fg_supplier_summary
        private void supSummerySave(int supplierListID, List<SupplierSummeryGridVM> supplierSummeryGridVMList, double totalOilPalmPlantedArea, double fFBProducedByThisPlantation)
        {

            // Any failure here is rethrown, so the catch in saveSuppSummaryForce reports it.
            try
            {
                // One model object serves every row; its fields are overwritten before each
                // insert.
                FFBSummaryModel fFBSummaryModel = new FFBSummaryModel();

                // Existing summary rows for the list are deleted first, so a rerun replaces them
                // instead of duplicating them. A failure later in the loop leaves only the rows
                // inserted so far.
                supplierService.DeleteSummary(supplierListID);

                fFBSummaryModel.SupplierListID = supplierListID;
                int currentLoopCount = 1;
                foreach (SupplierSummeryGridVM currentData in supplierSummeryGridVMList)
                {
                    // Rows beyond the ninth are skipped. The detailed branch builds exactly nine
                    // rows and the other branch one, so every row built above is stored.
                    if (currentLoopCount > 9)
                    {
                        //these values are ignored since these are for mill explination
                    }
                    else
                    {
                        // The next FFBSummaryID is read before each insert. Rows therefore get
                        // consecutive IDs as long as each insert is visible to the next max query
                        // and nothing else inserts in between.
                        fFBSummaryModel.FFBSummaryID = supplierService.GetMaxFFBSummaryID() + 1;
                        // SummaryID is the 1-based position in the grid list; for example, Peat
                        // Oxidation gets 7 in the detailed branch.
                        fFBSummaryModel.SummaryID = currentLoopCount;
                        fFBSummaryModel.TotalEmission = currentData.totalEmmissiontCO2e;
                        fFBSummaryModel.TotalEmissionPerHa = currentData.co2ePerHa;
                        fFBSummaryModel.TotalEmissionPerFFB = currentData.co2ePerT;
                        fFBSummaryModel.TotalEmissionAllocated = currentData.emmissionAllocatedToMillCO2e;
                        // Planted area and FFB production are the same on every row written for
                        // the list.
                        fFBSummaryModel.PlantedHaAllocated = totalOilPalmPlantedArea;
                        fFBSummaryModel.FFBAllocated = fFBProducedByThisPlantation;
                        supplierService.InsertSummary(fFBSummaryModel);
                    }

                    currentLoopCount += 1;
                }
            }
            catch(Exception e)
            {
                throw;
            }
        }
    }
}
