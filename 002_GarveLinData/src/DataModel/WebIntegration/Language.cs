/*
 * Lists one language by languageCode and languageName; LanguageTranslation links to it, and
 * modifiedDate and modifiedTime are separate fields.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Language
    {
        public long? id;
        public string languageCode;
        public string languageName;
        public DateTime? createdDate;
        public DateTime? modifiedDate;
        public DateTime? modifiedTime;
    }
}
