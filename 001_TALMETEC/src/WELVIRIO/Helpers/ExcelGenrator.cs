/*
 * Builds a spreadsheet through Excel COM interop. It starts a visible, maximised Excel instance
 * and adds a workbook with one sheet. It writes labels in column A and attaches an in-cell
 * dropdown to B3, whose choices are the comma-joined N names. It then saves the workbook to the
 * given path. The Excel instance and the workbook are left open after saving.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;

namespace WELVIRIO.Helpers
{
    class ExcelGenrator
    {
        /// <summary>
        /// Writes an excel file to the specified path
        /// </summary>
        public void writeExcelFile(String path)
        {
            // Any exception, e.g. Excel not being installed, is passed on to the caller.
            try
            {
                List<String> nContents = new List<String>();

                nContents.Add("Unknown");
                nContents.Add("N From Urea");
                nContents.Add("N From Ammonium Nitrate");
                nContents.Add("N From Ammonium Sulphate");
                nContents.Add("N From Ammonium Chloride");
                nContents.Add("N From Diammonium Phosphate");


                List<String> p2o5Contents = new List<String>();

                p2o5Contents.Add("Unknown");
                p2o5Contents.Add("P2O5 From Diammonium Phosphate");
                p2o5Contents.Add("P2O5 From Triple Super Phosphate");
                p2o5Contents.Add("P2O5 From Rock Phosphate");


                List<String> k2oContents = new List<String>();

                p2o5Contents.Add("Unknown");
                p2o5Contents.Add("K2O From Potassium Chloride");
                p2o5Contents.Add("K2O From Potassium Sulphate");

                // List validation reads Formula1 as comma-separated choices, so an item that
                // itself contained a comma would split into two entries.
                string nNames = String.Join(",", nContents.ToArray());
                string p2o5Names = String.Join(",", p2o5Contents.ToArray());
                string k2oNames = String.Join(",", k2oContents.ToArray());


                Application excelApp = new Application();
                excelApp.Visible = true;
                excelApp.WindowState = XlWindowState.xlMaximized;

                // xlWBATWorksheet creates a workbook with a single worksheet, reached as index 1
                // because COM collections are 1-based.
                var excelBooks = excelApp.Workbooks.Add(XlWBATemplate.xlWBATWorksheet);

                Microsoft.Office.Interop.Excel.Worksheet excelSH = (excelBooks.Worksheets[1]);

                DateTime today = DateTime.Now;

                excelSH.Range["A1"].Value = "Acronym";
                excelSH.Range["A2"].Value = "Common Name";

                //set fertilizers dropdown
                excelSH.Range["A3"].Value = "N";
                // Cells[3, 2] is B3, beside the "N" label written to A3.
                Microsoft.Office.Interop.Excel.Range nCell = excelSH.Cells[3, 2];
                // Any earlier validation is removed first, so Add does not fail on a cell that
                // already has validation.
                nCell.Validation.Delete();
                // With the information alert style, a typed value outside the list is accepted
                // after a notice. The Operator argument has no effect for list validation.
                nCell.Validation.Add(XlDVType.xlValidateList,
                   AlertStyle: XlDVAlertStyle.xlValidAlertInformation,
                   Operator: XlFormatConditionOperator.xlBetween,
                   Formula1: nNames);
                nCell.Validation.IgnoreBlank = true;
                nCell.Validation.InCellDropdown = true;

                //save as excel to path

                excelBooks.SaveAs(path);

            }
            catch (Exception ex)
            {
                throw;
            }

        }

    }
}
