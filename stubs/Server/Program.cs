// Stand-in of the app's back-end server: answers the session, update and scan calls from the files under data/.
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// Usage: Server [port] [data folder]. The port also comes from PORT (default 5080), the folder from
    /// SERVER_DATA (default data/ beside the program). The files are read again on each call, so a test can
    /// change them while the server runs; posted scans are appended to scans.log in the same folder.
    /// </summary>
    internal static class Program
    {
        /// <summary>Name of the update date in each record of the data files (Unix seconds or a date).</summary>
        private const string DATE = "UA";

        private static string data;
        private static readonly object scansLock = new object();

        private static void Main(string[] pArgs)
        {
            var lPort = pArgs.Length > 0 ? pArgs[0] : Environment.GetEnvironmentVariable("PORT") ?? "5080";
            data = pArgs.Length > 1 ? pArgs[1] : Environment.GetEnvironmentVariable("SERVER_DATA") ?? Path.Combine(AppContext.BaseDirectory, "data");

            var lUrl = $"http://127.0.0.1:{lPort}/";
            var lListener = new HttpListener();
            lListener.Prefixes.Add(lUrl);
            lListener.Start();
            Console.WriteLine($"Listening on {lUrl} (data: {data})");

            while (true)
            {
                var lContext = lListener.GetContext();
                Task.Run(() => Handle(lContext));
            }
        }

        #region Routes

        private static void Handle(HttpListenerContext pContext)
        {
            var lRequest = pContext.Request;
            var lResponse = pContext.Response;
            var lPath = lRequest.Url.AbsolutePath;
            int lStatus = 200;
            try
            {
                if (lRequest.HttpMethod == "GET" && lPath.EndsWith("/services/v4/app/session/"))
                    lStatus = Session(Fields(lRequest, "SESSION"), lResponse);
                else if (lRequest.HttpMethod == "GET" && lPath.EndsWith("/services/v4/app/update/"))
                    lStatus = Update(Fields(lRequest, "UPDATE"), lResponse);
                else if (lRequest.HttpMethod == "POST" && lPath.EndsWith("/services/v1/scan/"))
                    lStatus = Scan(Fields(lRequest, "SCAN"), lResponse);
                else
                    lStatus = 404;
            }
            catch (Exception e)
            {
                Console.WriteLine($"ERROR {e.Message}");
                lStatus = e is CryptographicException || e is FormatException ? 400 : 500;
            }

            Console.WriteLine($"{lRequest.HttpMethod} {lPath} -> {lStatus}");
            if (lStatus != 200)
                lResponse.StatusCode = lStatus;
            lResponse.Close();
        }

        /// <summary>
        /// Session: is there data newer than the client's timestamp and how much, and the localizations
        /// changed since then.
        /// </summary>
        private static int Session(NameValueCollection pFields, HttpListenerResponse pResponse)
        {
            if (pFields == null)
                return 401;

            long lSince = Since(pFields);
            int lTotal = new[] { "brands", "vehicles", "fads", "ergs", "lorbeviks" }.Sum(x => Load(x).Count(r => Date(r) > lSince));
            var lAnswer = new JObject
            {
                ["E"] = false, ["M"] = null, ["T"] = LastDate(),
                ["UT"] = lTotal, ["UA"] = lTotal > 0,
                ["L"] = new JArray(Load("localizations").Where(r => Date(r) > lSince))
            };
            Write(pResponse, "text/plain", Encoding.UTF8.GetBytes(Encrypt(lAnswer.ToString(Formatting.None), "SESSION_RESPONSE_KEY_PLACEHOLDER")));
            return 200;
        }

        /// <summary>
        /// Update: a zip of tmp/{brands,vehicles,fads,ergs,lorbeviks,data}.json and files/&lt;FileName&gt; with what
        /// changed since the client's timestamp. The sheets of a changed vehicle go with it, since the app drops
        /// the sheets of an updated vehicle that the update does not carry.
        /// </summary>
        private static int Update(NameValueCollection pFields, HttpListenerResponse pResponse)
        {
            if (pFields == null)
                return 401;

            long lSince = Since(pFields);
            var lVehicles = Load("vehicles").Where(r => Date(r) > lSince).ToList();
            var lVehicleIds = lVehicles.Select(r => (int)r["Id"]).ToHashSet();
            var lSheets = new[] { "fads", "ergs" }.ToDictionary(x => x, x => Load(x).Where(r => Date(r) > lSince || lVehicleIds.Contains((int)r["VehicleId"])).ToList());

            using (var lMemory = new MemoryStream())
            {
                using (var lZip = new ZipArchive(lMemory, ZipArchiveMode.Create, true))
                {
                    Add(lZip, "tmp/brands.json", new JArray(Load("brands").Where(r => Date(r) > lSince)));
                    Add(lZip, "tmp/vehicles.json", new JArray(lVehicles));
                    Add(lZip, "tmp/fads.json", new JArray(lSheets["fads"]));
                    Add(lZip, "tmp/ergs.json", new JArray(lSheets["ergs"]));
                    Add(lZip, "tmp/lorbeviks.json", new JArray(Load("lorbeviks").Where(r => Date(r) > lSince)));
                    Add(lZip, "tmp/data.json", new JObject { ["E"] = false, ["M"] = null, ["T"] = LastDate() });
                    foreach (var lFileName in lSheets.Values.SelectMany(x => x).Select(r => (string)r["FileName"]).Distinct())
                        lZip.CreateEntryFromFile(Path.Combine(data, "files", lFileName), "files/" + lFileName);
                }
                Write(pResponse, "application/zip", lMemory.ToArray());
            }
            return 200;
        }

        /// <summary>
        /// Scan: records the posted scan in scans.log (one JSON line) and prints it.
        /// </summary>
        private static int Scan(NameValueCollection pFields, HttpListenerResponse pResponse)
        {
            if (pFields == null)
                return 401;

            var lScan = new JObject { ["Date"] = DateTime.UtcNow.ToString("o") };
            foreach (var lName in new[] { "RI", "LT", "LG", "DN", "DM", "DL", "DP", "DPV", "T" })
                lScan[lName] = pFields[lName];
            var lLine = lScan.ToString(Formatting.None);
            lock (scansLock)
                File.AppendAllText(Path.Combine(data, "scans.log"), lLine + Environment.NewLine);
            Console.WriteLine($"SCAN {lLine}");

            var lAnswer = new JObject { ["E"] = false, ["M"] = null, ["T"] = LastDate() };
            Write(pResponse, "text/plain", Encoding.UTF8.GetBytes(Encrypt(lAnswer.ToString(Formatting.None), "SCAN_RESPONSE_KEY_PLACEHOLDER")));
            return 200;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The request fields (query string or form body), decrypted with the service's private key; null when
        /// the password is not the service's.
        /// </summary>
        private static NameValueCollection Fields(HttpListenerRequest pRequest, string pService)
        {
            var lRaw = pRequest.HttpMethod == "POST"
                ? HttpUtility.ParseQueryString(new StreamReader(pRequest.InputStream).ReadToEnd())
                : HttpUtility.ParseQueryString(pRequest.Url.Query);
            var lFields = new NameValueCollection();
            foreach (string lName in lRaw.AllKeys.Where(x => x != null))
                lFields[lName] = Decrypt(lRaw[lName], pService + "_PRIVATE_KEY_PLACEHOLDER");
            return lFields["P"] == pService + "_PASSWORD_PLACEHOLDER" ? lFields : null;
        }

        private static long Since(NameValueCollection pFields) => long.TryParse(pFields["T"], out var lSince) ? lSince : 0;

        private static JObject[] Load(string pName) => JArray.Parse(File.ReadAllText(Path.Combine(data, pName + ".json"))).Cast<JObject>().ToArray();

        /// <summary>Update date of a record in Unix seconds.</summary>
        private static long Date(JObject pRecord)
        {
            var lDate = pRecord[DATE];
            return lDate.Type == JTokenType.Integer ? (long)lDate : new DateTimeOffset(((DateTime)lDate).ToUniversalTime()).ToUnixTimeSeconds();
        }

        /// <summary>Date of the newest record: the timestamp the client keeps after an update.</summary>
        private static int LastDate() => (int)new[] { "brands", "vehicles", "fads", "ergs", "lorbeviks", "localizations" }.SelectMany(Load).Max(Date);

        private static void Add(ZipArchive pZip, string pName, JToken pContent)
        {
            using (var lWriter = new StreamWriter(pZip.CreateEntry(pName).Open()))
                lWriter.Write(pContent.ToString(Formatting.None));
        }

        private static void Write(HttpListenerResponse pResponse, string pType, byte[] pBody)
        {
            pResponse.ContentType = pType;
            pResponse.ContentLength64 = pBody.Length;
            pResponse.OutputStream.Write(pBody, 0, pBody.Length);
        }

        /// <summary>Base64(IV + AES-256-CBC/PKCS7 ciphertext), key = SHA-256 of the UTF-8 key string.</summary>
        private static string Encrypt(string pPlain, string pKey)
        {
            using (var lAes = Aes.Create())
            {
                lAes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(pKey));
                var lCipher = lAes.EncryptCbc(Encoding.UTF8.GetBytes(pPlain), lAes.IV);
                return Convert.ToBase64String(lAes.IV.Concat(lCipher).ToArray());
            }
        }

        private static string Decrypt(string pCipher, string pKey)
        {
            var lBytes = Convert.FromBase64String(pCipher);
            using (var lAes = Aes.Create())
            {
                lAes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(pKey));
                return Encoding.UTF8.GetString(lAes.DecryptCbc(lBytes.AsSpan(16), lBytes.AsSpan(0, 16)));
            }
        }

        #endregion
    }
}
