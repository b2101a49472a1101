/*
 * Builds one HttpClient for a JSON web API, with its base address made from protocol, host, port
 * and path, and with fixed application and company-code headers. The setter methods then change
 * authentication, version, device, timestamp and timeout settings on that shared client, so every
 * later request through it carries them. Each header setter removes its headers before adding them
 * again, so repeated calls replace values and don't pile them up. A separate exception type
 * carries an optional integer code alongside its message.
 */
using System;
using System.Net.Http;
using System.Threading;
using CocktailApp.Model.Interfaces;
using System.Text;
using System.Net.Http.Headers;
using System.Net;

namespace CocktailApp.WebServiceAccess.WebService
{
    public class CocktailWebservice
    {
        private string _host;
        private String _hostPort;
        private string _hostProtocol;
        private string _urlApi;
        private string _soccode;
        private string _appId;

        public HttpClient HttpClient { get; set; }
        public CancellationToken CancellationToken { get; private set; }

        public CocktailWebservice(string serverHost, string serverPort, string serverProtocol, string serverUri, string codeSociete, string applicationId, CancellationToken cancellationToken)
        {
            this._host = serverHost;
            this._hostPort = serverPort;
            this._hostProtocol = serverProtocol;
            this._soccode = codeSociete;
            this._urlApi = this._hostProtocol + "://" + this._host + ":" + this._hostPort + serverUri;
            this._appId = applicationId;

            var handler = new HttpClientHandler();

            // Gzip and deflate are only requested when the platform handler can decode them.
            if (handler.SupportsAutomaticDecompression)
            {
                handler.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;
            }

            // The client sends through CocktailHttpHandler, which hands each request on to the
            // decompressing HttpClientHandler.
            HttpClient = new HttpClient(new CocktailHttpHandler(handler));

            // This must follow the HttpClient assignment, because SetTimeout writes to
            // HttpClient.Timeout; the default is 5 seconds.
            SetTimeout(5);

            HttpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // The app id and company code are added only here, and no method below removes or
            // changes them.
            HttpClient.DefaultRequestHeaders.Add("X-AppId", this._appId);
            HttpClient.DefaultRequestHeaders.Add("X-Soccode", this._soccode);

            // Relative request paths resolve against this base, and a malformed combined URL makes
            // the Uri constructor throw.
            HttpClient.BaseAddress = new Uri(_urlApi);

            // The token is only stored here; no method in this class reads it.
            CancellationToken = cancellationToken;
        }

        /// <summary>
        /// All four authentication headers are cleared first, so switching away from token mode
        /// leaves no stale X-Token behind.
        /// </summary>
        public void SetAuthUser(string login, string password, bool oneShot = false)
        {
            HttpClient.DefaultRequestHeaders.Remove("X-AuthType");
            HttpClient.DefaultRequestHeaders.Remove("X-Token");
            HttpClient.DefaultRequestHeaders.Remove("X-OneShot");
            HttpClient.DefaultRequestHeaders.Remove("Authorization");
            HttpClient.DefaultRequestHeaders.Add("X-AuthType", "USER");

            // Basic credentials are "login:password" in UTF-8 and then Base64; login "u" and
            // password "p" give "u:p", encoded as "dTpw".
            string encoded = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", login, password)));
            HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", encoded);

            // X-OneShot is sent only when requested; otherwise it stays absent because it was
            // removed above.
            if (oneShot)
            {
                HttpClient.DefaultRequestHeaders.Add("X-OneShot", "true");
            }
        }

        /// <summary>
        /// Because Authorization is removed, token mode sends no Basic credentials, only X-AuthType
        /// and X-Token.
        /// </summary>
        public void SetAuthToken(string token)
        {
            HttpClient.DefaultRequestHeaders.Remove("X-AuthType");
            HttpClient.DefaultRequestHeaders.Remove("X-Token");
            HttpClient.DefaultRequestHeaders.Remove("X-OneShot");
            HttpClient.DefaultRequestHeaders.Remove("Authorization");
            HttpClient.DefaultRequestHeaders.Add("X-AuthType", "TOKEN");
            HttpClient.DefaultRequestHeaders.Add("X-Token", token);
        }

