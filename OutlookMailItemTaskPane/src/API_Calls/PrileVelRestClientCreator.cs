/*
 * Builds RestSharp clients for a REST API whose base address comes from application settings and
 * is then checked by a probe request. One lazily created instance caches the resolved base URI in
 * _baseAddress. GetRestClient and GetConnectionCheckRestClient both read that cache through
 * GetRestClientBaseAddress, which probes only while the cache is empty. ResetClientBaseAddress
 * clears the cache so the next call probes again. The probe handles a 3xx redirect itself, because
 * clients never follow redirects automatically, and strips the test path from the Location header
 * to get the base. Authenticated clients also get Basic credentials, with the stored password
 * decrypted when the settings mark it as encrypted.
 */
using log4net;

namespace OutlookMailItemTaskPane.API_Calls
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Reflection;

    using OutlookMailItemTaskPane.Helpers;
    using OutlookMailItemTaskPane.Properties;

    using RestSharp;
    using RestSharp.Authenticators;

    /// <summary>
    /// Factory class for creating instances of RestClients (RestSharp) for communicating with Prime Visits RestApi.<br />
    /// This class is a singleton, which means there wont be ever more than 1 creator per application containing the configured base URL from the settings. 
    /// </summary>
    public class PrileVelRestClientCreator
    {
        /// <summary>
        /// Log4Net logger for this class
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the private constructor once, on first access,
        /// even when several threads ask at the same time.
        /// </summary>
        private static readonly Lazy<PrileVelRestClientCreator> lazy = new Lazy<PrileVelRestClientCreator>(() => new PrileVelRestClientCreator());
        
        /// <summary>
        /// Null means either not determined yet or determination failed, so a failed probe is tried
        /// again on the next call instead of being remembered.
        /// </summary>
        private Uri _baseAddress;

        /// <summary>
        /// Constructor
        /// </summary>
        private PrileVelRestClientCreator()
        {
        }

        /// <summary>
        /// The only way to get the object, since the constructor is private.
        /// </summary>
        public static PrileVelRestClientCreator Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        /// <summary>
        /// Return a <code>IRestClient</code> which has been authenticated with the credentials saved in the settings, with a base url configured according the settings.
        /// </summary>
        /// <returns>A ready to use IRestClient instance for communicating with Prime Visits RestApi.</returns>
        public IRestClient GetRestClient()
        {
            // The first call may make a blocking HTTP probe; if it fails, the address is null and
            // CreateRestClient leaves BaseUrl unset.
            IRestClient client = CreateRestClient(true, GetRestClientBaseAddress());
            // A blank or whitespace password means no authenticator is attached, so requests go
            // out anonymously.
            if (!string.IsNullOrWhiteSpace(Settings.Default.Password))
            {
                string passwordPlain = Settings.Default.Password;
                // Even when the flag is set, the stored value may still be plain text, so
                // decryption is attempted rather than assumed.
                if (Settings.Default.passwordEncrypted)
                {
                    // decrypt password or if a (still) plain password was saved in the config, use it as it is.
                    try
                    {
                        // A FormatException from decryption is taken to mean the value was never
                        // encrypted, and passwordPlain keeps the raw setting.
                        passwordPlain = Encryption.Decrypt(Settings.Default.Password);
                    }
                    catch (FormatException)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("Password {Settings.Default.Password} wasn't probably encrypted yet...  Using it as it is...");
                    }
                }
                // Basic authentication sends the username and plain password in the Authorization
                // header of every request this client makes.
                client.Authenticator = new HttpBasicAuthenticator(Settings.Default.Username, passwordPlain);
            }

            return client;
        }

        /// <summary>
        /// Return a <code>IRestClient</code> without credentials and without retry policy, with a base url configured according the settings.
        /// </summary>
        /// <returns>A ready to use IRestClient instance for checking the connection to Prime Visits RestApi.</returns>
        public IRestClient GetConnectionCheckRestClient()
        {
            // Without the retry policy, a connection check reports the first failure at once
            // instead of waiting through retries.
            return CreateRestClient(false, GetRestClientBaseAddress());
        }

        /// <summary>
        /// Return a <code>IRestClient</code>, optionally with a retry policy and a base url.
        /// </summary>
        /// <param name="withRetryPolicy">Determines if we should fit or client with a Soft-Retry policy</param>
        /// <param name="baseUrl">The baseUrl for the rest client to use for requests.</param>
        /// <returns>A ready to use IRestClient instance for communicating with Prime Visits RestApi.</returns>
        private IRestClient CreateRestClient(bool withRetryPolicy, Uri baseUrl = null)
        {
            IRestClient result;
            if (withRetryPolicy)
            {
                // Both a synchronous and an asynchronous retry policy are set; the cast depends on
                // Create returning a RestClientFactory<IRestResponse>.
                result = RestClientFactory<IRestResponse>.Create(API_Calls.PolicyProviders.RetryPolicy.Build());
                ((RestClientFactory<IRestResponse>)result).SetAsyncPolicy(API_Calls.PolicyProviders.RetryPolicy.BuildAsync());
            }
            else
            {
                result = RestClientFactory<IRestResponse>.Create();
            }

            // baseUrl is optional because the probe in DetermineBaseAddressUri builds its request
            // from an absolute URI.
            if(baseUrl != null)
            {
                result.BaseUrl = baseUrl;
            }
            result.UserAgent = PrileVelRestClientUtil.GetUserAgent();
            result.AutomaticDecompression = true;
            // Redirects are not followed for any client, so the probe can see the 3xx status and
            // read the Location header itself.
            result.FollowRedirects = false;

            return result;
        }

        /// <summary>
        /// Method resetting the client's baseAddress.<br>
        /// This is useful after changing the URL-related settings, as in normal operation we only determine the baseAddress of the <code>RestClient</code> once.
        /// We do a request of our own to check the validity of the URL. Furthermore as we access settings for building the URL, we might want to re-request the baseAddress after settings have been changed.
        /// </summary>
        public void ResetClientBaseAddress()
        {
            _baseAddress = null;
        }

        /// <summary>
        /// Method for getting the RestClient's baseAddress.<br>
        /// As building the uri takes not only the settings attributes to determine the right value, there is also a HTTP Request needed to determine, if the URI is correct.
        /// </summary>
        public Uri GetRestClientBaseAddress()
        {
            // Resolution is lazy, and its result is kept until ResetClientBaseAddress clears it.
            if(_baseAddress == null)
            {
                // Determine URI...
                _baseAddress = DetermineBaseAddressUri();
            }
            return _baseAddress;
        }

        /// <summary>
        /// Determine the API base URL based on settings...
        /// </summary>
        /// <returns>null in case the settings prohibited us to determine a baseURI. othwise the uri from the settings in case it works or a redirection URI</returns>
        private Uri DetermineBaseAddressUri()
        {
            string baseAddress, testAddress;

            Uri baseUri;
            // If the hostname or port is missing, no request is made and null is returned.
            if ((string.IsNullOrEmpty(Settings.Default.Hostname)) || string.IsNullOrEmpty(Settings.Default.TCP))
            {
                baseUri = null;
            }
            else
            {
                // The beauty (this is sarcasm) of prilevel: if accessing a not valid webapplication definition, it redirects to its default one....
                baseAddress = $"{(Settings.Default.useHTTPS ? "https" : "http")}://{Settings.Default.Hostname}:{Settings.Default.TCP}";
                testAddress = $"{Settings.Default.prileVelContext}{Settings.Default.prileVelRestApiPath}/{Settings.Default.webApplicationDescriptionLanguage}";

                if (Settings.Default.useHTTPS)
                {
                    // ServicePointManager settings are process-wide and must be in place before
                    // the TLS connection of the probe is opened.
                    AllowSslTlsSecureChannel();
                }

                try
                {
                    Uri testUri = new Uri($"{baseAddress}{testAddress}");

                    if(log.IsDebugEnabled)
                        log.Debug($"Determine baseAddress based on '{testUri}'");
                    IRestClient client = CreateRestClient(false);
                    // The probe uses its own timeout for base URI determination instead of the
                    // normal request settings.
                    RestRequest request = PrileVelRestClientUtil.ComposeRestRequest(testUri, Method.GET, PrileVelRestClientUtil.baseUriDeterminationTimeout);
                    IRestResponse response = client.Execute(request);
                    // if is basically not only a correct URI but really exists (prilevel redirects not existing wa descriptions to the default one...)
                    HttpStatusCode responseStatusCode = response.StatusCode;
                    // any redirection status code 3xx
                    if ((int) responseStatusCode >= 300 && (int) responseStatusCode <= 399)
                    {
                        // A 3xx answer means the server sends the test path somewhere else, and
                        // the Location header holds the real target.
                        Uri redirectedUri = null;
                        if (response.Headers.Any(t => t.Name == "Location"))
                        {
                            redirectedUri = new Uri(response.Headers.FirstOrDefault(t => t.Name == "Location")
                                .Value.ToString());
                        }

                        if (log.IsDebugEnabled)
                            log.Debug(
                                $"Found redirect Uri: '{redirectedUri}' (statusCode: {responseStatusCode})");
                        if (!redirectedUri.IsAbsoluteUri)
                        {
                            // A relative Location is made absolute by putting the scheme and
                            // authority of the probed URI in front of it.
                            redirectedUri = new Uri(new Uri(request.Resource).GetLeftPart(UriPartial.Authority) +
                                                    redirectedUri);
                        }

                        baseAddress = redirectedUri.ToString().Replace(testAddress, "");
                        // If settings say plain HTTP but the redirect leads to HTTPS, the TLS
                        // protocols are enabled at this point, because the earlier step was
                        // skipped.
                        if (!Settings.Default.useHTTPS && baseAddress.ToLower().StartsWith("https"))
                        {
                            AllowSslTlsSecureChannel();
                        }
                    }
                    else if (!response.IsSuccessful)
                    {
                        // Status 0 together with an error message means the request never got an
                        // HTTP answer, so the transport exception is kept as the inner exception.
                        if ((int) responseStatusCode == 0 && response.ErrorMessage != null)
                        {
                            throw new Exception($"Could not determine baseURI...", response.ErrorException);
                        }
                        else
                        {
                            throw new Exception(
                                $"Could not determine baseURI... (statusCode: {(int) responseStatusCode} - {System.Web.HttpWorkerRequest.GetStatusDescription((int) responseStatusCode)})");
                        }
                    }

                    // Reached after a 2xx answer, with baseAddress unchanged, or after a redirect,
                    // with baseAddress rewritten.
                    if(log.IsDebugEnabled)
                        log.Debug("Determined '" + baseAddress + "' as base address for RestClient");
                    baseUri = new Uri(baseAddress);
                }
                catch (Exception e)
                {
                    // Every failure, including a malformed URI or the exceptions thrown above, is
                    // logged and turned into null, so callers never see an exception from here.
                    log.Error(e.Message, e);
                    baseUri = null;
                }
            }

            return baseUri;
        }

        /// <summary>
        /// Method needed to change static ServicePointManager's SecurityProtocol property.<br />
        /// This change needs to be done in case we want to use HTTPS, otherwise it wouldn't be possible to connect to s HTTPS Server.
        /// Additionally a change to the ServicePointManager's Expect100Continue needs to be done in case we use a HTTPS server, as the communication wouldn't work together switched on, see https://stackoverflow.com/questions/918352/issue-with-starting-a-web-https-request-in-c-sharp-the-underlying-connection-wa/3962513#3962513
        /// </summary>
        private static void AllowSslTlsSecureChannel()
        {
            // Both assignments change ServicePointManager for every HTTP connection in the
            // process, not only for this API. SecurityProtocol is replaced by this exact set
            // rather than combined with the protocols already enabled.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                   SecurityProtocolType.Tls11 |
                                                   SecurityProtocolType.Tls12;
        }
    }
}
