// Stand-in for the organisation's web service: the desktop-integration endpoints that
// TALMETEC.Helpers.DataSyncer calls (sign-in, user info, passwords, mills, assessments, push and pull).
// It listens on 127.0.0.1 only, keeps in memory what is pushed to it per mill assessment and hands it
// back; sign-in is a plain check against the users given in users.json, not the real service's.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebApi
{
    public static class Program
    {
        const string Prefix = "/zenberel-0.0.1-SNAPSHOT";
        static List<JObject> users;
        static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        static readonly Dictionary<long, JObject> pushed = new Dictionary<long, JObject>();

        /// <summary>
        /// Usage: WebApi.exe [port] [users.json]. Defaults: 8765 and users.json beside the program.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            string usersFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json");
            users = ((JArray)JObject.Parse(File.ReadAllText(usersFile))["users"]).Cast<JObject>().ToList();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Web service stand-in on http://127.0.0.1:" + port + "/ with " + users.Count + " user(s)");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    Reply(context, 500, new JObject { ["message"] = ex.Message });
                }
            }
        }

        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            if (path.StartsWith(Prefix)) path = path.Substring(Prefix.Length);
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            // Dates are kept as the text that came, so they go back exactly as they were sent.
            JObject json = body.Length > 0 ? JsonConvert.DeserializeObject<JObject>(body, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) : new JObject();
            string userName = request.QueryString["userName"];
            Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);

            if (path == "/zenberel-data")
            {
                Reply(context, 200, new JObject { ["online"] = true });
            }
            else if (path == "/api/authenticate")
            {
                JObject user = Find((string)json["username"]);
                if (user == null || (string)user["password"] != (string)json["password"])
                {
                    Reply(context, 401, new JObject { ["message"] = "wrong user name or password" });
                    return;
                }
                string token = Guid.NewGuid().ToString("N");
                tokens[token] = (string)user["login"];
                Reply(context, 200, new JObject { ["id_token"] = token });
            }
            else if (path == "/api/open/desktop-integration/get-user-info")
            {
                JObject user = Find(userName);
                Reply(context, user == null ? 404 : 200, user == null ? null : PublicUser(user));
            }
            else if (path == "/api/open/users/desktop/reset-password" || path == "/api/open/users/desktop/forgot-password")
            {
                bool forgot = path.EndsWith("forgot-password");
                JObject user = Find((string)(forgot ? json["email"] : json["username"]));
                if (user == null)
                {
                    Reply(context, 404, new JObject { ["body"] = null, ["status"] = 404, ["errors"] = new JArray("user not found"), ["message"] = "user not found" });
                    return;
                }
                user["password"] = forgot ? Guid.NewGuid().ToString("N").Substring(0, 10) : (string)json["password"];
                // The real service e-mails a forgotten password; the stand-in prints it.
                if (forgot) Console.WriteLine("new password for " + user["login"] + ": " + user["password"]);
                Reply(context, 200, new JObject { ["body"] = PublicUser(user), ["status"] = 200, ["errors"] = new JArray(), ["message"] = forgot ? "new password sent" : "password changed" });
            }
            else if (path == "/api/open/desktop/get-all-mills")
            {
                Reply(context, 200, new JArray(Assessments().Select(a => a["mill"]).Where(m => m != null && m.Type == JTokenType.Object)
                    .GroupBy(m => (long?)m["id"]).Select(g => g.First())));
            }
            else if (path.StartsWith("/api/open/desktop-integration/get-all-millAssessment-by-mill/"))
            {
                long millId = long.Parse(Last(path));
                Reply(context, 200, new JArray(Assessments().Where(a => (long?)a["mill"]?["id"] == millId)));
            }
            else if (path.StartsWith("/api/open/default-value-fertiliser-for-admins/first-screen/"))
            {
                JObject data;
                long millAssessmentId = long.Parse(Last(path));
                pushed.TryGetValue(millAssessmentId, out data);
                // Only the custom fertilisers of the asked mill assessment, not of the push's other years.
                Reply(context, 200, new JArray(((JArray)data?["defaultValueFertiliserForUsersList"] ?? new JArray())
                    .Where(f => (long?)(f["millAssessment"] as JObject)?["id"] == millAssessmentId)));
            }
            else if (path.StartsWith("/api/open/desktop-integration/get-all-data/"))
            {
                JObject data;
                JObject user = Find(userName);
                if (!pushed.TryGetValue(long.Parse(Last(path)), out data) || user == null)
                {
                    Reply(context, 404, new JObject { ["message"] = "no data for this mill assessment and user" });
                    return;
                }
                Reply(context, 200, PullData(data, user));
            }
            else if (path.StartsWith("/api/open/desktop/pushing-data/") && request.HttpMethod == "POST")
            {
                string header = request.Headers["Authorization"] ?? "";
                string login;
                if (!header.StartsWith("Bearer ") || !tokens.TryGetValue(header.Substring(7), out login) || login != Last(path))
                {
                    Reply(context, 401, new JObject { ["message"] = "not signed in" });
                    return;
                }
                Stamp(json);
                foreach (JToken millAssessment in (JArray)json["millAssessment"] ?? new JArray())
                {
                    pushed[(long)millAssessment["id"]] = json;
                }
                Reply(context, 200, json);
            }
            else
            {
                Reply(context, 404, new JObject { ["message"] = "unknown path " + path });
            }
        }

        /// <summary>
        /// What get-all-data hands back: the push as it came, with the user and the account the
        /// pull inserts first, and planting rows and conservation totals in the shape the pull reads
        /// them (grouped per supplier list, and one total beside each conservation row).
        /// </summary>
        static JObject PullData(JObject data, JObject user)
        {
            JObject pull = (JObject)data.DeepClone();
            pull["user"] = PublicUser(user);
            pull["accountDetails"] = user["account"];
            JArray plantingData = new JArray();
            foreach (JToken supplierList in (JArray)pull["supplierList"] ?? new JArray())
            {
                JToken[] rows = ((JArray)pull["ffbPlantingData"] ?? new JArray()).Where(p => (long?)p["supplierList"]?["id"] == (long?)supplierList["id"]).ToArray();
                if (rows.Length == 0) continue;
                plantingData.Add(new JObject
                {
                    ["ffbPlantingDatasList"] = new JArray(rows),
                    ["UserComment"] = supplierList["userComment"]?.Type == JTokenType.String ? supplierList["userComment"] : "",
                    ["percentOfOtherLandUse"] = (double?)supplierList["percentageOfotherLandUse"] ?? 0
                });
            }
            pull["ffbPlantingDataVM"] = plantingData;
            pull["ffbConservationVMList"] = new JArray(((JArray)pull["ffbconservation"] ?? new JArray())
                .Select(c => new JObject { ["totalConservationForestedAreaHa"] = (double?)c["calculation"] ?? 0 }));
            return pull;
        }

        /// <summary>
        /// What the service does when it stores a push: each record that carries dates and lacks
        /// one gets the time it is stored as its created and modified date, and each mill without
        /// a code gets one made from its id.
        /// </summary>
        static void Stamp(JObject json)
        {
            string now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            foreach (JObject record in json.DescendantsAndSelf().OfType<JObject>().ToList())
            {
                if (record.Property("createdDate") != null || record.Property("modifiedDateTime") != null)
                {
                    if (Empty(record["createdDate"])) record["createdDate"] = now;
                    if (Empty(record["modifiedDateTime"])) record["modifiedDateTime"] = now;
                }
                // The desktop's mill sends its code twice, as millCode and MillCode.
                if (record.Property("millCode") != null && !Empty(record["id"]) && Empty(record["millCode"]) && Empty(record["MillCode"]))
                {
                    record["millCode"] = "MILL-" + record["id"];
                    if (record.Property("MillCode") != null) record["MillCode"] = record["millCode"];
                }
            }
        }

        static bool Empty(JToken value)
        {
            return value == null || value.Type == JTokenType.Null || (value.Type == JTokenType.String && (string)value == "");
        }

        static IEnumerable<JObject> Assessments()
        {
            return pushed.Values.Distinct().SelectMany(d => ((JArray)d["millAssessment"]).Cast<JObject>())
                .GroupBy(a => (long?)a["id"]).Select(g => g.Last());
        }

        static JObject Find(string loginOrEmail)
        {
            return users.FirstOrDefault(u => loginOrEmail != null && ((string)u["login"] == loginOrEmail || (string)u["email"] == loginOrEmail));
        }

        /// <summary>
        /// The user as the web service sends it: the desktop keeps randomPassword as its offline
        /// password and signs in with it for a push.
        /// </summary>
        static JObject PublicUser(JObject user)
        {
            JObject copy = (JObject)user.DeepClone();
            copy["randomPassword"] = user["password"];
            copy.Remove("password");
            copy.Remove("account");
            return copy;
        }

        static string Last(string path)
        {
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        static void Reply(HttpListenerContext context, int status, JToken json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(json == null ? "null" : json.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }
    }
}
