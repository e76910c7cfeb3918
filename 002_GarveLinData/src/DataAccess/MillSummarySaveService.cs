/*
 * Saves and reloads the summary figures of one mill assessment, kept in four tables:
 * summary_emission_table1, summary_emission_table2, summary_mill_ffb_table6 and
 * summary_mill_pie_chart. Each Insert method replaces an assessment's rows: it deletes them, then
 * inserts new ones on a fresh connection, with doubles passed through skipNan so that NaN is
 * stored as 0, and it rethrows any error. Each get method fills a DataTable, converts numbers with
 * getDouble, which yields 0 for empty or unreadable cells, and swallows any exception, returning
 * whatever it had filled by then. Every command opens its own connection from the inherited
 * ConnectionString.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.DataModel.WebIntegration;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace GarveLin.Data.DataAccess
{
    public class MillSummarySaveService : ConnectionAccess
    {
        /// <summary>
        /// Returns one SupplierSummaryDataModel per table 6 row of the assessment. Each model
        /// refers to the assessment only through a new MillAssessment that carries the id. An empty
        /// list can mean either that no rows exist or that the query failed.
        /// </summary>
        public List<SupplierSummaryDataModel> getTable6(long? millAssessmentId)
        {
            List<SupplierSummaryDataModel> ret = new List<SupplierSummaryDataModel>();
            try
            {
                DataTable dt = new DataTable();
                using (OleDbDataAdapter oda = new OleDbDataAdapter())
                {
                    oda.SelectCommand = new OleDbCommand();
                    oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                    oda.SelectCommand.CommandType = CommandType.Text;
                    oda.SelectCommand.CommandText = "select * from summary_mill_ffb_table6 where mill_assessment_id=@mill_assessment_id";
                    oda.SelectCommand.Parameters.AddWithValue("@mill_assessment_id", millAssessmentId);
                    // Fill opens and closes the connection itself; a failure here is caught below,
                    // and the list is returned still empty.
                    oda.Fill(dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A DataRow indexer returns DBNull.Value rather than null for an empty
                        // cell. The check needs the result to have an ID column, because an absent
                        // column makes the indexer throw, and that ends in the catch.
                        if (dr["ID"] != null)
                        {
                            // Column and property names differ. For example,
                            // production_by_plantation feeds ffbProductionByEstatePlantation,
                            // while InsertTable6 fills the same column from productionByPlantation
                            // on MillSummaryFFBDataVM.
                            ret.Add(new SupplierSummaryDataModel()
                            {
                                supplierName = dr["supplier_name"].ToString(),
                                ffbProductionByEstatePlantation = getDouble(dr["production_by_plantation"]),
                                ffbSupplierByEstatePlantation = getDouble(dr["ffb_supplied_by_plantation"]),
                                percentageOfFfbSuppliedByEstatePlantation = getDouble(dr["percentage_of_ffb"]),
                                millAssessment = new MillAssessment() { id = millAssessmentId }
                            });
                        }
                    }
                }
            } catch (Exception ex)
            {
                // The exception is dropped and the rows added before it are returned, so a partial
                // list looks the same as a complete one.
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Builds one SummaryMillData from two tables: emission per product from table 1, and areas
        /// and extraction rates from table 2. The assessment id is set before any query, so the
        /// caller gets an object that carries the id even when both tables are empty or a query
        /// fails.
        /// </summary>
        public SummaryMillData getTable1(long? millAssessmentId)
        {
            SummaryMillData summary = new SummaryMillData();
            summary.millAssessment = new MillAssessment() { id = millAssessmentId};
            try
            {
                DataTable dt = new DataTable();
                DataTable dt2 = new DataTable();
                using (OleDbDataAdapter oda = new OleDbDataAdapter())
                {
                    oda.SelectCommand = new OleDbCommand();
                    oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                    oda.SelectCommand.CommandType = CommandType.Text;
                    oda.SelectCommand.CommandText = "select * from summary_emission_table1 where mill_assessment_id=@mill_assessment_id";
                    oda.SelectCommand.Parameters.AddWithValue("@mill_assessment_id", millAssessmentId);
                    oda.Fill(dt);
                    // Each row overwrites the same four fields, so the last row wins. If table 1
                    // held cpo 10 and then cpo 12 for one assessment, the summary would show 12.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["ID"] != null)
                        {
                            summary.sumEmmissionProductCPO = getDouble(dr["cpo"]);
                            summary.sumEmmissionProductPK = getDouble(dr["pk"]);
                            summary.sumEmmissionProductPKO = getDouble(dr["pko"]);
                            summary.sumEmmissionProductPKE = getDouble(dr["pke"]);
                        }
                    }
                }
                // The second query runs even when the first found no rows. If it fails, the table
                // 1 values already set are still returned.
                using (OleDbDataAdapter oda = new OleDbDataAdapter())
                {
                    oda.SelectCommand = new OleDbCommand();
                    oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                    oda.SelectCommand.CommandType = CommandType.Text;
                    oda.SelectCommand.CommandText = "select * from summary_emission_table2 where mill_assessment_id=@mill_assessment_id";
                    oda.SelectCommand.Parameters.AddWithValue("@mill_assessment_id", millAssessmentId);
                    oda.Fill(dt2);
                    foreach (DataRow dr in dt2.Rows)
                    {
                        if (dr["ID"] != null)
                        {
                            // The column names here, including conservtion_forested, must match
                            // those that InsertTable2 writes.
                            summary.oilPalmPlantedOnMineralSoil = getDouble(dr["oil_palm_planted_on_mineral_soil"]);
                            summary.oilPalmPlantedOnPeat = getDouble(dr["oil_palm_planted_on_peat"]);
                            summary.totalOilPalmPlantedArea = getDouble(dr["total_planted_area"]);
                            summary.conservationAreaForested = getDouble(dr["conservtion_forested"]);
                            summary.oer = getDouble(dr["oer"]);
                            summary.ker = getDouble(dr["ker"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is swallowed, and the partly filled summary is returned with 0 or
                // default values in the unset fields.
                return summary;
            }
            return summary;
        }
        /// <summary>
        /// Reads the four emission shares of the assessment's pie chart into a
        /// MillSummaryEmissionPieChart. As in getTable1, the last row's values win, and any
        /// exception returns the chart filled so far.
        /// </summary>
        public MillSummaryEmissionPieChart getPieChart(long? millAssessmentId)
        {
            MillSummaryEmissionPieChart chart = new MillSummaryEmissionPieChart();
            chart.millAssessment = new MillAssessment() { id = millAssessmentId };
            try
            {
                DataTable dt = new DataTable();
                using (OleDbDataAdapter oda = new OleDbDataAdapter())
                {
                    oda.SelectCommand = new OleDbCommand();
                    oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                    oda.SelectCommand.CommandType = CommandType.Text;
                    oda.SelectCommand.CommandText = "select * from summary_mill_pie_chart where mill_assessment_id=@mill_assessment_id";
                    oda.SelectCommand.Parameters.AddWithValue("@mill_assessment_id", millAssessmentId);
                    oda.Fill(dt);
                    // InsertPieChat deletes before it inserts, so rows written only through it
                    // leave at most one row per assessment.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["ID"] != null)
                        {
                            chart.ownEmission = getDouble(dr["own_emission"]);
                            chart.groupEmission = getDouble(dr["group_emission"]);
                            chart.outGrowerEmmission = getDouble(dr["outgrower_emission"]);
                            chart.millEmission = getDouble(dr["mill_emission"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return chart;
            }
            return chart;
        }
        /// <summary>
        /// The delete and the insert run on separate connections with no transaction. If the insert
        /// fails, the old row is already gone, and the failure is passed on to the caller.
        /// </summary>
        public void InsertPieChat(double own, double group, double outgrower, double mill, int millAssessmentId)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "delete from summary_mill_pie_chart where mill_assessment_id=@mill_assessment_id";
                    cmd.Parameters.AddWithValue("@mill_assessment_id", millAssessmentId);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "insert into summary_mill_pie_chart (own_emission, group_emission, outgrower_emission, mill_emission, mill_assessment_id) "
                                + " values (@own_emission, @group_emission, @outgrower_emission, @mill_emission, @mill_assessment_id)";
                    // A NaN share, such as one from a 0/0 percentage, is stored as 0 so that the
                    // insert gets a plain number.
                    cmd.Parameters.AddWithValue("@own_emission", skipNan(own));
                    cmd.Parameters.AddWithValue("@group_emission", skipNan(group));
                    cmd.Parameters.AddWithValue("@outgrower_emission", skipNan(outgrower));
                    cmd.Parameters.AddWithValue("@mill_emission", skipNan(mill));
                    cmd.Parameters.AddWithValue("@mill_assessment_id", millAssessmentId);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // The bare throw passes on the original exception with its stack trace unchanged.
                throw;
            }
        }
        /// <summary>
        /// Converts a cell to double and returns 0.0 whenever parsing fails. For a DBNull cell,
        /// ToString gives an empty string, Parse throws, and the result is 0.0. A null object
        /// throws on ToString and also ends as 0.0. A cell holding 12.5 parses to 12.5 under the
        /// current culture's number format.
        /// </summary>
        private static double getDouble(object obj)
        {
            try
            {
                return Double.Parse(obj.ToString());
            }
            catch (Exception ex)
            {
                return 0.0;
            }
        }
        /// <summary>
        /// Replaces the assessment's table 1 row: a delete followed by an insert, with any error
        /// passed on to the caller.
        /// </summary>
        public void InsertTable1(MillSummaryTable1 millSummaryTable1)
        {
            try
            {
                // The delete runs first and is closed before the insert opens a second connection,
                // so the two statements are separate.
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "delete from summary_emission_table1 where mill_assessment_id=@mill_assessment_id";
                    cmd.Parameters.AddWithValue("@mill_assessment_id", millSummaryTable1.mill_assessment_id);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "insert into summary_emission_table1 (cpo, pk, pko, pke, mill_assessment_id) "
                                + "values (@cpo, @pk, @pko, @pke, @mill_assessment_id)";
                    // Only NaN is replaced. Positive and negative infinity pass through skipNan
                    // unchanged.
                    cmd.Parameters.AddWithValue("@cpo", skipNan(millSummaryTable1.cpo));
                    cmd.Parameters.AddWithValue("@pk", skipNan(millSummaryTable1.pk));
                    cmd.Parameters.AddWithValue("@pko", skipNan(millSummaryTable1.pko));
                    cmd.Parameters.AddWithValue("@pke", skipNan(millSummaryTable1.pke));
                    cmd.Parameters.AddWithValue("@mill_assessment_id", millSummaryTable1.mill_assessment_id);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Replaces the assessment's table 2 row: deletes it, then inserts the nine area and rate
        /// columns. Any error is rethrown, and if the insert fails, the delete has already taken
        /// effect.
        /// </summary>
        public void InsertTable2(MillSummaryTable2 millSummaryTable2)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "delete from summary_emission_table2 where mill_assessment_id=@mill_assessment_id";
                    cmd.Parameters.AddWithValue("@mill_assessment_id", millSummaryTable2.mill_assessment_id);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    // The ACE provider binds these @-named parameters by position, so the
                    // AddWithValue calls below must keep the column order of this statement.
                    cmd.CommandText = "insert into summary_emission_table2 ( oil_palm_planted_on_mineral_soil, oil_palm_planted_on_peat, conservtion_forested, conservation_non_forested, total_planted_area, conservation_area, oer, ker, mill_assessment_id) "
                                    + "  values ( @oil_palm_planted_on_mineral_soil, @oil_palm_planted_on_peat, @conservtion_forested, @conservation_non_forested, @total_planted_area, @conservation_area, @oer, @ker, @mill_assessment_id )";
                    cmd.Parameters.AddWithValue("@oil_palm_planted_on_mineral_soil", skipNan(millSummaryTable2.oil_palm_planted_on_mineral));
                    cmd.Parameters.AddWithValue("@oil_palm_planted_on_peat", skipNan(millSummaryTable2.oil_palm_planted_on_peat));
                    cmd.Parameters.AddWithValue("@conservtion_forested", skipNan(millSummaryTable2.conservtion_forested));
                    cmd.Parameters.AddWithValue("@conservation_non_forested", skipNan(millSummaryTable2.conservation_non_forested));
                    // These four values are also passed through skipNan, so a NaN here is stored
                    // as 0.
                    cmd.Parameters.AddWithValue("@total_planted_area", skipNan(millSummaryTable2.total_planted_area));
                    cmd.Parameters.AddWithValue("@conservation_area", skipNan(millSummaryTable2.conservation_area));
                    cmd.Parameters.AddWithValue("@oer", skipNan(millSummaryTable2.oer));
                    cmd.Parameters.AddWithValue("@ker", skipNan(millSummaryTable2.ker));
                    cmd.Parameters.AddWithValue("@mill_assessment_id", millSummaryTable2.mill_assessment_id);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Replaces every table 6 row of the assessment with one row per list item, each item
        /// inserted on its own connection. If an insert fails partway, the rows inserted before it
        /// stay in the table and the exception is rethrown.
        /// </summary>
        public void InsertTable6(List<MillSummaryFFBDataVM> millSummaryTable6List,int millAssessmentId)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "delete from summary_mill_ffb_table6 where mill_assessment_id=@mill_assessment_id";
                    cmd.Parameters.AddWithValue("@mill_assessment_id", millAssessmentId);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
                // An empty list leaves the assessment with no table 6 rows, since the delete has
                // already run.
                foreach (MillSummaryFFBDataVM millSummaryTable6 in millSummaryTable6List)
                {
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.Connection = new OleDbConnection(ConnectionString);
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "insert into summary_mill_ffb_table6 (supplier_name, production_by_plantation, ffb_supplied_by_plantation, percentage_of_ffb, mill_assessment_id  ) "
                                        + "  values (@supplier_name, @production_by_plantation, @ffb_supplied_by_plantation, @percentage_of_ffb, @mill_assessment_id  )";
                        cmd.Parameters.AddWithValue("@supplier_name", millSummaryTable6.supplierName);
                        cmd.Parameters.AddWithValue("@production_by_plantation", skipNan(millSummaryTable6.productionByPlantation));
                        cmd.Parameters.AddWithValue("@ffb_supplied_by_plantation", skipNan(millSummaryTable6.ffbSuppliedByPlantation));
                        cmd.Parameters.AddWithValue("@percentage_of_ffb", skipNan(millSummaryTable6.percentOfFFBSuppliedByPlantation));
                        // Each row is saved under the item's own millAssessmentId, not under the
                        // millAssessmentId argument used by the delete, so the two must agree for
                        // the replace to hold.
                        cmd.Parameters.AddWithValue("@mill_assessment_id", millSummaryTable6.millAssessmentId);
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Maps NaN to 0.0 and returns every other value unchanged; for example, NaN gives 0.0 and
        /// 3.2 gives 3.2.
        /// </summary>
        public double skipNan(double obj)
        {
            if (double.IsNaN(obj))
            {
                return 0.0;
            } else
            {
                return obj;
            }
        }
    }
}
