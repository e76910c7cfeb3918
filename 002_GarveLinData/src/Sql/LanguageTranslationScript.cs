/*
 * SQL text for three tables: T_GHG_LanguageDefault holds base strings keyed by DefaultLanguageCode
 * and grouped by PageID, T_GHG_LanguageTranslation holds per-language text for those codes, and
 * T_GHG_Language flags active languages. The read queries left join defaults to translations, so
 * each base string appears even when it has no translation. The writes insert translations, delete
 * them by language or by page, and toggle the active flag.
 */
using System.Linq;

namespace GarveLin.Data.Sql
{
    public class LanguageTranslationScript
    {
        public static readonly string sqlGetTranlationByStringChunck = @"select lt.* from t_ghg_language ll, t_ghg_languagedefault l, t_ghg_languagetranslation lt where l.DefaultLanguage = @DefaultLanguage and ll.active=1 and ll.LanguageCode=lt.LanguageCode and lt.DefaultLanguageCode= l.DefaultLanguageCode";

           

        public static readonly string sqlGetListPage = @"Select [PageID], [PageName] from T_GHG_PageList Order By PageID asc";

        public static readonly string sqlGetListLanguage = @"Select * from T_GHG_Language";

        public static readonly string sqlGetListTranslationByPage = @"Select a.[PageID], a.[DefaultLanguage] , b.[ID], a.[DefaultLanguageCode], b.[Translation] from (select * from T_GHG_LanguageDefault where [PageID] = @PageCode) as a left join ( select b.[ID], b.[Translation], b.DefaultLanguageCode from T_GHG_LanguageTranslation b where b.LanguageCode = @LanguageCode ) as b on b.[DefaultLanguageCode] = a.[DefaultLanguageCode]";

        /// <summary>
        /// Same shape as the page query, but covers every page.
        /// </summary>
        public static readonly string sqlGetListTranslation = @"Select a.[PageID], a.[DefaultLanguage], b.[ID], a.[DefaultLanguageCode], b.[Translation] from T_GHG_LanguageDefault as a left join ( select b.[ID], b.[Translation], b.DefaultLanguageCode from T_GHG_LanguageTranslation b where b.LanguageCode = @LanguageCode ) as b on b.[DefaultLanguageCode] = a.[DefaultLanguageCode]";

        public static readonly string sqlGetTranslation = @"select a.[DefaultLanguage], b.[Translation]
                                                            from  T_GHG_LanguageDefault a
                                                            left join
                                                            (

                                                            select a.*
                                                            from T_GHG_LanguageTranslation a
                                                            where a.DefaultLanguageCode=@DefaultLanguageCode and a.LanguageCode=@LanguageCode

                                                            ) as b on b.DefaultLanguageCode = a.DefaultLanguageCode
                                                            where a.DefaultLanguageCode = @DefaultLanguageCode";

        public static readonly string sqlGetTranslationByPage = @"select IIF(b.[Translation] = '' or b.[Translation] is null, a.[DefaultLanguage], b.[Translation]) as [Translate], a.DefaultLanguageCode
                                                            from  T_GHG_LanguageDefault a
                                                            left join
                                                            (
                                                            select a.*
                                                            from T_GHG_LanguageTranslation a
                                                            where a.LanguageCode=@LanguageCode
                                                            ) as b on b.DefaultLanguageCode = a.DefaultLanguageCode
                                                            where a.PageID = @PageID";

        public static readonly string sqlInsertTranslation = @"insert into T_GHG_LanguageTranslation ([DefaultLanguageCode], [LanguageCode], [Translation]) values (@DefaultLanguageCode, @LanguageCode, @Translation)";

        public static readonly string sqlDeleteTranslationByPage = @"delete from T_GHG_LanguageTranslation where [LanguageCode] = @LanguageCode and [DefaultLanguageCode] in (select [DefaultLanguageCode] from T_GHG_LanguageDefault where [PageID] = @PageID)";

        public static readonly string sqlDeleteTranslation = @"delete from T_GHG_LanguageTranslation where [LanguageCode] = @LanguageCode";

        public static readonly string sqlUpdateSelection = @"update  T_GHG_Language  set active= 1 where [LanguageCode] = @LanguageCode";

        /// <summary>
        /// With no WHERE clause, this sets active to 0 on every language, whereas
        /// sqlUpdateSelection sets it to 1 for one code.
        /// </summary>
        public static readonly string sqlUnsetSelection = @"update  T_GHG_Language  set active= 0 ";
        

    }
}
