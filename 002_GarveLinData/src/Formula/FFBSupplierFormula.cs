/*
 * Computes a supplier's emission and sequestration components: land conversion, crop
 * sequestration, fertiliser manufacture and transport, fertiliser and peat N2O, field fuel, peat
 * oxidation and conservation-area sequestration. It reads rows from the supplier and default-value
 * services and combines them with constants and the fertiliser and peat helper formulas. Each
 * component method reads data for one supplier list ID and returns a total. The two sequestration
 * components come back negative, so TotalEmission can simply add all seven. Companion methods turn
 * any total into a per-hectare, per-FFB-produced or allocated figure, with the allocation share
 * taken from AllocatedPercent. Most cells go through double.Parse, which throws on malformed text,
 * while getDouble and SequestrationInConservationArea turn failures into zero.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.DataService;
using GarveLin.Data.DataModel;
using System;

namespace GarveLin.Data.Formula
{
    public class FFBSupplierFormula
    {
        /// <summary>
        /// Each formula instance creates its own service and helper objects, and the data lookups
        /// in the methods below go through these fields.
        /// </summary>
        private ISupplierService supplierService = new SupplierService();
        private IDefaultValueCropSequestrationService cropSeqService = new DefaultValueCropSequestrationService();
        private IDefaultValuePlantationService plantationService = new DefaultValuePlantationService();
        private DefaultValueFertiliserFormula fertiliserFormula = new DefaultValueFertiliserFormula();
        private DefaultValuePeatFormula peatFormula = new DefaultValuePeatFormula();
        /// <summary>
        /// A second DefaultValuePlantationService instance, used only for the admin default-value
        /// table in FertiliserMineralManufactureTransport; plantationService serves the
        /// per-supplier GetValueByID factors.
        /// </summary>
        private DefaultValuePlantationService defaultValuePlantationService = new DefaultValuePlantationService();
        /// <summary>
        /// Only ever set to "1", right before the admin default lookup; it is instance state, so
        /// each call overwrites it.
        /// </summary>
        private string selectedLanguage;
        /// <summary>
        /// Total CO2 for one peat block is its area times its per-hectare emission, e.g. 10 ha × 40
        /// = 400; PeatOxidation sums this over blocks.
        /// </summary>
        public double TotalCO2(double peatHa, double peatCO2Emission)
        {
            return peatHa * peatCO2Emission; 
        }       
        /// <summary>
        /// Adds the supplier's own FFB to every oil-mill and collection-centre amount. Empty lists
        /// add nothing, but a null list throws when enumerated. Example: 100 + mills 50 and 20 +
        /// centre 30 = 200.
        /// </summary>
        public double totalFFBSupplierProduction(double ffbSupplied,List<FFBSupplierOilMillModel> _ffbSupOilMillMdlList, List<FFBSupplierCollectionCenterModel> _ffbSupCollectionCenterMdlList)
        {
            double value = 0;
            value = value + ffbSupplied;
            foreach (var item in _ffbSupOilMillMdlList)
            {
                value = value + item.Amount;
            }
            foreach (var item in _ffbSupCollectionCenterMdlList)
            {
                value = value + item.Amount;
            }
            return value;
        }
        /// <summary>
        /// Multiplies the calculation value by the mean sequestration rate and rounds to two
        /// decimals; SequestrationInConservationArea negates this.
        /// </summary>
        public double TotalCSeqInConservation(double calculationValue, double meanCSeqInConservation)
        {
            return Math.Round(calculationValue * meanCSeqInConservation, 2); 
        }
        /// <summary>
        /// Rounds after dividing by planted hectares; a zero area yields Infinity or NaN rather
        /// than an exception, as with the other double divisions in this class.
        /// </summary>
        public double AverageCSeqInConservation(double totalCSeqInConservation, double plantedHa)
        {
            return Math.Round((totalCSeqInConservation / plantedHa), 2);
        }
        /// <summary>
        /// Returns a fraction, not a percentage: 300 of 1200 produced gives 0.25, which the
        /// Allocated methods multiply directly into a total.
        /// </summary>
        public double AllocatedPercent(double ffbAmount, double ffbProduced)
        {
            return (ffbAmount / ffbProduced);
        }
        /// <summary>
        /// A simpler land-conversion variant that only handles option 1 and returns 0 for any other
        /// option. Unlike LandConversion, it keeps only the last supplier row's otherLandUse value
        /// and always takes the block's tCO2Ha, parsed leniently through getDouble.
        /// </summary>
        public double landConversionFormularNew(int palmGHGOption, int supplierListID, int cropCycleYear, int assessmentYear)
        {
            double result = 0;
            double otherLanduse = 0;
            DataTable dt = supplierService.GetPlantingDataList(supplierListID, assessmentYear);
            DataTable dsttt = supplierService.GetSupplierListBySupplierID(supplierListID);
            foreach (DataRow drOtherLand in dsttt.Rows)
            {
                // A blank cell or the exact text "5.5" counts as zero; any other text must parse,
                // or double.Parse throws.
                if ((drOtherLand["otherLandUse"].ToString() == "") || (drOtherLand["otherLandUse"].ToString() == "5.5"))
                {
                    otherLanduse = 0;
                }
                else
                {
                    otherLanduse = double.Parse(drOtherLand["otherLandUse"].ToString());
                }
            }
            if (palmGHGOption == 1)
            {
                foreach (DataRow drDefaultValue in dt.Rows)
                {
                    // Only blocks younger than 26 years contribute. Each adds area × tCO2Ha spread
                    // over 25 years and scaled by 1.055, minus otherLanduse, so the deduction is
                    // repeated for every counted block.
                    if (int.Parse(drDefaultValue["Age"].ToString()) < 26)
                    {
                        result = result + ((getDouble(drDefaultValue["PlantedArea"]) * getDouble(drDefaultValue["tCO2Ha"])) / 25 * 1.055) - otherLanduse;
                    }
                }
            }
         
            return result;
        }
        /// <summary>
        /// Returns the total land-conversion emission for a supplier. Each block's carbon stock is
        /// spread over 25 years, scaled by 1.055 and reduced by the otherLandUse deduction, then
        /// summed over blocks under 26 years old. Option 1 and options 0/2 choose the per-hectare
        /// stock differently. Option 3 and any other value return 0, although the service lookups
        /// and profile parsing still run first.
        /// </summary>
        public double LandConversion(int palmGHGOption, int supplierListID, int cropCycleYear, int assessmentYear)
        {
            int sequestrationProfileByUser = 0;
            DataTable dt = supplierService.GetPlantingDataList(supplierListID, assessmentYear);
            DataTable dsttt = supplierService.GetSupplierListBySupplierID(supplierListID);
           
            // The sequestration profile must be an integer string, or int.Parse throws; it selects
            // the crop table used for the first-rotation stock.
            sequestrationProfileByUser = int.Parse(supplierService.GetSequestrationProfile(supplierListID));
            // Row index 24, the 25th row of the profile's crop table, supplies TotalBiomass; a
            // table with fewer rows throws.
            var avgBiomassPerHa = double.Parse(cropSeqService.GetCropDetailByProfileForUser(sequestrationProfileByUser).Rows[24]["TotalBiomass"].ToString() );
            // Biomass is halved and then multiplied by 44/12, the CO2-to-carbon mass ratio: 120
            // t/ha gives 120 × 0.5 × 44 / 12 = 220 tCO2/ha.
            var avgBiomassPerHaToCO2 = avgBiomassPerHa * 0.5 * 44 / 12;
            double avgCO2HaDuringFirstRotation = avgBiomassPerHaToCO2;
            double otherLanduse = 0;
            double presults = 0;
            // Unlike landConversionFormularNew, otherLandUse is summed across all supplier rows,
            // with blanks counting as zero.
            foreach (DataRow drOtherLand in dsttt.Rows)
            {
                if (drOtherLand["otherLandUse"].ToString() == "")
                {
                    otherLanduse = otherLanduse + 0;
                }
                else
                {
                    otherLanduse = otherLanduse + double.Parse(drOtherLand["otherLandUse"].ToString());
                }
            }
           
            // The 5.5 check applies to the summed total, so rows of 2.5 and 3 are zeroed just as a
            // single row of 5.5 is.
            if (otherLanduse == 5.5)
            {
                otherLanduse = 0;
            }
           
            // Holds the current block's total CO2 stock, per-hectare stock times planted area,
            // before it is spread over the years.
            var bb = 0.00;
            if (palmGHGOption == 1)
            {
                foreach (DataRow drDefaultValue in dt.Rows)
                {
                    if (int.Parse(drDefaultValue["Age"].ToString()) < 26)
                    {
                        // Replanting on oil palm uses the profile's first-rotation stock instead
                        // of the block's own value.
                        if (drDefaultValue["PreviousLUName"].ToString() == "Oil Palm")
                        {
                            // Example: 220 tCO2/ha on 10 ha gives 2200, and 2200 / 25 × 1.055 =
                            // 92.84 is added, less otherLanduse.
                            bb = avgCO2HaDuringFirstRotation * getDouble(drDefaultValue["PlantedArea"]);
                            presults = presults + (((bb) / 25 * 1.055) - otherLanduse);
                        }
                        else
                        {
                            // A custom stock of zero, or a blank or unparsable one read through
                            // getDouble, falls back to the default tCO2Ha.
                            bb = (getDouble(drDefaultValue["CustomtCO2Ha"]) == 0 ? getDouble(drDefaultValue["tCO2Ha"]) : getDouble(drDefaultValue["CustomtCO2Ha"])) * getDouble(drDefaultValue["PlantedArea"]);
                            presults = presults + (((bb) / 25 * 1.055) - otherLanduse);
                        }
                    }
                }
            }
            else if (palmGHGOption == 2 || palmGHGOption == 0)
            {
                foreach (DataRow drDefaultValue in dt.Rows)
                {
                    if (int.Parse(drDefaultValue["Age"].ToString()) < 26)
                    {
                        // In options 0 and 2, blocks planted up to and including the cutoff year
                        // also use the first-rotation stock, whatever the previous land use.
                        if (int.Parse(drDefaultValue["YearPlanted"].ToString()) <= 2005)
                        {
                            bb = avgCO2HaDuringFirstRotation * double.Parse(drDefaultValue["PlantedArea"].ToString());
                        }
                        else if (drDefaultValue["PreviousLUName"].ToString() == "Oil Palm")
                        {

                            bb = avgCO2HaDuringFirstRotation * double.Parse(drDefaultValue["PlantedArea"].ToString());
                        }
                        else
                        {
                            // Here only a blank CustomtCO2Ha falls back to tCO2Ha, and a custom
                            // zero is used as zero. These cells go through double.Parse, so an
                            // unparsable value throws instead of becoming 0.
                            bb = (double.Parse(drDefaultValue["CustomtCO2Ha"].ToString() == "" ? drDefaultValue["tCO2Ha"].ToString() : drDefaultValue["CustomtCO2Ha"].ToString())) * double.Parse(drDefaultValue["PlantedArea"].ToString());
                        }
                        presults = presults + ((bb / 25 * 1.055) - otherLanduse);
                    }
                }
            }
            else if (palmGHGOption == 3)
            {
                presults = 0;
            }
            return presults;
        }
        /// <summary>
        /// The PerHa, PerFFBProduced and Allocated helpers below follow one pattern for every
        /// component: divide by planted hectares, divide by FFB produced, or multiply by the
        /// AllocatedPercent fraction.
        /// </summary>
        public double LandConversionPerHa(double LandConversion, double plantedHa)
        {
            return LandConversion / plantedHa; 
        }
        public double LandConversionPerFFBProduced(double LandConversion, double ffbProduced)
        {
            return LandConversion / ffbProduced;
        }
        /// <summary>
        /// Lenient parse for planting data: null (whose ToString throws), DBNull (empty text) and
        /// any unparsable value all yield 0 instead of an exception.
        /// </summary>
        public double getDouble(object obj)
        {
            try
            {
                return double.Parse(obj.ToString());
            }
            catch (Exception)
            {
                return 0.00;
              
            }
        }
        public double LandConversionAllocated(double LandConversion, double allocatedPercent)
        {
            return allocatedPercent * LandConversion; 
        }       
        /// <summary>
        /// Sums each row's per-year CO2e, counting a blank as 0, and returns the sum negated,
        /// because sequestration lowers the total. The loop stops at the first row whose
        /// palmGHGOption is "3", which excludes that row and every later one. Example: rows of 4.5
        /// and 3.5 followed by an option-3 row give −8.
        /// </summary>
        public double CropSequestration(int startingYear, int supplierListID,int millId)
        {
            // The supplier's profile, together with startingYear and millId, selects which
            // crop-sequestration rows are returned.
            int sequestrationProfileByUser = int.Parse(supplierService.GetSequestrationProfile(supplierListID));
            DataTable dt = supplierService.GetCropSequestrationList(supplierListID, startingYear, sequestrationProfileByUser, millId);
            double CropSequestration = 0;
            foreach (DataRow drCropSeq in dt.Rows)
            {
                if (drCropSeq["palmGHGOption"].ToString() == "3")
                {
                    break;
                }
                CropSequestration = CropSequestration + (double.Parse( drCropSeq["TotalCO2ePerHaYearX"].ToString() != "" ? drCropSeq["TotalCO2ePerHaYearX"].ToString() : "0"));
            }
            return 0-CropSequestration; 
        }
        public double CropSequestrationPerHa(double CropSequestration, double plantedHa)
        {
            return CropSequestration / plantedHa; 
        }
        public double CropSequestrationPerFFBProduced(double CropSequestration, double ffbProduced)
        {
            return CropSequestration / ffbProduced; 
        }
        public double CropSequestrationAllocated(double CropSequestration, double allocatedPercent)
        {
            return allocatedPercent * CropSequestration; 
        }
        /// <summary>
        /// Returns the fertiliser manufacture-and-transport emission. For each fertiliser row, the
        /// per-unit factor is shipping km × factor 1, plus road km × factor 2, plus the material
        /// kgCO2et (blank as 0), and consumption × factor / 1000 is summed. Type 1 rows count road
        /// transport twice and feed the urea total; type 2 rows count it once. If any type 1 row is
        /// UREA, mineralUrea × total urea × 44/12 is added on top.
        /// </summary>
        public double FertiliserMineralManufactureTransport(int supplierListID)
        {
            double mineralUrea = 0;
            double roadTransportDistanceF = 0;
            double fleetValueF = 0;
            double roadTransportF = 0;
            double adminUrea = 0;
            double result = 0;
            double yangTginakanurea = 0;
            selectedLanguage = "1";
             string checkurea="";
            // The admin default with ID 12 becomes the urea factor. If several rows match, the
            // last one wins; with no match the factor stays 0.
            foreach (DataRow urea in defaultValuePlantationService.GetDefaultValuePlantationForAdmin(selectedLanguage).Rows)
            {
                if (int.Parse(urea["ID"].ToString()) == 12)
                {
                    mineralUrea = double.Parse(urea["DefaultValue"].ToString());
                }
           }
            foreach (DataRow drFertiliser in supplierService.GetFertiliserConsumption(supplierListID, 1).Rows)
            {
                // The match is exact and case-sensitive, so only "UREA" adds to the urea total and
                // sets the flag.
                if (drFertiliser["Type"].ToString() == "UREA")
                {
                    adminUrea += double.Parse(drFertiliser["FertiliserConsumptionValue"].ToString());
                    checkurea = "1";
                }
                double shippingKMToLocation = double.Parse(drFertiliser["ShippingDistance"].ToString());
                roadTransportDistanceF = double.Parse(drFertiliser["RoadTransportDistance"].ToString());
                // Factors 1 and 2 are looked up again for every row from the supplier's plantation
                // values, and each must parse as a double.
                double kgCO2ShippingF = (shippingKMToLocation) * double.Parse(plantationService.GetValueByID(supplierListID, 1));
                roadTransportF = roadTransportDistanceF * double.Parse(plantationService.GetValueByID(supplierListID, 2)) * 2;
                fleetValueF = drFertiliser["MaterialKgCO2et"].ToString() == "" ? 0 : double.Parse(drFertiliser["MaterialKgCO2et"].ToString());
                double kgCO2et = kgCO2ShippingF + roadTransportF + fleetValueF;
                double _fertiliserConsumptionValue = double.Parse(drFertiliser["FertiliserConsumptionValue"].ToString());
                // Example: 1000 units with 100 km × 0.01 = 1, 50 km × 0.1 × 2 = 10 and material 2
                // give a factor of 13, adding 1000 × 13 / 1000 = 13.
                yangTginakanurea += _fertiliserConsumptionValue * kgCO2et / 1000;
            }
            foreach (DataRow drFertiliser in supplierService.GetFertiliserConsumption(supplierListID, 2).Rows)
            {
                double shippingKMToLocation = double.Parse(drFertiliser["ShippingDistance"].ToString());
                roadTransportDistanceF = double.Parse(drFertiliser["RoadTransportDistance"].ToString());
                double kgCO2ShippingF = (shippingKMToLocation) * double.Parse(plantationService.GetValueByID(supplierListID, 1));
                // Road transport is not doubled for type 2 rows.
                roadTransportF = roadTransportDistanceF * double.Parse(plantationService.GetValueByID(supplierListID, 2));
                fleetValueF = drFertiliser["MaterialKgCO2et"].ToString() == "" ? 0 : double.Parse(drFertiliser["MaterialKgCO2et"].ToString());
                double kgCO2et = kgCO2ShippingF + roadTransportF + fleetValueF;
                double _fertiliserConsumptionValue = double.Parse(drFertiliser["FertiliserConsumptionValue"].ToString());
                yangTginakanurea += _fertiliserConsumptionValue * kgCO2et / 1000;
            }
            if (checkurea == "1")
            {
                // Example: a urea factor of 0.2 and 500 of urea add 0.2 × 500 × 44 / 12 ≈ 366.67.
                result = yangTginakanurea + (mineralUrea * adminUrea) * 44 / 12;
            }else{
            result =yangTginakanurea;
            }
            return result; 
        }
        public double FertiliserMineralManufactureTransportPerHa(double FertiliserMineralManufactureTransport, double plantedHa)
        {
            return FertiliserMineralManufactureTransport / plantedHa; 
        }
        public double FertiliserMineralManufactureTransportPerFFBProduced(double FertiliserMineralManufactureTransport, double ffbProduced)
        {
            return FertiliserMineralManufactureTransport / ffbProduced; 
        }
        public double FertiliserMineralManufactureTransportAllocated(double FertiliserMineralManufactureTransport, double allocatedPercent)
        {
            return allocatedPercent * FertiliserMineralManufactureTransport; 
        }
        /// <summary>
        /// Returns fertiliser N2O plus peat-soil N2O for a supplier, using factors 4 to 8 from the
        /// supplier's plantation values. Each type 1 fertiliser row, with blank %N and loss fields
        /// read as 0, goes through the fertiliser formula chain, and consumption × kgCO2et / 1000
        /// is summed. The peat term is total peat hectares × factor 8 × 1.57 × factor 4 / 1000. For
        /// the same data, the result equals N2OFertiliserMineralApplicationForPeat plus
        /// N2OFertiliserMineralApplicationForFertilizer.
        /// </summary>
        public double N2OFertiliserMineralApplication(int supplierListID)
        {
            double ch4ToN2OCubic = double.Parse(plantationService.GetValueByID(supplierListID, 4));
            double directN2OPersentage = double.Parse(plantationService.GetValueByID(supplierListID, 5));
            double runOffCoefficient = double.Parse(plantationService.GetValueByID(supplierListID, 6));
            double indirectN2OPersentage = double.Parse(plantationService.GetValueByID(supplierListID, 7));
            double volatilisationCoeff = double.Parse(plantationService.GetValueByID(supplierListID, 8));
            double directEmission = 0;
            double indirectEmission = 0;
            double totalEmission = 0;
            double kgCO2et = 0;
            double fertilizerConsumption = 0;
           
            double ghgeN2OPeatSoil = 0;
            double ghgeNfromFertiliserOnperR = 0;
            double kgCo2NMineralFertiliser = 0;
            double sum_HaInPeat = 0;
            // The hectares of all peat blocks are summed before the fertiliser loop; a non-numeric
            // HaInPeat throws.
            foreach (DataRow drpeat in supplierService.GetPeatManagementList(supplierListID).Rows)
                {
                    sum_HaInPeat += double.Parse(drpeat["HaInPeat"].ToString());
                }
            foreach (DataRow drFertiliser in supplierService.GetFertiliserConsumption(supplierListID,1).Rows)
            {
                double _percentageN = 0.00;
                double _NLostThroughRunOff = 0.00;
                double _NLostThroughVolatilisation = 0.00;
                if (drFertiliser["%N"].ToString() == "")
                {
                    _percentageN = 0;
                }
                else
                {
                    _percentageN = double.Parse(drFertiliser["%N"].ToString());
                }
                if (drFertiliser["NLostThroughRunOff"].ToString() == "")
                {
                    _NLostThroughRunOff = 0;
                }
                else
                {
                    _NLostThroughRunOff = double.Parse(drFertiliser["NLostThroughRunOff"].ToString());
                }
                if (drFertiliser["NLostThroughVolatilisation"].ToString() == "")
                {
                    _NLostThroughVolatilisation = 0;
                }
                else
                {
                    _NLostThroughVolatilisation = double.Parse(drFertiliser["NLostThroughVolatilisation"].ToString());
                }
                fertilizerConsumption = double.Parse(drFertiliser["FertiliserConsumptionValue"].ToString());
                // Each step's output feeds the next, so the order must stay direct, indirect,
                // total, then conversion to kgCO2et.
                directEmission = fertiliserFormula.DirectEmissionKgN2Ot(_percentageN, directN2OPersentage);
                indirectEmission = fertiliserFormula.IndirectEmissionKgN2Ot(_percentageN, _NLostThroughRunOff, runOffCoefficient, _NLostThroughVolatilisation, indirectN2OPersentage);
                totalEmission = fertiliserFormula.TotalEmissionKgN2Ot(directEmission, indirectEmission);
                kgCO2et = fertiliserFormula.KgCO2etFertiliserEnrichment(totalEmission, ch4ToN2OCubic);
                kgCo2NMineralFertiliser += fertilizerConsumption * kgCO2et / 1000;
            }
            
            ghgeN2OPeatSoil = sum_HaInPeat * volatilisationCoeff * 1.57 * ch4ToN2OCubic / 1000;
            ghgeNfromFertiliserOnperR = kgCo2NMineralFertiliser + ghgeN2OPeatSoil;
            return ghgeNfromFertiliserOnperR;
       
        }
        /// <summary>
        /// Returns only the peat-soil term of N2OFertiliserMineralApplication, because the
        /// fertiliser sum here stays 0. Example: 50 ha × 0.01 × 1.57 × 300 / 1000 ≈ 0.24.
        /// </summary>
        public double N2OFertiliserMineralApplicationForPeat(int supplierListID)
        {
            double ch4ToN2OCubic = double.Parse(plantationService.GetValueByID(supplierListID, 4));
          double directN2OPersentage = double.Parse(plantationService.GetValueByID(supplierListID, 5));
            double runOffCoefficient = double.Parse(plantationService.GetValueByID(supplierListID, 6));
            double indirectN2OPersentage = double.Parse(plantationService.GetValueByID(supplierListID, 7));
            double volatilisationCoeff = double.Parse(plantationService.GetValueByID(supplierListID, 8));
            double sum_fertilizerConsumption_kgCO2NMineralFertiliser = 0;

            double sum_HaInPeat = 0;
            foreach (DataRow drpeat in supplierService.GetPeatManagementList(supplierListID).Rows)
            {
                sum_HaInPeat += double.Parse(drpeat["HaInPeat"].ToString());
            }

            double ghgeN2OPeatSoil_palmGHGOption3 = sum_HaInPeat * volatilisationCoeff * 1.57 * ch4ToN2OCubic / 1000;
            double GHGEN2OEmissionsMineralFertiliserApplication = ghgeN2OPeatSoil_palmGHGOption3 + sum_fertilizerConsumption_kgCO2NMineralFertiliser;
            return GHGEN2OEmissionsMineralFertiliserApplication;
          
        }
        /// <summary>
        /// Returns only the fertiliser term of N2OFertiliserMineralApplication, computed by the
        /// same per-row chain.
        /// </summary>
        public double N2OFertiliserMineralApplicationForFertilizer(int supplierListID)
        {
            double ch4ToN2OCubic = double.Parse(plantationService.GetValueByID(supplierListID, 4));
            double directN2OPersentage = double.Parse(plantationService.GetValueByID(supplierListID, 5));
            double runOffCoefficient = double.Parse(plantationService.GetValueByID(supplierListID, 6));
            double indirectN2OPersentage = double.Parse(plantationService.GetValueByID(supplierListID, 7));
            double volatilisationCoeff = double.Parse(plantationService.GetValueByID(supplierListID, 8));
            double directEmission = 0;
            double indirectEmission = 0;
            double totalEmission = 0;
            double kgCO2et = 0;
            double fertilizerConsumption = 0;
           
            double kgCo2NMineralFertiliser = 0;
            foreach (DataRow drFertiliser in supplierService.GetFertiliserConsumption(supplierListID, 1).Rows)
            {
                double _percentageN = 0.00;
                double _NLostThroughRunOff = 0.00;
                double _NLostThroughVolatilisation = 0.00;
                if (drFertiliser["%N"].ToString() == "")
                {
                    _percentageN = 0;
                }
                else
                {
                    _percentageN = double.Parse(drFertiliser["%N"].ToString());
                }
                if (drFertiliser["NLostThroughRunOff"].ToString() == "")
                {
                    _NLostThroughRunOff = 0;
                }
                else
                {
                    _NLostThroughRunOff = double.Parse(drFertiliser["NLostThroughRunOff"].ToString());
                }
                if (drFertiliser["NLostThroughVolatilisation"].ToString() == "")
                {
                    _NLostThroughVolatilisation = 0;
                }
                else
                {
                    _NLostThroughVolatilisation = double.Parse(drFertiliser["NLostThroughVolatilisation"].ToString());
                }
                fertilizerConsumption = double.Parse(drFertiliser["FertiliserConsumptionValue"].ToString());
                directEmission = fertiliserFormula.DirectEmissionKgN2Ot(_percentageN, directN2OPersentage);
                indirectEmission = fertiliserFormula.IndirectEmissionKgN2Ot(_percentageN, _NLostThroughRunOff, runOffCoefficient, _NLostThroughVolatilisation, indirectN2OPersentage);
                totalEmission = fertiliserFormula.TotalEmissionKgN2Ot(directEmission, indirectEmission);
                kgCO2et = fertiliserFormula.KgCO2etFertiliserEnrichment(totalEmission, ch4ToN2OCubic);
                kgCo2NMineralFertiliser += fertilizerConsumption * kgCO2et / 1000;
            }

            return kgCo2NMineralFertiliser;
           
        }
        public double N2OFertiliserMineralApplicationPerHa(double N2OFertiliserMineralApplication, double plantedHa)
        {
            return N2OFertiliserMineralApplication / plantedHa; 
        }
        public double N2OFertiliserMineralApplicationPerFFBProduced(double N2OFertiliserMineralApplication, double ffbProduced)
        {
            return N2OFertiliserMineralApplication / ffbProduced;
        }
        public double N2OFertiliserMineralApplicationAllocated(double N2OFertiliserMineralApplication, double allocatedPercent)
        {
            return allocatedPercent * N2OFertiliserMineralApplication; 
        }
        /// <summary>
        /// Returns the field fuel emission. Each row's FuelType doubles as the ID of its emission
        /// factor in the supplier's plantation values, and quantity × factor / 1000 is summed.
        /// Example: 2000 × 2.5 / 1000 = 5.
        /// </summary>
        public double FuelConsumption(int supplierListID)
        {
            DataTable dt = supplierService.GetFieldFuel(supplierListID);
            double quantity = 0;
            double typeOfFieldFuel = 0;
            double result = 0;
            foreach (DataRow drFuel in dt.Rows)
            {
                quantity =  double.Parse(drFuel["FieldFuelValue"].ToString());
                typeOfFieldFuel = double.Parse(plantationService.GetValueByID(supplierListID, int.Parse(drFuel["FuelType"].ToString())));
                result = result + (quantity * typeOfFieldFuel/1000);
            }
            return result; 
        }
        public double FuelConsumptionPerHa(double FuelConsumption, double plantedHa)
        {
            return FuelConsumption / plantedHa; 
        }
        public double FuelConsumptionPerFFBProduced(double FuelConsumption, double ffbProduced)
        {
            return FuelConsumption / ffbProduced; 
        }
        public double FuelConsumptionAllocated(double FuelConsumption, double allocatedPercent)
        {
            return allocatedPercent * FuelConsumption; 
        }
        /// <summary>
        /// Returns peat oxidation: each peat block's hectares times its CO2 emission rate, summed
        /// over blocks. Blocks whose PeatDefaultValue is not "4" get the rate from default water
        /// depth and defValue through the insert formula; "4" blocks use their own
        /// PeatManagementValue.
        /// </summary>
        public double PeatOxidation(int supplierListID)
        {
            DataTable dt = supplierService.GetPeatManagementList(supplierListID);
            double plantationArea = 0;
            double co2Emission = 0;
            double result = 0;
            foreach (DataRow drPeatManagement in dt.Rows)
            {
                plantationArea = double.Parse(drPeatManagement["HaInPeat"].ToString());
                if (drPeatManagement["PeatDefaultValue"].ToString() != "4")
                {
                    co2Emission = peatFormula.CO2EmissionFromPlantedAreaOnPeatInsert(double.Parse(drPeatManagement["DefaultDepthOfWater"].ToString()), double.Parse(drPeatManagement["defValue"].ToString()));
                }
                else
                {
                    co2Emission = peatFormula.CO2EmissionFromPlantedAreaOnPeat(double.Parse(drPeatManagement["PeatManagementValue"].ToString()));
                }
                result = result + TotalCO2(plantationArea, co2Emission);
            }


            return result;
        }
        public double PeatOxidationPerHa(double PeatOxidation, double plantedHa)
        {
            return PeatOxidation / plantedHa; 
        }
        public double PeatOxidationPerFFBProduced(double PeatOxidation, double ffbProduced)
        {
            return PeatOxidation / ffbProduced;
        }
        public double PeatOxidationAllocated(double PeatOxidation, double allocatedPercent)
        {
            return allocatedPercent * PeatOxidation; 
        }
        /// <summary>
        /// Uses the first conservation row only, rounded and negated. Any failure, such as no rows,
        /// unparsable cells or a service exception, returns 0 instead of propagating. Example: 12.5
        /// × 3.2 = 40 gives −40.
        /// </summary>
        public double SequestrationInConservationArea(int supplierListID)
        {
            try
            {
                DataTable dt = supplierService.GetConservation(supplierListID);
                return (0 - TotalCSeqInConservation(double.Parse(dt.Rows[0]["Calculation"].ToString()), double.Parse(dt.Rows[0]["MeanCSeq"].ToString())));
            }
            catch (Exception)
            {
                return 0;
            }
            
        }
        public double SequestrationInConservationAreaPerHa(double SequestrationInConservationArea, double plantedHa)
        {
            return SequestrationInConservationArea / plantedHa;
        }
        public double SequestrationInConservationAreaPerFFBProduced(double SequestrationInConservationArea, double ffbProduced)
        {
            return SequestrationInConservationArea / ffbProduced;
        }
        
        public double SequestrationInConservationAreaAllocated(double SequestrationInConservationArea, double allocatedPercent)
        {
            return allocatedPercent * SequestrationInConservationArea;
        }
        /// <summary>
        /// A plain sum of the seven components. CropSequestration and
        /// SequestrationInConservationArea arrive negative, so they reduce the total. Example: 90 −
        /// 30 + 10 + 5 + 8 + 20 − 40 = 63.
        /// </summary>
        public double TotalEmission(double LandConversion, double CropSequestration, double FertiliserMineralManufactureTransport, double N2OFertiliserMineralApplication, double FuelConsumption, double PeatOxidation, double SequestrationInConservationArea)
        {
            return LandConversion + CropSequestration + FertiliserMineralManufactureTransport + N2OFertiliserMineralApplication + FuelConsumption + PeatOxidation + SequestrationInConservationArea; 
        }
        public double TotalEmissionPerHa(double TotalEmission, double plantedHa)
        {
            return TotalEmission / plantedHa; 
        }
        public double TotalEmissionPerFFBProduced(double TotalEmission, double ffbProduced)
        {
            return TotalEmission / ffbProduced;
        }
        public double TotalEmissionAllocated(double TotalEmission, double allocatedPercent)
        {
            return allocatedPercent * TotalEmission; 
        }
    }
}
