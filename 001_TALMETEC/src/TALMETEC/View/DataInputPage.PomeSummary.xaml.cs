/*
 * Computes a mill's yearly methane figure from its POME wastewater data for the data input page.
 * loadPOMEDataCalc reads the POME rows, the FFB rows and the FFB total for the current assessment.
 * It then picks the POME volume and the COD removed according to the Status in the first POME row.
 * From these it builds three CH4 rows for the anaerobic pond, electricity capture and flaring, and
 * returns their combined total scaled by 22.25. The POME table is read by fixed row position, so
 * its row order is part of the contract with GetPOMEValueByMillID.
 */
using WELVIRIO.Helpers;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// Service that supplies the POME table; it must be assigned before loadPOMEDataCalc runs,
        /// as must the FFB service, assessment model and formula object the method also uses.
        /// </summary>
        MillInputPOMEService millInputPOMEService;
        /// <summary>
        /// Throws if the POME table is empty or has fewer than 13 rows, or if any cell parsed with
        /// Double.Parse is not numeric text in the current culture.
        /// </summary>
        double loadPOMEDataCalc()
        {
            List<MillSummaryEmissionDetailsGrid> totalGridVMs = new List<MillSummaryEmissionDetailsGrid>();
            List<MillSummaryCH4EmissionVM> gridVMs = new List<MillSummaryCH4EmissionVM>();
            List<MillSummaryPOMEVM> summaryPOMEVMs = new List<MillSummaryPOMEVM>();

            DataTable dataPOME = millInputPOMEService.GetPOMEValueByMillID(millAssessmentModel.MillAssessmentID);
            DataTable dataFFB = millInputFFBService.GetFFBValue(millAssessmentModel.MillAssessmentID);
            DataTable dataFFBTotal = millInputFFBService.GetFFBValueTotal(millAssessmentModel.MillAssessmentID);
            double totalFfbProcessed = 0;
            double totalPomeProducedM3 = 0;
            // An empty total table leaves FFB processed at zero instead of failing.
            if (dataFFBTotal.Rows.Count > 0)
            {
                totalFfbProcessed = Double.Parse(dataFFBTotal.Rows[0]["totalFfbProcessed"].ToString());
            }
            // A status of 0 takes the POME volume from row 11; any other numeric status takes it
            // from row 0's own value.
            if (Double.Parse(dataPOME.Rows[0]["Status"].ToString()) == 0)
            {
                totalPomeProducedM3 = Converters.getDoubleValue(dataPOME.Rows[11]["DescriptionValue"]);

            }
            else
            {
                // A null cell here yields zero instead of being passed to the converter.
                totalPomeProducedM3 = dataPOME.Rows[0] != null && dataPOME.Rows[0]["DescriptionValue"] != null ?
                Converters.getDoubleValue(dataPOME.Rows[0]["DescriptionValue"]) : 0;
            }


            totalGridVMs.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "FFB Processed",
                Unit = "t/yr",
                Value = Math.Round(totalFfbProcessed, 2),
            });

            totalGridVMs.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "POME Produced",
                Unit = "t/yr",
                Value = Math.Round(totalPomeProducedM3, 2),
            });
            // The pond, capture and flaring shares come from rows 3, 5 and 4 respectively, as
            // percentages from 0 to 100 that are divided by 100 below.
            double percentPondOpenV = Double.Parse(dataPOME.Rows[3]["DescriptionValue"].ToString());
            double percentCaptureV = Double.Parse(dataPOME.Rows[5]["DescriptionValue"].ToString());
            double percentCaptureFlaringV = Double.Parse(dataPOME.Rows[4]["DescriptionValue"].ToString());
            // These parses still throw on non-numeric text in rows 2 and 12.
            double CODIV = Double.Parse(dataPOME.Rows[2]["DescriptionValue"].ToString());
            double sstAverage = Double.Parse(dataPOME.Rows[12]["DescriptionValue"].ToString());
            double CODCalculate = 0;

            // COD removed is computed from rows 7 and 8 only when the status text is exactly "1";
            // otherwise it stays zero and the fixed-factor branch below is taken.
            if (dataPOME.Rows[0]["Status"].ToString() =="1")
            {
                CODCalculate = millInputPOMEFormula.COD_Removed_During_Digestion(Converters.getDoubleValue(dataPOME.Rows[7]["DescriptionValue"]), Converters.getDoubleValue(dataPOME.Rows[8]["DescriptionValue"]));
            }else
            {
                CODCalculate = 0;
            }
            CODCalculate = Math.Round(CODCalculate, 2);
            double ch4TotalEmissionV = 0;

            // Worked example: with POME 1000, COD removed 10 and a pond share of 50, the pond row
            // is 1000 × 10 × 0.8 × 0.25 × 0.89 × 0.5 = 890; the two capture rows multiply the same
            // chain further by 0.104 or 0.189.
            if(dataPOME.Rows[0]["Status"].ToString() == "1")
            {
                //Anaerobic Pond open
                gridVMs.Add(new MillSummaryCH4EmissionVM
                {
                    Description = "POME to Anaerobic Pond",
                    CODRemoved = Math.Round(CODCalculate,4),
                    Percent = percentPondOpenV,
                    CH4Emission = Math.Round(totalPomeProducedM3 * CODCalculate * 0.8 * 0.25 * 0.89 * percentPondOpenV / 100, 2),
                });

                //Capture – Electricity Generation
                gridVMs.Add(new MillSummaryCH4EmissionVM
                {
                    Description = "POME to Methane Capture (Electricity Generation)",
                    CODRemoved = Math.Round(CODCalculate, 4),
                    Percent = percentCaptureV,
                    CH4Emission = Math.Round(totalPomeProducedM3 * CODCalculate * 0.8 * 0.25 * 0.89 * 0.10400000000000001 * (percentCaptureV / 100), 2),
                });

                //Capture – Flaring
                gridVMs.Add(new MillSummaryCH4EmissionVM
                {
                    Description = "POME to Methane Capture (Flaring)",
                    CODRemoved = Math.Round(CODCalculate, 4),
                    Percent = percentCaptureFlaringV,
                    CH4Emission = Math.Round(totalPomeProducedM3 * CODCalculate * 0.8 * 0.25 * 0.89 * 0.18899999999999997 * (percentCaptureFlaringV / 100), 2),
                });

                // The three rows are combined into one total by the formula object.
                ch4TotalEmissionV = millInputPOMEFormula.ch4TotalEmission(gridVMs);
            }
            else
            {
                // Reading the first FFB row means an empty FFB table throws in this branch. The
                // rows below show a fixed COD removed of 13.1 and use 0.0131 per unit of POME, so
                // 1000 POME at a 50 percent pond share gives 1000 × 0.0131 × 0.5 = 6.55.
                double Ratio = Double.Parse(dataFFB.Rows[0]["ratio"].ToString());

                //Anaerobic Pond open
                gridVMs.Add(new MillSummaryCH4EmissionVM
                {
                    Description = "POME to Anaerobic Pond",
                    CODRemoved = Math.Round(13.1, 2),
                    Percent = percentPondOpenV,
                    CH4Emission = Math.Round(totalPomeProducedM3 * 0.013099999999999999 * (percentPondOpenV / 100), 2),
                });

                //Capture – Electricity Generation
                gridVMs.Add(new MillSummaryCH4EmissionVM
                {
                    Description = "POME to Methane Capture (Electricity Generation)",
                    CODRemoved = Math.Round(13.1, 2),
                    Percent = percentCaptureV,
                    CH4Emission = Math.Round(totalPomeProducedM3 * 0.0131 * 0.104 * (percentCaptureV / 100), 2),
                });

                //Capture – Flaring
                gridVMs.Add(new MillSummaryCH4EmissionVM
                {
                    Description = "POME to Methane Capture (Flaring)",
                    CODRemoved = Math.Round(13.1, 2),
                    Percent = percentCaptureFlaringV,
                    CH4Emission = Math.Round(totalPomeProducedM3 * 0.013099999999999999 * 0.18899999999999997 * (percentCaptureFlaringV / 100), 2),
                });

                ch4TotalEmissionV = millInputPOMEFormula.ch4TotalEmission(gridVMs);
            }


            // Rounding happens only per row, so this product of the CH4 total and 22.25 is
            // returned unrounded.
            return ch4TotalEmissionV * 22.25;
        }
    }
}
