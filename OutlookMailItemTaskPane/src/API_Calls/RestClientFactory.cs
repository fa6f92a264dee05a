namespace OutlookMailItemTaskPane.API_Calls
{
    using System.Threading;
    using System.Threading.Tasks;

    using Polly;

    using RestSharp;

    /// <summary>
    /// RestSharp client whose requests run through Polly policies (see <code>PolicyProviders.RetryPolicy</code>).<br />
    /// <code>Execute</code> uses the synchronous policy given to <code>Create</code>, <code>ExecuteAsync</code> the one given to <code>SetAsyncPolicy</code>; without a policy a request is sent once.
    /// </summary>
    /// <typeparam name="T">The response type the policies handle.</typeparam>
    public class RestClientFactory<T> : RestClient, IRestClient where T : IRestResponse
    {
        private readonly ISyncPolicy<T> _syncPolicy;

        private IAsyncPolicy<T> _asyncPolicy;

        private RestClientFactory(ISyncPolicy<T> syncPolicy)
        {
            _syncPolicy = syncPolicy;
        }

        /// <summary>
        /// Return a client without policies.
        /// </summary>
        public static IRestClient Create()
        {
            return new RestClientFactory<T>(null);
        }

        /// <summary>
        /// Return a client whose <code>Execute</code> runs through the given policy.
        /// </summary>
        public static IRestClient Create(ISyncPolicy<T> syncPolicy)
        {
            return new RestClientFactory<T>(syncPolicy);
        }

        public void SetAsyncPolicy(IAsyncPolicy<T> asyncPolicy)
        {
            _asyncPolicy = asyncPolicy;
        }

        public override IRestResponse Execute(IRestRequest request)
        {
            if (_syncPolicy == null)
            {
                return base.Execute(request);
            }
            return _syncPolicy.Execute(() => (T)base.Execute(request));
        }

        /// <summary>
        /// RestClient's own <code>ExecuteAsync</code> is not virtual; this one replaces it for callers holding an <code>IRestClient</code>.
        /// </summary>
        public new async Task<IRestResponse> ExecuteAsync(IRestRequest request, CancellationToken cancellationToken = default)
        {
            if (_asyncPolicy == null)
            {
                return await base.ExecuteAsync(request, cancellationToken);
            }
            return await _asyncPolicy.ExecuteAsync(async token => (T)await base.ExecuteAsync(request, token), cancellationToken);
        }
    }
}
