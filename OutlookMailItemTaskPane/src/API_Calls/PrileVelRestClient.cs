using log4net;

namespace OutlookMailItemTaskPane.API_Calls
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Reflection;

    using OutlookMailItemTaskPane.Fields;
    using OutlookMailItemTaskPane.Helpers;
    using OutlookMailItemTaskPane.Models;
    using OutlookMailItemTaskPane.Properties;

    using RestSharp;

    /// <summary>
    /// Client for the prileVel RestApi: every resource lives under <code>{baseAddress}{prileVelContext}{prileVelRestApiPath}/</code>, bodies are the models' XML.<br />
    /// This class is a singleton; its RestClients are created once and kept until <code>ResetRestClientConnections</code>.
    /// An error reply of the server is thrown as an exception carrying the reason of its <code>error</code> document.
    /// </summary>
    public class PrileVelRestClient
    {
        /// <summary>
        /// Log4Net logger, settable by the add-in.
        /// </summary>
        public ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly Lazy<PrileVelRestClient> lazy = new Lazy<PrileVelRestClient>(() => new PrileVelRestClient());

        private readonly object _clientLock = new object();

        private IRestClient _restClient;

        private IRestClient _connectionCheckRestClient;

        private PrileVelRestClient()
        {
        }

        public static PrileVelRestClient Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        #region Connection

        /// <summary>
        /// Check whether the server answers the web application description within the connection check timeout (no credentials, no retry).
        /// </summary>
        public bool IsConnectionAvailable()
        {
            try
            {
                RestRequest request = PrileVelRestClientUtil.ComposeRestRequest(ApiUri(Settings.Default.webApplicationDescriptionLanguage), Method.GET, TimeSpan.FromSeconds(int.Parse(Settings.Default.connectionCheckTimeOut)));
                IRestResponse response = GetConnectionCheckRestClient().Execute(request);
                if (log.IsDebugEnabled) log.Debug($"Connection check: {(int)response.StatusCode} {response.ErrorMessage}");
                return response.IsSuccessful;
            }
            catch (Exception e)
            {
                log.Warn("Connection check failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Forget the clients and the base address, so that the next request uses the current connection settings.
        /// </summary>
        public void ResetRestClientConnections()
        {
            lock (_clientLock)
            {
                PrileVelRestClientCreator.Instance.ResetClientBaseAddress();
                _restClient = null;
                _connectionCheckRestClient = null;
            }
        }

        #endregion Connection

        #region Application

        public ApplicationInfo GetApplicationInfo()
        {
            return Get<ApplicationInfo>("applicationinfo");
        }

        /// <summary>
        /// Return the content of the setup version file, e.g. "Version: 1.6.14-1.0".
        /// </summary>
        public string GetSetupVersion()
        {
            RestRequest request = PrileVelRestClientUtil.ComposeRestRequest(ContextUri($"{Settings.Default.prileVelSetupVersionLocation}/{Settings.Default.setupVersionFilename}"), Method.GET);
            return Send(request).Content.Trim();
        }

        /// <summary>
        /// Return the download URL of the setup for a 32-bit or 64-bit Outlook.
        /// </summary>
        public string GetSetupFileLocation(bool is64Bit)
        {
            return ContextUri($"{Settings.Default.prileVelSetupLocation}/{(is64Bit ? Settings.Default.setup64Filename : Settings.Default.setupFilename)}").ToString();
        }

        public Texts GetTexts()
        {
            return Get<Texts>("texts");
        }

        public RuleSets GetRuleSets()
        {
            return Get<RuleSets>("rulesets");
        }

        #endregion Application

        #region Hosts and visitors

        /// <summary>
        /// Return the host with the given email address, or null if prileVel knows none.
        /// </summary>
        public Host GetHost(string email)
        {
            RestRequest request = ComposeApiRequest("hosts", Method.GET);
            request.AddQueryParameter("email", email);
            return Execute<Host>(request, true);
        }

        /// <summary>
        /// Return the visitors with the given email address (an empty list if there are none), or null if the request failed: callers run it on pool threads.
        /// </summary>
        public Visitors GetVisitors(string email)
        {
            try
            {
                RestRequest request = ComposeApiRequest("visitors", Method.GET);
                request.AddQueryParameter("email", email);
                return Execute<Visitors>(request);
            }
            catch (Exception e)
            {
                log.Error($"Getting visitors for '{email}' failed: {e.Message}", e);
                return null;
            }
        }

        /// <summary>
        /// Return the visitor with the given id, or null if prileVel knows none.
        /// </summary>
        public Visitor GetVisitor(string id)
        {
            return Execute<Visitor>(ComposeApiRequest($"visitors/{id}", Method.GET), true);
        }

        /// <summary>
        /// Return the visitors with the given first and last name (and email address, if given).
        /// </summary>
        public Visitors GetVisitorsWithResemblance(string firstName, string lastName, string email)
        {
            RestRequest request = ComposeApiRequest("visitorsbyresemblance", Method.GET);
            request.AddQueryParameter("firstName", firstName);
            request.AddQueryParameter("lastName", lastName);
            if (!string.IsNullOrEmpty(email))
            {
                request.AddQueryParameter("email", email);
            }
            return Execute<Visitors>(request);
        }

        /// <summary>
        /// Store a new visitor. Unless <paramref name="ignoreResemblance"/> is set, the server refuses a visitor resembling a known one.
        /// </summary>
        /// <returns>The new id and the stored visitor, or 0 and the <code>ValidationFailures</code> when refused.</returns>
        public Tuple<int, object> PostVisitorWithoutResemblanceCheck(Visitor visitor, bool ignoreResemblance)
        {
            RestRequest request = ComposeApiRequest("visitors", Method.POST, visitor);
            request.AddQueryParameter("ignoreResemblance", ignoreResemblance ? "true" : "false");
            Visitor result = Execute<Visitor>(request, false, out ValidationFailures failures);
            return result != null ? Tuple.Create(result.Id.Value, (object)result) : Tuple.Create(0, (object)failures);
        }

        /// <returns>The id and the stored visitor, or 0 and the <code>ValidationFailures</code> when refused.</returns>
        public Tuple<int, object> UpdateVisitor(Visitor visitor)
        {
            Visitor result = Execute<Visitor>(ComposeApiRequest($"visitors/{visitor.Id}", Method.PUT, visitor), false, out ValidationFailures failures);
            return result != null ? Tuple.Create(result.Id.Value, (object)result) : Tuple.Create(0, (object)failures);
        }

        /// <summary>
        /// Store a new visitor without resemblance check; return the stored visitor, or the given one when the server refused it.
        /// </summary>
        public Visitor AddVisitor(Visitor visitor)
        {
            return PostVisitorWithoutResemblanceCheck(visitor, true).Item2 as Visitor ?? visitor;
        }

        /// <summary>
        /// Fill the visitor's company from its company id.
        /// </summary>
        /// <returns>Whether prileVel knows the company.</returns>
        public bool RequestCompanyData(Visitor visitor)
        {
            try
            {
                visitor.Company = GetCompany(visitor.CompanyId.ToString());
                return true;
            }
            catch (Exception e)
            {
                log.Warn($"Company {visitor.CompanyId} of visitor '{visitor.Email}' not found: {e.Message}");
                return false;
            }
        }

        public FieldDefinitions GetVisitorFieldDefinitions()
        {
            return Get<FieldDefinitions>("visitorfielddefinitions");
        }

        #endregion Hosts and visitors

        #region Visits

        /// <summary>
        /// Return the visit with the given id; null without an id (a visit not stored yet).
        /// </summary>
        /// <exception cref="Exception">"Visit not found in database" for an unknown id.</exception>
        public Visit GetVisit(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            return Get<Visit>($"visits/{id}");
        }

        public void DeleteVisit(Visit visit)
        {
            Send(ComposeApiRequest($"visits/{visit.Id}", Method.DELETE));
        }

        /// <summary>
        /// Let the server check the visit against the mandatory fields and rule sets.
        /// </summary>
        /// <returns>null if the visit is valid.</returns>
        public ValidationFailures ValidateVisit(Visit visit)
        {
            return Execute<ValidationFailures>(ComposeApiRequest("visitvalidation", Method.POST, visit), false, out ValidationFailures failures) ?? failures;
        }

        /// <returns>The new id and the stored visit, or 0 and the <code>ValidationFailures</code> when refused.</returns>
        public Tuple<int, object> PostVisit(Visit visit)
        {
            Visit result = Execute<Visit>(ComposeApiRequest("visits", Method.POST, visit), false, out ValidationFailures failures);
            return result != null ? Tuple.Create(result.Id.Value, (object)result) : Tuple.Create(0, (object)failures);
        }

        /// <returns>The id and the stored visit, or 0 and the <code>ValidationFailures</code> when refused.</returns>
        public Tuple<int, object> UpdateVisit(Visit visit)
        {
            Visit result = Execute<Visit>(ComposeApiRequest($"visits/{visit.Id}", Method.PUT, visit), false, out ValidationFailures failures);
            return result != null ? Tuple.Create(result.Id.Value, (object)result) : Tuple.Create(0, (object)failures);
        }

        public VisitTypes GetVisitTypes()
        {
            return Get<VisitTypes>("visittypes");
        }

        /// <summary>
        /// Return the field definitions of each visit type.
        /// </summary>
        public List<FieldDefinitionType> GetVisitFieldDefinitions(VisitTypes visitTypes)
        {
            List<FieldDefinitionType> result = new List<FieldDefinitionType>();
            foreach (VisitType visitType in visitTypes.VisitTypeList)
            {
                result.Add(new FieldDefinitionType
                {
                    FieldDefinitions = Get<FieldDefinitions>($"visittypes/{visitType.Id}/fielddefinitions"),
                    Type = visitType
                });
            }
            return result;
        }

        public Sites GetSites()
        {
            return Get<Sites>("sites");
        }

        #endregion Visits

        #region Countries and companies

        public Countries GetCountries()
        {
            return Get<Countries>("countries");
        }

        public Companies GetCompanies()
        {
            return Get<Companies>("companies");
        }

        public Company GetCompany(string id)
        {
            return Get<Company>($"companies/{id}");
        }

        /// <summary>
        /// Return the companies whose name contains the given text.
        /// </summary>
        public Companies GetCompaniesByName(string name)
        {
            RestRequest request = ComposeApiRequest("companies", Method.GET);
            request.AddQueryParameter("name", name);
            return Execute<Companies>(request);
        }

        /// <returns>The new id and the stored company.</returns>
        public Tuple<int, object> PostCompany(Company company)
        {
            Company result = Execute<Company>(ComposeApiRequest("companies", Method.POST, company));
            return Tuple.Create(result.Id.Value, (object)result);
        }

        /// <returns>The id and the stored company.</returns>
        public Tuple<int, object> UpdateCompany(Company company)
        {
            Company result = Execute<Company>(ComposeApiRequest($"companies/{company.Id}", Method.PUT, company));
            return Tuple.Create(result.Id.Value, (object)result);
        }

        #endregion Countries and companies

        /// <summary>
        /// GET a resource with a ready query string, e.g. <code>("visitsbysearchstring", "searchString=AE7788&amp;startDateTime=...")</code>.
        /// </summary>
        public T GetRequestWithStringParameters<T>(string resource, string parameters) where T : class
        {
            return Get<T>($"{resource}?{parameters}");
        }

        #region Requests

        private IRestClient GetRestClient()
        {
            lock (_clientLock)
            {
                return _restClient ?? (_restClient = PrileVelRestClientCreator.Instance.GetRestClient());
            }
        }

        private IRestClient GetConnectionCheckRestClient()
        {
            lock (_clientLock)
            {
                return _connectionCheckRestClient ?? (_connectionCheckRestClient = PrileVelRestClientCreator.Instance.GetConnectionCheckRestClient());
            }
        }

        /// <summary>
        /// Return the absolute URI of a path under the prileVel context, e.g. "/downloads/PluginSetup.msi".
        /// </summary>
        private static Uri ContextUri(string path)
        {
            Uri baseAddress = PrileVelRestClientCreator.Instance.GetRestClientBaseAddress();
            if (baseAddress == null)
            {
                throw new Exception("The prileVel server could not be reached; check the connection settings.");
            }
            return new Uri(baseAddress, Settings.Default.prileVelContext + path);
        }

        private static Uri ApiUri(string resource)
        {
            return ContextUri($"{Settings.Default.prileVelRestApiPath}/{resource}");
        }

        private static RestRequest ComposeApiRequest(string resource, Method method)
        {
            return PrileVelRestClientUtil.ComposeRestRequest(ApiUri(resource), method);
        }

        private static RestRequest ComposeApiRequest<T>(string resource, Method method, T body) where T : class
        {
            RestRequest request = ComposeApiRequest(resource, method);
            request.AddParameter("application/xml", XmlHelper.Serialize(body), ParameterType.RequestBody);
            return request;
        }

        private T Get<T>(string resource) where T : class
        {
            return Execute<T>(ComposeApiRequest(resource, Method.GET));
        }

        private T Execute<T>(RestRequest request, bool nullWhenNotFound = false) where T : class
        {
            return Execute<T>(request, nullWhenNotFound, out _);
        }

        /// <summary>
        /// Send the request and read the reply as <typeparamref name="T"/>; a reply without content gives null.
        /// A refusal (400) with a <code>validationFailures</code> document gives null and the failures, one with an <code>error</code>
        /// document (not found) gives null when <paramref name="nullWhenNotFound"/> is set; every other error is thrown.
        /// </summary>
        private T Execute<T>(RestRequest request, bool nullWhenNotFound, out ValidationFailures failures) where T : class
        {
            failures = null;
            IRestResponse response = GetRestClient().Execute(request);
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                failures = TryDeserialize<ValidationFailures>(response.Content);
                if (failures != null)
                {
                    if (log.IsDebugEnabled) log.Debug($"{request.Method} {request.Resource} refused: {failures.ValidationFailure?.Length} validation failure(s)");
                    return null;
                }
            }
            if (nullWhenNotFound && response.StatusCode == HttpStatusCode.BadRequest)
            {
                if (log.IsDebugEnabled) log.Debug($"{request.Method} {request.Resource}: not found");
                return null;
            }
            return XmlHelper.Deserialize<T>(EnsureSuccess(request, response).Content);
        }

        private IRestResponse Send(RestRequest request)
        {
            return EnsureSuccess(request, GetRestClient().Execute(request));
        }

        /// <summary>
        /// Return a successful response; throw the reason of the server's error document otherwise.
        /// </summary>
        private IRestResponse EnsureSuccess(RestRequest request, IRestResponse response)
        {
            if (log.IsDebugEnabled) log.Debug($"{request.Method} {request.Resource} => {(int)response.StatusCode}");
            if (response.IsSuccessful)
            {
                return response;
            }
            if (response.StatusCode == 0)
            {
                throw new Exception($"No response from prileVel server ({response.ErrorMessage})", response.ErrorException);
            }
            Error error = TryDeserialize<Error>(response.Content);
            throw new Exception(error?.Reason ?? $"prileVel server answered {(int)response.StatusCode} {response.StatusDescription}");
        }

        private static T TryDeserialize<T>(string xml) where T : class
        {
            try
            {
                return XmlHelper.Deserialize<T>(xml);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        #endregion Requests
    }
}
