/*
 * Two plain records: a translation string keyed by page and language codes, and a link between a
 * mill and an assessment with a status and an integer value.
 */
namespace GarveLin.Data.DataModel
{
    public class LanguageTranslationModel
    {
        public int PageID { get; set; }
        public int DefaultLanguageCode { get; set; }
        public string LanguageCode { get; set; }
        public string Translation { get; set; }
    }
    public class MillAssessmentModel
    {
        public int MillAssessmentID { get; set; }
        public int MillID { get; set; }
        public int AssessmentID { get; set; }
        public int AssessmentStatus { get; set; }
        public int Value { get; set; }
    }
}
