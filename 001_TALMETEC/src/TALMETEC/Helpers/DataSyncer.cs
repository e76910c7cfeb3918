/*
 * Synchronises a local Access database with a remote web API over HTTP. Each network method builds
 * its own HttpClient, picks a path with or without the deployed prefix according to
 * Constants.isDevelopmentMode, and blocks on .Result. On failure it returns false, null, an empty
 * list or a partly filled object. A push gathers local tables through preparePushData, posts them
 * with a bearer token from _getToken, and then calls InitialPullData, which overwrites the
 * database from an empty template and refills it through _inserIntialData. The methods share state
 * through Application.Current.Properties: the user id, user name, user type, auto-sync flag,
 * selected mill and the size of the last pushed JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Script.Serialization;
using System.Windows;
using TALMETEC.View.Popups;
using WELVIRIO.Constants;
using WELVIRIO.Helpers;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataAccess.WebIntegration;
using GarveLin.Data.DataModel.WebIntegration;
using GarveLin.Data.DataService;
using User = GarveLin.Data.DataModel.WebIntegration.User;

namespace TALMETEC.Helpers
{
    /// <summary>
    /// Every HTTP call here is synchronous, because each waits on .Result, so a caller on the UI
    /// thread stays blocked until the server answers or the request fails.
    /// </summary>
    public class DataSyncer
    {
        /// <summary>
        /// Set to a new instance at the start of every _inserIntialData call and used only at the
        /// end of that call, so no value carries over between syncs.
        /// </summary>
        WELVIRIO.Helpers.SupplierSummarySaver SupplierSummarySaver;
        /// <summary>
        /// Runs two calls in order: it checks the credentials against the authenticate endpoint,
        /// and only if that succeeds fetches the profile and stores it locally through InsertUser.
        /// Returns true only when both steps succeed. If the profile comes back null, the user is
        /// not stored, and the method returns false even though the credentials were accepted.
        /// </summary>
        public bool authenticateAndPopulateuser(string username, string password)
        {
            if (authenticateUser(username, password))
            {
                var user = getLoggedINUserProfile(username);
                if (user != null)
                {
                    new WIGroupService().InsertUser(user);
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Refreshes the locally stored profile without checking credentials first. A null profile
        /// is skipped, and any exception is caught, so the caller never learns whether the refresh
        /// happened.
        /// </summary>
        public void pullUserData(string username)
        {
            try
            {
                var user = getLoggedINUserProfile(username);
                if (user != null)
                {
                    new WIGroupService().InsertUser(user);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Sends the user name and password as JSON with PUT and reports only whether the server
        /// accepted them. The token in the body is read but not passed back, so a caller that needs
        /// a token uses _getToken instead. Any exception, such as no network or a body that is not
        /// a WebTokenVM, returns false.
        /// </summary>
        public bool authenticateUser(string userName, string password)
        {
            WebTokenVM tokenVM = new WebTokenVM();
            WebLoginVM loginVM = new WebLoginVM();
            WebForgotPasswordVM wVM = new WebForgotPasswordVM();
            WIGroupService groupService = new WIGroupService();
            loginVM.username = userName;
            loginVM.password = password;
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));//ACCEPT header
                // The deployed path carries an extra leading segment. Development mode removes it,
                // so the same code can reach either server from the single base address in
                // Constants.DEV_WEB_API_BASE_PATH.
                var path = "/zenberel-0.0.1-SNAPSHOT/api/authenticate";
                if (Constants.isDevelopmentMode) path = "/api/authenticate";

                HttpResponseMessage response = client.PutAsJsonAsync(path, loginVM).Result;

                // A 406 Not Acceptable status counts as success as well as any 2xx, so the body is
                // still deserialized and true is returned. The same status rule appears in most
                // calls in this class.
                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode.ToString() == "Not Acceptable")
                {
                    tokenVM = response.Content.ReadAsAsync<WebTokenVM>().Result;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Fetches the profile with a GET that puts the name in the userName query parameter.
        /// Returns null when the status is not accepted or when anything throws, so callers must
        /// check for null before using the result.
        /// </summary>
        public User getLoggedINUserProfile(string userName)
        {
            User user = null;
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));//ACCEPT header
                var path = "/zenberel-0.0.1-SNAPSHOT/api/open/desktop-integration/get-user-info?userName=";
                if (Constants.isDevelopmentMode) path = "/api/open/desktop-integration/get-user-info?userName=";

                HttpResponseMessage response = client.GetAsync($"{path}{userName}").Result;

                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode.ToString() == "Not Acceptable")
                {
                    user = response.Content.ReadAsAsync<User>().Result;
                }
                return user;
            }
            catch (Exception ex)
            {
                return user;
            }
        }
        /// <summary>
        /// Sends the user name and new password with PUT. When the server returns a UserAuthVM
        /// whose body is a user, that user is written to the local store through UpdateUserPassword
        /// before being returned. A null body means no local change happens and the caller receives
        /// null.
        /// </summary>
        public User changePassword(string userName, string password)
        {
            UserAuthVM userAuthVm = new UserAuthVM();
            WebLoginVM loginVM = new WebLoginVM();
            WebForgotPasswordVM wVM = new WebForgotPasswordVM();
            WIGroupService groupService = new WIGroupService();
            loginVM.username = userName;
            loginVM.password = password;
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));//ACCEPT header
                var path = "/zenberel-0.0.1-SNAPSHOT/api/open/users/desktop/reset-password";
                if (Constants.isDevelopmentMode) path = "/api/open/users/desktop/reset-password";

                HttpResponseMessage response = client.PutAsJsonAsync(path, loginVM).Result;

                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode.ToString() == "Not Acceptable")
                {
                    userAuthVm = response.Content.ReadAsAsync<UserAuthVM>().Result;
                    // Updates the local password copy only when the server returned a user, so a
                    // rejected reset leaves the stored credentials as they were.
                    if (userAuthVm.body != null)
                    {
                        groupService.UpdateUserPassword(userAuthVm.body);
                    }
                }
                return userAuthVm.body;
            }
            catch (Exception ex)
            {
                return userAuthVm.body;
            }
        }
        /// <summary>
        /// Returns the mills visible to the named user. When the status is not accepted or a call
        /// throws, the caller gets the empty list created up front, not null, so it can enumerate
        /// the result without checking.
        /// </summary>
        public List<GarveLin.Data.DataModel.WebIntegration.Mill> pullMillList(string userName)
        {
            List<GarveLin.Data.DataModel.WebIntegration.Mill> millList = new List<GarveLin.Data.DataModel.WebIntegration.Mill>();
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));//ACCEPT header
                var path = "/zenberel-0.0.1-SNAPSHOT/api/open/desktop/get-all-mills?userName=";
                if (Constants.isDevelopmentMode) path = "/api/open/desktop/get-all-mills?userName=";

                HttpResponseMessage response = client.GetAsync($"{path}{userName}").Result;

                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode.ToString() == "Not Acceptable")
                {
                    millList = response.Content.ReadAsAsync<List<GarveLin.Data.DataModel.WebIntegration.Mill>>().Result;
                }
                return millList;
            }
            catch (Exception ex)
            {
                return millList;
            }
        }

        /// <summary>
        /// Lists the assessments of one mill, with the mill id placed as a path segment instead of
        /// a query parameter. For example, mill 42 requests
        /// ".../get-all-millAssessment-by-mill/42". On failure it returns an empty list.
        /// </summary>
        public List<MillAssessment> pullAssessmentYearList(long millId)
        {
            List<MillAssessment> millAssessmentYearList = new List<MillAssessment>();
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));//ACCEPT header
                var path = "/zenberel-0.0.1-SNAPSHOT/api/open/desktop-integration/get-all-millAssessment-by-mill/";
                if (Constants.isDevelopmentMode) path = "/api/open/desktop-integration/get-all-millAssessment-by-mill/";

                HttpResponseMessage response = client.GetAsync($"{path}{millId}").Result;

                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode.ToString() == "Not Acceptable")
                {
                    millAssessmentYearList =
                        response.Content.ReadAsAsync<List<MillAssessment>>().Result;
                }
                return millAssessmentYearList;
            }
            catch (Exception ex)
            {
                return millAssessmentYearList;
            }
        }

        /// <summary>
        /// Fetches the fertiliser custom values for one mill assessment, with the id appended to
        /// the path. It returns an empty list on error, so a caller cannot tell "no values" from
        /// "request failed".
        /// </summary>
        public List<DefaultValueFertiliserForUser> pullCustomFertilzerValeusByMillAssessmentId(
            long millAssessmentId)
        {
            List<DefaultValueFertiliserForUser> defaultValueFertiliserForUsers =
                new List<DefaultValueFertiliserForUser>();
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));//ACCEPT header
                var path = "/zenberel-0.0.1-SNAPSHOT/api/open/default-value-fertiliser-for-admins/first-screen/";
                if (Constants.isDevelopmentMode) path = "/api/open/default-value-fertiliser-for-admins/first-screen/";

                HttpResponseMessage response = client.GetAsync($"{path}{millAssessmentId}").Result;

                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode.ToString() == "Not Acceptable")
                {
                    defaultValueFertiliserForUsers =
                        response.Content.ReadAsAsync<List<DefaultValueFertiliserForUser>>().Result;
                }
                return defaultValueFertiliserForUsers;
            }
            catch (Exception ex)
            {
                return defaultValueFertiliserForUsers;
            }
        }

        /// <summary>
        /// Asks the server to start a password reset with PUT. As in changePassword, a returned
        /// user is written locally through UpdateUserPassword and then returned, and a null body
        /// returns null.
        /// </summary>
        public User forgotPassword(string userName)
        {
            UserAuthVM responseData = new UserAuthVM();
            UserAuthVM userAuthVm = new UserAuthVM();
            WebForgotPasswordVM wVM = new WebForgotPasswordVM();
            WIGroupService groupService = new WIGroupService();
            // The server expects the login in the email field of WebForgotPasswordVM, so the user
            // name is placed there.
            wVM.email = userName;
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));//ACCEPT header
                var path = "/zenberel-0.0.1-SNAPSHOT/api/open/users/desktop/forgot-password";
                if (Constants.isDevelopmentMode) path = "/api/open/users/desktop/forgot-password";

                HttpResponseMessage response = client.PutAsJsonAsync(path,wVM).Result;

                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode.ToString() == "Not Acceptable")
                {
                    userAuthVm = response.Content.ReadAsAsync<UserAuthVM>().Result;
                    if (userAuthVm.body != null)
                    {
                        groupService.UpdateUserPassword(userAuthVm.body);
                    }
                }
                return userAuthVm.body;
            }
            catch (Exception ex)
            {
                return userAuthVm.body;
            }
        }
        /// <summary>
        /// Downloads every record for one mill assessment and rebuilds the local database from it.
        /// Unlike the other pull methods it has no try/catch, so network, parsing or file errors
        /// reach the caller. pushData and pushDataManual call it after each successful push, so it
        /// runs once per completed push. pullUser is not read in this body.
        /// </summary>
        public bool InitialPullData(long millAssessmentId,bool pullUser=false)
        {
            Console.WriteLine("InitialPullData....");
            ZenberelDesktopIntegrationVM responseData = new ZenberelDesktopIntegrationVM();
            Console.WriteLine("data pull call....");
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));//ACCEPT header
            // The user name comes from application properties, so a user must be logged in before
            // this runs; if the property is missing, the query ends with an empty userName.
            var para = $"?userName={System.Windows.Application.Current.Properties[Constants.APP_PROPERTY_USERNAME]}";
            var path = "/zenberel-0.0.1-SNAPSHOT/api/open/desktop-integration/get-all-data/";
            if (Constants.isDevelopmentMode) path = "/api/open/desktop-integration/get-all-data/";

            HttpResponseMessage response = client.GetAsync($"{path}{millAssessmentId}{para}").Result;

            var userService = new UserService();
            // The current user id is read from application properties and parsed with int.Parse,
            // which throws when the property is missing or not numeric, before any local data has
            // been changed.
            var userVm = userService.byId(int.Parse(System.Windows.Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()));
            User user = new User()
            {
                id = userVm.id,
                firstName = userVm.firstName,
                lastName = userVm.lastName,
                email = userVm.email,
                login = userVm.email,
                randomPassword = userVm.paswordTxt

            };
            user.profile = new Profile() { id = userVm.profileId};
            
            Console.WriteLine(response);
            // This call also accepts 409 Conflict as success, which the other calls do not, so a
            // conflict response still leads to a rebuild.
            if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode == HttpStatusCode.Conflict || response.StatusCode.ToString() == "Not Acceptable")
            {
                responseData = response.Content.ReadAsAsync<ZenberelDesktopIntegrationVM>().Result;
                // The working database is replaced by a copy of the empty template, with overwrite
                // on, before the downloaded data is inserted. Every local row not in the response
                // is lost. If _inserIntialData then fails, the database is left empty or only
                // partly filled.
                File.Copy(System.Windows.Forms.Application.StartupPath + "\\ZENBERELVersion4Empty.accdb", System.Windows.Forms.Application.StartupPath + "\\ZENBERELVersion4.accdb", true);
                Console.WriteLine("file reppalced");
                // Fills the fresh database. Its result is returned at the end, so false means the
                // response had no accountDetails and only the empty template remains.
                var initialLoad = _inserIntialData(responseData);
                Console.WriteLine("http call ends and got result....");
                // Right after the rebuild, the local data is serialised the same way as for a
                // push, and its length times two is stored as CURRENT_PUSH_JSON_SIZE. For example,
                // 12,000 characters store "24000". pushData compares against this value to skip
                // pushes when nothing has changed.
                var intialJsonSettings = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
                var intialJsonData = intialJsonSettings.Serialize(preparePushData());
                Console.WriteLine(intialJsonData);
                Console.WriteLine(intialJsonData.ToString());
                var intialJsonSize = (intialJsonData.ToString().Length * 2);
                System.Windows.Application.Current.Properties[Constants.CURRENT_PUSH_JSON_SIZE] = intialJsonSize.ToString();
                var millService = new MillService();
                // Selects the mill again only when a non-zero mill id is stored. A missing or zero
                // id leaves the selection as the rebuild left it.
                if (System.Windows.Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID] != null && Converters.getIntValue(System.Windows.Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID]) != 0)
                {
                    millService.ChangeSelectedMill(Converters.getIntValue(System.Windows.Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID]));
                }
                return initialLoad;

            }
            else
            {
                // A status that is not accepted returns false before the file copy, so the
                // existing local database stays as it was.
                Console.WriteLine("http not success");
                Console.WriteLine(response.StatusCode);
                return false;
            }
        }

        public void pullData()
        {
        }
        /// <summary>
        /// Assembles the full outgoing payload from local tables through WIPushService. Mill
        /// assessments come first, then suppliers for each assessment, then child records for each
        /// supplier list, then the values that hang off those children, then per-assessment mill
        /// data, custom values and comments. Each stage walks lists filled by an earlier stage, so
        /// the order of the blocks matters. The user id is read again from application properties
        /// for most queries.
        /// </summary>
        public ZenberelDesktopIntegrationVM preparePushData()
        {
            WIPushService wIPushService = new WIPushService();
            UserService userSerivice = new UserService();
            ZenberelDesktopIntegrationVM zenberelData = new ZenberelDesktopIntegrationVM();
            MillSummarySaveService millSumSaveService = new MillSummarySaveService();
            try
            {
                var userData = userSerivice.byId(
                    int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()));
                // Collects the supplier-to-mill mappings of every user in the local store, not
                // only the logged-in user.
                List<User> user = wIPushService.allUsers();

                zenberelData.userMillMappingBySF = new List<UserMillMappingBySF>();
                List<MillAssessment> currentMillAssessment;

                foreach (User item in user)
                {
                    zenberelData.userMillMappingBySF.AddRange(wIPushService.millMappingSfByUser(item.id));
                }

                zenberelData.millAssessment = new List<MillAssessment>();
                // The same currentMillAssessment list is used for the per-mill loops further down,
                // so those loops cover exactly the assessments added here.
                currentMillAssessment = wIPushService.currentMillAssessment();
                zenberelData.millAssessment.AddRange(currentMillAssessment);

                foreach (MillAssessment item in zenberelData.millAssessment)
                {
                    // supplier and supplierList are extended but not created in this method. They
                    // must already be lists on a new ZenberelDesktopIntegrationVM, otherwise the
                    // exception is caught and the partly built payload is returned.
                    zenberelData.supplier.AddRange(wIPushService.suppliersByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString())));
                    zenberelData.supplierList.AddRange(wIPushService.suppliersListByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString())));
                }
                // These lists are created before the supplier loop fills them. A supplier list
                // with no children still leaves each one as an empty list, not null.
                zenberelData.supplierProductionValue = new List<SupplierProductionValue>();
                zenberelData.ffbcropproduction = new List<FfbCropProduction>();
                zenberelData.ffboilMill = new List<FfboilMill>();
                zenberelData.ffboilMillValue = new List<FfboilMillValue>();
                zenberelData.ffbCollectionCenter = new List<FfbCollectionCenter>();
                zenberelData.ffbCollectionCenterValue = new List<FfbCollectionCenterValue>();
                zenberelData.ffbPlantingData = new List<FfbPlantingData>();
                zenberelData.ffbFertiliserSource = new List<FfbFertiliserSource>();
                zenberelData.ffbfieldFuel = new List<FfbfieldFuel>();
                zenberelData.ffbFieldFuelValue = new List<FfbFieldFuelValue>();
                zenberelData.ffbcropsequestration = new List<FfbCropSequestration>();
                zenberelData.ffbconservation = new List<FfbConservation>();

                // Collects every child table for each supplier list. Some queries take both the
                // server id and desktopGeneratedId, so rows can be matched whether or not they
                // have been synced.
                foreach (var item in zenberelData.supplierList)
                {
                    zenberelData.supplierProductionValue.AddRange(wIPushService.supplierProductionValueByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.desktopGeneratedId));
                    zenberelData.ffbcropproduction.AddRange(
                        wIPushService.ffbCropProductionValueBySupplierList(item.id, item.desktopGeneratedId));
                    zenberelData.ffboilMill.AddRange(
                        wIPushService.ffbOilMillBySupplierList(item.id, item.desktopGeneratedId));
                    zenberelData.ffbCollectionCenter.AddRange(wIPushService.ffbCollectionCenterBySupplierList(item.id,
                        item.desktopGeneratedId));
                    // When a supplier list has id 0, its desktopGeneratedId stands in as the key.
                    // For example, id 0 with desktopGeneratedId 17 queries with 17, and id 5
                    // queries with 5.
                    zenberelData.ffbPlantingData.AddRange(wIPushService.ffbPlantingDataBySupplierList(
                        item.id != 0 ? item.id : item.desktopGeneratedId,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.desktopGeneratedId));
                    zenberelData.ffbFertiliserSource.AddRange(wIPushService.ffbFertilizerBySupplierList(
                        item.id != 0 ? item.id : item.desktopGeneratedId,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString())));
                    zenberelData.ffbfieldFuel.AddRange(wIPushService.ffbFieldFuelBySupplierList(
                        item.id != 0 ? item.id : item.desktopGeneratedId,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString())));
                    zenberelData.ffbcropsequestration.AddRange(wIPushService.ffbCropSequesBySupplierList(
                        item.id != 0 ? item.id : item.desktopGeneratedId,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString())));
                    zenberelData.ffbconservation.AddRange(wIPushService.ffbConservationBySupplierList(
                        item.id != 0 ? item.id : item.desktopGeneratedId,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString())));
                }

                // Crop sequestration rows bring in their profile custom values, keyed by the row's
                // sequestration profile, supplier list id and the logged-in user. A profile that
                // is not found is skipped, but the crop-profile list is always extended, possibly
                // with nothing.
                if (zenberelData.ffbcropsequestration != null && zenberelData.ffbcropsequestration.Count > 0)
                {
                    foreach (var ffbCropSequestration in zenberelData.ffbcropsequestration)
                    {
                        // This reads supplierList.id of each sequestration row, so every row is
                        // expected to carry its supplier list.
                        CustomValueProfile customProfile = wIPushService.customValueProfileByProfileId(
                            ffbCropSequestration.sequestrationProfile,
                            ffbCropSequestration.supplierList.id, userData.id);
                        if (customProfile != null) zenberelData.customValueProfileList.Add(customProfile);
                        zenberelData.customValueCropProfile.AddRange(wIPushService.customValueCropProfileByProfileId(
                            ffbCropSequestration.sequestrationProfile,
                            ffbCropSequestration.supplierList.id, userData.id));
                    }
                }

                // Field fuel values are queried per fuel record, so this must run after the
                // supplier loop has filled ffbfieldFuel.
                if (zenberelData.ffbfieldFuel != null && zenberelData.ffbfieldFuel.Count > 0)
                {
                    foreach (var ffbFuel in zenberelData.ffbfieldFuel)
                    {
                        zenberelData.ffbFieldFuelValue.AddRange((wIPushService.ffbFieldFuelValuesBySupplierList(ffbFuel.id,
                            int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                            ffbFuel.supplierList.desktopGeneratedId)));
                    }
                }

                // Exactly one value record is added for each oil mill and each collection centre,
                // whatever WIPushService returns for it, null included.
                if (zenberelData.ffboilMill != null)
                {
                    foreach (FfboilMill item in zenberelData.ffboilMill)
                    {
                        zenberelData.ffboilMillValue.Add(wIPushService.ffbOilMillValue(item.id));
                    }
                }

                if (zenberelData.ffbCollectionCenter != null)
                {
                    foreach (var item in zenberelData.ffbCollectionCenter)
                    {
                        zenberelData.ffbCollectionCenterValue.Add(wIPushService.ffbCollectionCenterValue(item.id));
                    }
                }

                // Loads every per-mill table for each current assessment, keyed by the assessment
                // id, the user id where the query takes it, and the assessment's mill id. Each
                // assessment must therefore have its mill set.
                foreach (MillAssessment item in currentMillAssessment)
                {
                    zenberelData.millExtraction.AddRange(wIPushService.millExtractionByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.mill.id));
                    zenberelData.millPalmKernelShell.AddRange(wIPushService.millPalmKernelShellByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.mill.id));

                    zenberelData.millPkCrushing.AddRange(wIPushService.millPkCrushingByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.mill.id));
                    zenberelData.millPkCrushingStatus.AddRange(wIPushService.millPkCrushingStatuByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.mill.id));
                    zenberelData.millPome.AddRange(wIPushService.millPomeByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.mill.id));
                    // POME status is keyed only by assessment and mill, not by user.
                    zenberelData.millPomeStatus.AddRange(wIPushService.millPomeStatusByMillAssessment(item.id,item.mill.id));
                    zenberelData.millElectricity.AddRange(wIPushService.millElectricityyMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.mill.id));
                    zenberelData.millFuel.AddRange(wIPushService.millFuelMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.mill.id));
                    zenberelData.millEfb.AddRange(wIPushService.millEfbByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.mill.id));
                    zenberelData.millCompostList.AddRange(wIPushService.millCompostByMillAssessment(item.id,
                        int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()),
                        item.mill.id));
                }

                // The custom value lists are created here, while defaultValuePeatForAdmin is only
                // extended, so it must already exist on the view model.
                zenberelData.customValuePlantationsList = new List<CustomValuePlantation>();
                zenberelData.customValueMillList = new List<CustomValueMill>();
                zenberelData.defaultValueFertiliserForUsersList = new List<DefaultValueFertiliserForUser>();
                zenberelData.defaultValuePreviousLandUseCategoryForUserList =
                    new List<DefaultValuePreviousLandUseCategoryForUser>();

                foreach (var item in currentMillAssessment)
                {
                    zenberelData.customValuePlantationsList.AddRange(
                        wIPushService.customValuePlantingDataByMillAssessment(item.id));
                    zenberelData.customValueMillList.AddRange(wIPushService.customValueMillByMillAssessment(item.id));
                    zenberelData.defaultValueFertiliserForUsersList.AddRange(
                        wIPushService.customValueFertilizerByMillAssessment(item.id));
                    zenberelData.defaultValuePreviousLandUseCategoryForUserList.AddRange(
                        wIPushService.customValueLUCByMillAssessment(item.id));
                    zenberelData.defaultValuePeatForAdmin.AddRange(wIPushService.customValuePeatByMillAssessment(item.id));
                }

                // Comments are collected per current assessment and sent with the rest, so they
                // reach the server in the same request.
                zenberelData.millSummaryCommentList = new List<MillSummaryComment>();
                foreach (var item in currentMillAssessment)
                {
                    zenberelData.millSummaryCommentList.AddRange(wIPushService.commentsByMillAssessment(item.id));
                }

                return zenberelData;
            }
            catch (Exception ex)
            {
                // On any exception the object is returned as far as it was filled. Callers still
                // serialise and push it, so a failure part way through can send a partial payload.
                return zenberelData;
            }
        }
        /// <summary>
        /// Pushes on request, so unlike pushData it ignores the auto-sync flag and the stored
        /// payload size. Returns "" on success, when the push is skipped, or when a loading window
        /// was passed. Otherwise it returns the exception message so the caller can show it. The
        /// loading window is closed on every path.
        /// </summary>
        public string pushDataManual(LoadingWindow loadingWindow = null)
        {
            try
            {
                // Guest sessions never push. _connectionChecker runs second, so guests make no
                // network call. A missing USER_TYPE property throws here and is handled by the
                // catch.
                if (Application.Current.Properties[Constants.USER_TYPE].ToString() != Constants.GUEST && _connectionChecker())
                {
                    WIPushService wIPushService = new WIPushService();
                    UserService userSerivice = new UserService();
                    ZenberelDesktopIntegrationVM zenberelData = new ZenberelDesktopIntegrationVM();
                    MillSummarySaveService millSumSaveService = new MillSummarySaveService();

                    var userData = userSerivice.byId(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()));
                    List<User> userService = wIPushService.allUsers();

                    zenberelData = preparePushData();
                    // Only the first assessment's status is checked. A push happens only when that
                    // status is neither approved nor synced, and when there are no assessments
                    // nothing is sent.
                    if (zenberelData.millAssessment.Count > 0 && zenberelData.millAssessment[0].assessmentStatus !=
                        Constants.MILL_ASSESSMENT_APPROVED &&
                        zenberelData.millAssessment[0].assessmentStatus != Constants.MILL_ASSESSMENT_SYNCED)
                    {
                        var jsonSettings = new JavaScriptSerializer() {MaxJsonLength = Int32.MaxValue};
                        var jsonData = jsonSettings.Serialize(zenberelData);
                        Console.WriteLine(jsonData);
                        Console.WriteLine(jsonData.ToString());
                        // The length times two gives the size of the JSON text at two bytes per
                        // character. For example, 5,000 characters give 10000. The same formula is
                        // used in InitialPullData and pushData, so the stored values can be
                        // compared.
                        var jsonSize = (jsonData.ToString().Length * 2);
                        
                        Console.WriteLine(jsonSize);
                        // The token is requested with the login and randomPassword of the first
                        // locally stored user. If no user is stored, indexing [0] throws and the
                        // catch handles it. An empty token skips the push without reporting it.
                        var token = _getToken(userService[0].login, userService[0].randomPassword);
                        if (token != "")
                        {
                            Console.WriteLine("data push call....");
                            ZenberelDesktopIntegrationVM responseData = new ZenberelDesktopIntegrationVM();
                            HttpClient client = new HttpClient();
                            client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                            client.DefaultRequestHeaders.Accept.Add(
                                new MediaTypeWithQualityHeaderValue("application/json")); //ACCEPT header
                            client.DefaultRequestHeaders.Authorization =
                                new AuthenticationHeaderValue("Bearer", token);
                            var path = "/zenberel-0.0.1-SNAPSHOT/api/open/desktop/pushing-data/";
                            if (Constants.isDevelopmentMode) path = "/api/open/desktop/pushing-data/";

                            // The payload is posted with the login appended as the last path
                            // segment, and the bearer token authorises the call.
                            HttpResponseMessage response =
                                client.PostAsJsonAsync(path + userService[0].login, zenberelData).Result;

                            if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode.ToString() == "Not Acceptable")
                            {
                                responseData = response.Content.ReadAsAsync<ZenberelDesktopIntegrationVM>().Result;
                                // The stored size is updated before the rebuild. InitialPullData
                                // then overwrites it with the size measured from the refreshed
                                // data.
                                Application.Current.Properties[Constants.CURRENT_PUSH_JSON_SIZE] = jsonSize.ToString();
                                // Two copies are taken before the rebuild wipes the database. A
                                // fixed-name backup is overwritten each time, and a second copy's
                                // name carries the month, day, year, hour and minute, so earlier
                                // pushes remain on disk unless two pushes happen in the same
                                // minute.
                                File.Copy(System.Windows.Forms.Application.StartupPath + "\\ZENBERELVersion4.accdb", System.Windows.Forms.Application.StartupPath + "\\ZENBERELVersion4Backup.accdb", true);
                                string backupDateTime =
                                    System.DateTime.Now.ToString("MM_dd_yyyy_HH_mm");
                                File.Copy(System.Windows.Forms.Application.StartupPath + "\\ZENBERELVersion4.accdb", System.Windows.Forms.Application.StartupPath + "\\ZENBERELVersion4" + backupDateTime + "Backup.accdb", true);
                                // The assessment to pull again comes from the local config key
                                // mill_assessment_year. It is parsed with long.Parse, which throws
                                // into the catch if the value is not numeric; the push has already
                                // been sent by then.
                                var millAssessmentYear = userSerivice.getConfigKeyVal("mill_assessment_year");
                                InitialPullData(long.Parse(millAssessmentYear));
                            }


                        }
                    }
                }
                if (loadingWindow != null)
                    loadingWindow.Close();
                return "";
            }
            catch(Exception pushDataError)
            {
                // With a loading window, failures are hidden: the window closes and "" comes back.
                // Without one, the message is returned for display.
                if (loadingWindow != null)
                {
                    loadingWindow.Close();
                    return "";
                }
                else
                {
                    Console.WriteLine(pushDataError.Message);

                    return pushDataError.Message;
                }

            }
        }
        /// <summary>
        /// Pushes automatically, with the same flow as pushDataManual, but adds two conditions:
        /// auto-sync must be on, and the payload size must differ from the last one stored. No
        /// timestamped backup is written, errors are only written to the console, and nothing is
        /// returned.
        /// </summary>
        public void pushData(LoadingWindow loadingWindow = null)
        {
            try
            {
                // IS_AUTOSYNC must be exactly the string "1". A missing property throws on
                // ToString and lands in the catch, so no push happens.
                if (Application.Current.Properties[Constants.USER_TYPE].ToString() != Constants.GUEST && Application.Current.Properties[Constants.IS_AUTOSYNC].ToString() == "1" && _connectionChecker())
                {
                    WIPushService wIPushService = new WIPushService();
                    UserService userSerivice = new UserService();
                    ZenberelDesktopIntegrationVM zenberelData = new ZenberelDesktopIntegrationVM();
                    MillSummarySaveService millSumSaveService = new MillSummarySaveService();
                        

                    var userData = userSerivice.byId(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()));
                    List<User> userService = wIPushService.allUsers();

                    zenberelData = preparePushData();
                    if (zenberelData.millAssessment.Count > 0 &&zenberelData.millAssessment[0].assessmentStatus !=Constants.MILL_ASSESSMENT_APPROVED &&zenberelData.millAssessment[0].assessmentStatus != Constants.MILL_ASSESSMENT_SYNCED)
                    {
                        var jsonSettings = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
                        var jsonData = jsonSettings.Serialize(zenberelData);

                        Console.WriteLine(jsonData);
                        Console.WriteLine(jsonData.ToString());
                        var jsonSize = (jsonData.ToString().Length * 2);
                        Console.WriteLine(jsonSize);
                        // A payload whose doubled length equals the stored size counts as
                        // unchanged and is not sent. Two different payloads of the same length are
                        // also skipped. A missing stored size never matches, so the first push
                        // goes ahead.
                        if (jsonSize.ToString() != Application.Current.Properties[Constants.CURRENT_PUSH_JSON_SIZE]?.ToString())
                        {
                            var token = _getToken(userService[0].login, userService[0].randomPassword);
                            if (token != "")
                            {
                                Console.WriteLine("data push call....");
                                ZenberelDesktopIntegrationVM responseData = new ZenberelDesktopIntegrationVM();
                                HttpClient client = new HttpClient();
                                client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                                client.DefaultRequestHeaders.Accept.Add(
                                    new MediaTypeWithQualityHeaderValue("application/json")); //ACCEPT header
                                client.DefaultRequestHeaders.Authorization =
                                    new AuthenticationHeaderValue("Bearer", token);
                                var path = "/zenberel-0.0.1-SNAPSHOT/api/open/desktop/pushing-data/";
                                if (Constants.isDevelopmentMode) path = "/api/open/desktop/pushing-data/";

                                HttpResponseMessage response =
                                    client.PostAsJsonAsync(path + userService[0].login, zenberelData).Result;

                                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotAcceptable || response.StatusCode.ToString() == "Not Acceptable")
                                {
                                    responseData = response.Content.ReadAsAsync<ZenberelDesktopIntegrationVM>().Result;
                                    Application.Current.Properties[Constants.CURRENT_PUSH_JSON_SIZE] = jsonSize.ToString();
                                    // Only the fixed-name backup is refreshed here before
                                    // InitialPullData rebuilds the database.
                                    File.Copy(System.Windows.Forms.Application.StartupPath + "\\ZENBERELVersion4.accdb", System.Windows.Forms.Application.StartupPath + "\\ZENBERELVersion4Backup.accdb", true);

                                    var millAssessmentYear = userSerivice.getConfigKeyVal("mill_assessment_year");
                                    InitialPullData(long.Parse(millAssessmentYear));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                Console.WriteLine(er.Message);
            }

            // The window is closed after the try/catch, so it closes whether the push succeeded,
            // was skipped or threw.
            if (loadingWindow != null)
                loadingWindow.Close();
        }
        /// <summary>
        /// Fetches a bearer token with POST, while authenticateUser uses PUT on the same path. Only
        /// a 2xx status yields the id_token. Any other status or exception gives "", which the push
        /// methods treat as "do not push".
        /// </summary>
        string _getToken(string userNmae, string password)
        {
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Constants.DEV_WEB_API_BASE_PATH);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json")); //ACCEPT header
                WebTokenVM responseData = new WebTokenVM();
                WebLoginVM loginVM = new WebLoginVM();
                loginVM.username = userNmae;
                loginVM.password = password;
                var path = "/zenberel-0.0.1-SNAPSHOT/api/authenticate";
                if (Constants.isDevelopmentMode) path = "/api/authenticate";
                HttpResponseMessage response = client.PostAsJsonAsync(path, loginVM).Result;

                if (response.IsSuccessStatusCode)
                {
                    responseData = response.Content.ReadAsAsync<WebTokenVM>().Result;
                    return responseData.id_token;
                } 
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// Checks whether the network is reachable rather than whether the data server is. It
        /// returns true whenever the GET completes, whatever its status, and false only when the
        /// request throws, as on DNS or connection failure.
        /// </summary>
        public bool _connectionChecker()
        {
            try
            {
                HttpClient client = new HttpClient();
                // The base address comes from the ConnectivityCheckUrl app setting, with a
                // built-in default used when the key is missing.
                client.BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["ConnectivityCheckUrl"] ?? "http://connectivity-check.example/");
                client.DefaultRequestHeaders.Accept.Add(
                    new MediaTypeWithQualityHeaderValue("application/json")); //ACCEPT header
                HttpResponseMessage response = client.GetAsync("/zenberel-data").Result;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Writes a downloaded payload into the freshly copied empty database. Parents are inserted
        /// before children: user and group, then assessment years, then mills with their
        /// assessments, then mill tables, custom values and comments, then suppliers and their
        /// child records. At the end the supplier summary is saved. Exceptions are not caught here,
        /// so they reach InitialPullData and then its caller.
        /// </summary>
        bool _inserIntialData(ZenberelDesktopIntegrationVM zenberelDesktopIntegrationVM)
        {
            ZenberelDesktopIntegrationVM zenberelData = zenberelDesktopIntegrationVM;
            SupplierSummarySaver = new SupplierSummarySaver();
            WIGroupService wiGroupService = new WIGroupService();
            // A payload without accountDetails inserts nothing, skips the summary save and returns
            // false.
            if (zenberelData.accountDetails != null)
            {
                wiGroupService.InsertUser(zenberelData.user);
                wiGroupService.InsertGroup(zenberelData.accountDetails);

                if (zenberelData.millAssessment != null)
                {
                    // All assessment years are inserted in a first pass, and the mills and
                    // assessments in a second, so every year row exists before any assessment is
                    // written.
                    foreach (var item in zenberelData.millAssessment)
                    {
                        wiGroupService.InsetAssessmentYear(item);
                    }
                    foreach (var item in zenberelData.millAssessment)
                    {                        
                        wiGroupService.InsertMill(item.mill, zenberelData.user, zenberelData.accountDetails);
                        wiGroupService.InsetMillAssessment(item);
                    }
                    // Each mill-level list is inserted only when present, so a section the server
                    // left out is skipped instead of throwing.
                    if (zenberelData.millExtraction != null)
                    {
                        foreach (var item in zenberelData.millExtraction)
                        {
                            wiGroupService.InsetMillExtraction(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.millPkCrushing != null)
                    {
                        foreach (var item in zenberelData.millPkCrushing)
                        {
                            wiGroupService.InsetMillPKCrushing(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.millPkCrushingStatus != null)
                    {
                        foreach (var item in zenberelData.millPkCrushingStatus)
                        {
                            wiGroupService.InsetMillPKCrushingStatus(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.millPalmKernelShell != null)
                    {
                        foreach (var item in zenberelData.millPalmKernelShell)
                        {
                            wiGroupService.InsetMillPalmKernalShell(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.millPome != null)
                    {
                        foreach (var item in zenberelData.millPome)
                        {
                            wiGroupService.InsertMillPome(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.millPomeStatus != null)
                    {
                        foreach (var item in zenberelData.millPomeStatus)
                        {
                            wiGroupService.InsertMillPomeStatus(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.millElectricity != null)
                    {
                        foreach (var item in zenberelData.millElectricity)
                        {
                            wiGroupService.InsertMillElectricity(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.millFuel != null)
                    {
                        foreach (var item in zenberelData.millFuel)
                        {
                            wiGroupService.InsertMillFuel(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.millEfb != null)
                    {
                        foreach (var item in zenberelData.millEfb)
                        {
                            wiGroupService.InsertMillEfb(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.millCompostList != null)
                    {
                        foreach (var item in zenberelData.millCompostList)
                        {
                            wiGroupService.InsertMillCompost(item, zenberelData.user);
                        }
                    }
                    // Mill custom values are inserted only when the list has at least one entry.
                    // The other custom value lists are checked only for null.
                    if (zenberelData.customValueMillList != null && zenberelData.customValueMillList.Count > 0)
                    {
                        foreach (var item in zenberelData.customValueMillList)
                        {
                            wiGroupService.InserMillCustomValues(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.customValuePlantationsList != null)
                    {
                        foreach (var item in zenberelData.customValuePlantationsList)
                        {
                            wiGroupService.InserPlantingCustomValues(item, zenberelData.user);
                        }
                    }
                    if (zenberelData.defaultValueFertiliserForUsersList != null)
                    {
                        foreach (var item in zenberelData.defaultValueFertiliserForUsersList)
                        {
                            wiGroupService.InserFertiliserCustomValues(item, zenberelData.user);
                        }
                    }
                    

                    if (zenberelData.defaultValuePreviousLandUseCategoryForUserList != null)
                    {
                        foreach (var item in zenberelData.defaultValuePreviousLandUseCategoryForUserList)
                        {
                            wiGroupService.InserLUCCustomValues(item, zenberelData.user);
                        }
                    }

                    // Server-supplied peat values are inserted once for every assessment, so three
                    // assessments and four peat rows give twelve inserts.
                    if (zenberelData.defaultValuePeatForAdmin != null)
                    {
                        foreach (var item in zenberelData.millAssessment)
                        {
                        foreach (var item1 in zenberelData.defaultValuePeatForAdmin)
                            {
                            wiGroupService.InserPeatCustomValues(item1, zenberelData.user, item);
                            }
                        }
                    }
                    else
                    {
                        // When the server sends no peat values, four fixed default rows are built
                        // for each assessment and inserted the same way, so every assessment still
                        // ends up with peat rows.
                        foreach (var item in zenberelData.millAssessment)
                        {
                            List<DefaultValuePeatForAdmin> defaultValuePeatForAdmins = new List<DefaultValuePeatForAdmin>();
                            defaultValuePeatForAdmins.Add(new DefaultValuePeatForAdmin { parameterName = "Yes, Good", defaultDepthOfWater = 60, defValue = 0.91, remark = "", millAssessment = item});
                            defaultValuePeatForAdmins.Add(new DefaultValuePeatForAdmin { parameterName = "Yes, Partial", defaultDepthOfWater = 75, defValue = 0.91, remark = "", millAssessment = item});
                            defaultValuePeatForAdmins.Add(new DefaultValuePeatForAdmin { parameterName = "No", defaultDepthOfWater = 10, defValue = 0.91, remark = "", millAssessment = item});
                            defaultValuePeatForAdmins.Add(new DefaultValuePeatForAdmin { parameterName = "Actual Measurement", defaultDepthOfWater = 100, defValue = 0.91, remark = "", millAssessment = item});
                            foreach (var item1 in defaultValuePeatForAdmins)
                            {
                                wiGroupService.InserPeatCustomValues(item1, zenberelData.user, item);
                            }
                        }
                    }


                    if (zenberelData.millSummaryCommentList != null)
                    {
                        foreach (var item in zenberelData.millSummaryCommentList)
                        {
                            wiGroupService.InsertComments(item, zenberelData.user);
                        }
                    }
                    
                    // Suppliers are inserted first and supplier lists second, so every supplier
                    // list row can refer to its supplier. The child lists below are enumerated
                    // without a null check, so they must be present whenever supplierList is.
                    if (zenberelData.supplierList != null)
                    {
                        foreach (var item in zenberelData.supplierList)
                        {
                            wiGroupService.InsetSupplier(item, zenberelData.user);

                        }
                        foreach (var item in zenberelData.supplierList)
                        {
                            wiGroupService.InsetSupplierList(item, zenberelData.user);
                            
                        }
                        
                        // Production values, crop production, oil mill values and collection
                        // centre values are inserted after the supplier lists they belong to.
                        foreach (var item in zenberelData.supplierProductionValue)
                        {
                            wiGroupService.InsetSupplierListProductionValues(item, zenberelData.user);
                        }

                        foreach (var item in zenberelData.ffbcropproduction)
                        {
                            wiGroupService.InsetFFbCropProductionValues(item, zenberelData.user);
                        }

                        foreach (var item in zenberelData.ffboilMillValue)
                        {
                            wiGroupService.InsertSupplierOilMill(item, zenberelData.user);
                        }

                        foreach (var item in zenberelData.ffbCollectionCenterValue)
                        {
                            wiGroupService.InsertSupplierCollectionCenter(item, zenberelData.user);
                        }

                        // Planting data is inserted from ffbPlantingDataVM, not from the
                        // ffbPlantingData list that preparePushData fills.
                        foreach (var item in zenberelData.ffbPlantingDataVM)
                        {
                            wiGroupService.InsertSupplierPlantingData(item, zenberelData.user);
                        }

                        WIPushService wIPushService = new WIPushService();
                        // A fertiliser source is inserted only when no local row already matches
                        // its supplier list id, mill id and source name. Repeated entries in the
                        // payload are therefore stored once. The null-conditional lookups let a
                        // source without a supplier list or mill still be queried.
                        foreach (var item in zenberelData.ffbFertiliserSource)
                        {
                            var fertilizerBySupplierListAndMillId = wIPushService.ffbFertilizerBySupplierListAndMillId(item?.supplierList?.id ,item.mill?.id, item?.fertiliserSourceName);
                            if (fertilizerBySupplierListAndMillId.Rows.Count<1)
                            {
                                wiGroupService.InsertSupplierFertiliserSource(item, zenberelData.user);
                            }
                            
                        }
                        foreach (var item in zenberelData.ffbFieldFuelValue)
                        {
                            wiGroupService.InsertSupplierFieldFuel(item, zenberelData.user);
                        }
                        foreach (var item in zenberelData.ffbcropsequestration)
                        {
                            wiGroupService.InsertSupplierCropSeq(item, zenberelData.user);
                        }
                        // count holds each conservation item's zero-based position in
                        // ffbconservation and is passed with ffbConservationVMList to
                        // InsertSupplierConservation. For example, the third item is passed with
                        // 2.
                        var count = 0;
                        foreach (var item in zenberelData.ffbconservation)
                        {
                            wiGroupService.InsertSupplierConservation(item, zenberelData.user,zenberelData.ffbConservationVMList, count);
                            count++;
                        }
                    }
                }
                // The summary is saved from the original payload after all rows are inserted, and
                // true is returned whether or not supplierList was present.
                SupplierSummarySaver.saveSupplierSummaryata(zenberelDesktopIntegrationVM);
                return true;
            }
            return false;
        }
    }
}
