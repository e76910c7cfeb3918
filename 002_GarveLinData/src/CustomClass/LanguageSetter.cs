/*
 * Saves a chosen language code to an XML file in the startup folder, and looks up translated text
 * in a DataTable of translation rows. The two methods share no state. SaveLanguageToXML rewrites
 * the whole file on each call. GetTranslation filters rows by an integer code and returns the
 * Translate text of the first matching row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml;

namespace GarveLin.Data.CustomClass
{
    public class LanguageSetter
    {
        public void SaveLanguageToXML(string savedLanguage) // Save latest language to XML
        {
            // Creating the writer truncates any existing Language.xml, so the file only ever holds
            // the latest language.
            XmlTextWriter xmlTextWriter = new XmlTextWriter(Application.StartupPath + "\\Language.xml", null); 
            xmlTextWriter.Formatting = Formatting.Indented; // make it indent 
            //create document
            xmlTextWriter.WriteStartDocument();
            // Writes a MySelectedValues root holding one Language element with the code as its
            // text. The two WriteEndElement calls close the inner element, then the root.
            xmlTextWriter.WriteStartElement("MySelectedValues");

            xmlTextWriter.WriteStartElement("Language");
            xmlTextWriter.WriteString(savedLanguage);
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();

            //write and close XmlWriter
            xmlTextWriter.WriteEndDocument(); // close document
            xmlTextWriter.Flush(); // write
            xmlTextWriter.Close(); // close 
        }

        public string GetTranslation(DataTable dt, int defaultLanguageCode)
        {
            // The query runs later, when it is enumerated. Field<int> throws at that point if the
            // column is missing, or if a row holds DBNull or a non-int value.
            var source = dt.AsEnumerable().Where(s => s.Field<int>("DefaultLanguageCode") == defaultLanguageCode);
            bool Exist = false;
            // Checks for at least one match first, because CopyToDataTable throws on an empty
            // sequence. With no match the method returns an empty string.
            foreach (var item in source)
            {
                Exist = true; break;
            }

            if (!Exist) return "";

            DataTable selectedLang = source.CopyToDataTable();
            // Only the first matching row is used. Each literal br marker becomes a line break, so
            // a stored value with one marker returns two lines.
            string translation = selectedLang.Rows[0]["Translate"].ToString().Replace("<br/>", Environment.NewLine);
            return translation;
        }
   }
}
