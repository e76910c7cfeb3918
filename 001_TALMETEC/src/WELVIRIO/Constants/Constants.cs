/*
 * Holds shared settings and string keys as public static fields. The API base path comes from the
 * WebApiBasePath app setting, with a fallback; the other fields are fixed values. The
 * APP_PROPERTY_ names are keys into Application.Current.Properties, where other code stores and
 * reads the logged-in user and current selections. The fields are not readonly, so any code can
 * reassign them at runtime.
 */
using System;

namespace WELVIRIO.Constants
{
    public static class Constants
    {
        public static Boolean isDevelopmentMode = false;


        /// <summary>
        /// The ?? fallback applies only when the key is absent from the configuration file; an
        /// empty value in the file is kept as it is.
        /// </summary>
        public static string DEV_WEB_API_BASE_PATH = System.Configuration.ConfigurationManager.AppSettings["WebApiBasePath"] ?? "https://api.ghg.example";

        public static string APP_NAME = "Production Application";

        public static int MILL_ASSESSMENT_APPROVED = 3;
        public static int MILL_ASSESSMENT_SYNCED = 5;

        public static string MILLNOMILL = "mill_no_mill";
        public static string AUDITOR = "auditor";
        public static string GUEST = "guest";

        public static string USER_TYPE = "userType";

        public static string USER_ROLE = "GHG03";

        public static String CURRENT_PUSH_JSON_SIZE = "CURRENT_PUSH_JSON_SIZE";

        /// <summary>
        /// The value "userId" must stay in step with AuthService, which reads the same key as a
        /// literal string.
        /// </summary>
        public static string APP_PROPERTY_USERID = "userId";
        public static string APP_PROPERTY_USERNAME = "username";
        public static string APP_PROPERTY_SELECTEDMILLID = "SelectedMillId";
        public static string APP_PROPERTY_SELECTEDLANCODE = "SelectedLangCode";
        public static string APP_PROPERTY_SELECTEDSUPPLIERID = "SelectedSuplierId";
        public static string APP_PROPERTY_SUPPLIER_TYPE_ID = "SupplierTypeId";
        public static string APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID = "SelectedSuplierListId";

        public static string IS_AUTOSYNC = "IS_AUTOSYNC";

        /// <summary>
        /// Passed as the crop cycle argument to the land conversion formula in
        /// SupplierSummarySaver.
        /// </summary>
        public static int APP_CROP_CYCLE_YEAR = 25;

        public static string APP_MAINFRAME_WIDTH = "main_width";
        public static string APP_MAINFRAME_HEIGHT = "main_height";

        public static string SELECTED_ASSESSMENT_YEAR = "assessment_year";
        public static string SELECTED_MILL_NAME = "SELECTED_MILL_NAME";

        public static string DB_FILE_NAME = "ZENBERELVersion4";

        public static String MILL_EXTRACTION_TAB = "MILL_EXTRACTION_TAB";
        public static String MILL_FFB_TAB = "MILL_FFB_TAB";
        public static String MILL_PK_CRUSHING_TAB = "MILL_PK_CRUSHING_TAB";
        public static String MILL_PKS_TAB = "MILL_PKS_TAB";
        public static String MILL_POME_TAB = "MILL_POME_TAB";
        public static String MILL_ELETRICITY_TAB = "MILL_ELETRICITY_TAB";
        public static String MILL_MILL_FUEL_TAB = "MILL_MILL_FUEL_TAB";
        public static String MILL_EFB_TAB = "MILL_EFB_TAB";
        public static String MILL_CPOMPOST_TAB = "MILL_CPOMPOST_TAB";

        public static int WEB_AUDITOR_PROFILE_ID = 2;

    }
}