        /// <summary>
        /// A zero value means no timeout. HttpClient rejects negative spans other than infinite,
        /// and it rejects changes made after the client has sent its first request.
        /// </summary>
        public void SetTimeout(double seconds)
        {
            if (seconds == 0)
            {
                HttpClient.Timeout = Timeout.InfiniteTimeSpan;
            }
            else
            {
                HttpClient.Timeout = TimeSpan.FromSeconds(seconds);
            }
            
        }

        /// <summary>
        /// The string is sent as given, so the caller sets its format.
        /// </summary>
        public void SetDateTimeNow(string dateTime)
        {
            HttpClient.DefaultRequestHeaders.Remove("X-TmsNow");
            HttpClient.DefaultRequestHeaders.Add("X-TmsNow", dateTime);
        }

        /// <summary>
        /// appVersion is dereferenced directly, so a null argument throws before the new headers
        /// are added.
        /// </summary>
        public void SetAppVersion(IAppVersion appVersion)
        {
            HttpClient.DefaultRequestHeaders.Remove("X-AppBuild");
            HttpClient.DefaultRequestHeaders.Remove("X-AppVersion");
            HttpClient.DefaultRequestHeaders.Add("X-AppBuild", appVersion.Build);
            HttpClient.DefaultRequestHeaders.Add("X-AppVersion", appVersion.Version);
        }

        public void SetDeviceInfo(IDeviceInfo deviceInfo)
        {
            HttpClient.DefaultRequestHeaders.Remove("X-DeviceOS");
            HttpClient.DefaultRequestHeaders.Remove("X-DeviceOSVersion");
            HttpClient.DefaultRequestHeaders.Remove("X-DeviceManufacturer");
            HttpClient.DefaultRequestHeaders.Remove("X-DeviceModel");

            HttpClient.DefaultRequestHeaders.Add("X-DeviceOS", deviceInfo.OS);
            HttpClient.DefaultRequestHeaders.Add("X-DeviceOSVersion", deviceInfo.OSVersion);
            HttpClient.DefaultRequestHeaders.Add("X-DeviceManufacturer", deviceInfo.Manufacturer);
            HttpClient.DefaultRequestHeaders.Add("X-DeviceModel", deviceInfo.Model);
        }

        public void SetDeviceId(string deviceId)
        {
            HttpClient.DefaultRequestHeaders.Remove("X-DeviceId");
            HttpClient.DefaultRequestHeaders.Add("X-DeviceId", deviceId);
        }

        /// <summary>
        /// If the value is false, the header is left out rather than sent as "false".
        /// </summary>
        public void SetDeviceNew(Boolean deviceNew)
        {
            HttpClient.DefaultRequestHeaders.Remove("X-DeviceNew");
            if (deviceNew)
            {
                HttpClient.DefaultRequestHeaders.Add("X-DeviceNew", "true");
            }
        }

        /// <summary>
        /// A null, empty or whitespace ID only clears the header.
        /// </summary>
        public void SetAppCenterUUID(string appCenterUUID)
        {
            HttpClient.DefaultRequestHeaders.Remove("X-AppCenterUUID");
            if (!String.IsNullOrWhiteSpace(appCenterUUID))
            {
                HttpClient.DefaultRequestHeaders.Add("X-AppCenterUUID", appCenterUUID);
            }
        }

        /// <summary>
        /// Same rule as above: a blank player ID removes the header without adding a new one.
        /// </summary>
        public void SetOneSignalPlayerID(string oneSignalPlayerID)
        {
            HttpClient.DefaultRequestHeaders.Remove("X-OneSignalPlayerID");
            if (!String.IsNullOrWhiteSpace(oneSignalPlayerID))
            {
                HttpClient.DefaultRequestHeaders.Add("X-OneSignalPlayerID", oneSignalPlayerID);
            }
        }
    }


    public class CocktailWebserviceException : Exception
    {
        /// <summary>
        /// Stays 0 unless the constructor that takes a code is used.
        /// </summary>
        public int Code { get; private set; }

        public CocktailWebserviceException() : base()
        {
        }

        public CocktailWebserviceException(string message) : base(message)
        {
        }

        public CocktailWebserviceException(int code, string message) : base(message)
        {
            this.Code = code;
        }
    }
}
