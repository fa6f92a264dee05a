/*
 * Builds Polly retry policies for RestSharp calls, one synchronous and one asynchronous, with the
 * same retry rules and different policy keys. A call is retried when it throws, or when its
 * response is unsuccessful but is neither a 3xx redirect nor 400 Bad Request. Each retry first
 * asks the sleep provider for its delay and then runs the logging action, which names the policy
 * by its key. After the first call there are up to three retries, so a call runs at most four
 * times.
 */
using log4net;
using log4net.Config;
using Polly;
using RestSharp;
using System;
using System.Net;
using System.Reflection;

namespace OutlookMailItemTaskPane.API_Calls.PolicyProviders
{
    class RetryPolicy
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Must not exceed the three entries in the sleep duration table, or the provider indexes
        /// past its end.
        /// </summary>
        private const int maxRetries = 3;
        /// <summary>
        /// A 503 or a transport failure with status 0 is retried, while 302 and 400 are returned at
        /// once. A response still failing after the last retry is returned to the caller rather
        /// than thrown.
        /// </summary>
        public static ISyncPolicy<IRestResponse> Build()
        {
            return Policy
                          .Handle<Exception>()
                          .OrResult<IRestResponse>(r => !r.IsSuccessful && !((int)r.StatusCode >= 300 && (int)r.StatusCode <= 399)
                          && r.StatusCode != HttpStatusCode.BadRequest) // Do not attempt a retry with API responses with BadRequest status code
                          .WaitAndRetry(maxRetries, GetSleepDurationProvider(), GetOnRetryAction())
                          .WithPolicyKey("SyncRetryPolicy");
        }

        /// <summary>
        /// Uses the same predicate and delays as Build; only the key differs, so logs show which
        /// policy ran.
        /// </summary>
        public static IAsyncPolicy<IRestResponse> BuildAsync()
        {
            return Policy
                         .Handle<Exception>()
                          .OrResult<IRestResponse>(r => !r.IsSuccessful && !((int)r.StatusCode >= 300 && (int)r.StatusCode <= 399)
                          && r.StatusCode != HttpStatusCode.BadRequest) // Do not attempt a retry with API responses with BadRequest status code
                         .WaitAndRetryAsync(maxRetries, GetSleepDurationProvider(), GetOnRetryAction())
                         .WithPolicyKey("AsyncRetryPolicy");
        }

        private static Action<DelegateResult<IRestResponse>, TimeSpan, int, Context> GetOnRetryAction()
        {
            return (result, timeSpan, retryAttempt, context) =>
            {
                // A thrown exception leaves Result unset, so this branch must be checked first.
                if (result.Exception != null)
                    log.Error($"An exception occurred on retry {retryAttempt} for {context.PolicyKey}", result.Exception);
                else
                    if (result.Result.ErrorException != null)
                {
                    // Where an inner exception exists, its message is logged in place of the outer
                    // one.
                    if (result.Result.ErrorException.InnerException != null)
                    {
                        log.Error($"A non success code was received on retry {retryAttempt} for {context.PolicyKey}: '{result.Result.ErrorException.InnerException.Message}'");
                    }
                    else
                    {
                        log.Error($"A non success code was received on retry {retryAttempt} for {context.PolicyKey}: '{result.Result.ErrorException.Message}'");
                    }
                }
                else
                    log.Error($"A non success code {(int)result.Result.StatusCode} was received on retry {retryAttempt} for {context.PolicyKey}");
            };
        }

        private static Func<int, TimeSpan> GetSleepDurationProvider()
        {
            return (retryAttempt) =>
            {
                TimeSpan[] sleepDurations = new TimeSpan[]
                    {
                        TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(10)
                    };
                // Polly counts attempts from 1, so attempts 1, 2 and 3 wait 1, 5 and 10 seconds,
                // 16 seconds in all.
                var sleepDuration = sleepDurations[retryAttempt - 1];
                log.Debug($"Sleep {sleepDuration.Seconds} seconds and retry (attempt: {retryAttempt})...");
                return sleepDuration;
            };
        }
    }
}
