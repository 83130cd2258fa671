// Stand-in for Proyecto26 RestClient: requests over HttpClient in the background, callbacks on the main loop.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Proyecto26
{
    public static class RestClient
    {
        private static readonly HttpClient s_Client = new HttpClient() { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        public static void Get(RequestHelper options, Action<RequestException, ResponseHelper> callback)
        {
            options.Method = "GET";
            Request(options, callback);
        }

        /// <summary>
        /// Sends in the background, retrying network errors and timeouts; the callback is posted to the main loop.
        /// </summary>
        public static void Request(RequestHelper options, Action<RequestException, ResponseHelper> callback)
        {
            EngineHost.BeginRequest();
            // Runs on a thread-pool task, not as a Unity coroutine as RestClient does.
            Task.Run(async () =>
            {
                RequestException err = null;
                ResponseHelper res = null;
                for (int attempt = 0; attempt <= options.Retries; attempt++)
                {
                    if (attempt > 0)
                        await Task.Delay(TimeSpan.FromSeconds(options.RetrySecondsDelay));
                    (err, res) = await Send(options);
                    if (err == null || !err.IsNetworkError)
                        break;
                }
                EngineHost.Post(() => callback(err, res));
                EngineHost.EndRequest();
            });
        }

        private static async Task<(RequestException, ResponseHelper)> Send(RequestHelper options)
        {
            var msg = new HttpRequestMessage(new HttpMethod(options.Method), options.Uri);
            if (options.BodyString != null)
                msg.Content = new StringContent(options.BodyString, Encoding.UTF8, options.ContentType);
            if (options.Headers != null)
            {
                foreach (var h in options.Headers)
                    msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            // Timeout is in seconds, and 0 cancels at once, so the request fails as a timeout;
            // UnityWebRequest, which RestClient uses, takes 0 as no timeout.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(options.Timeout));
            try
            {
                HttpResponseMessage reply = await s_Client.SendAsync(msg, cts.Token);
                var res = new ResponseHelper() { Text = await reply.Content.ReadAsStringAsync() };
                return (reply.IsSuccessStatusCode ? null : new RequestException("HTTP " + (int)reply.StatusCode), res);
            }
            catch (OperationCanceledException)
            {
                return (new RequestException("Request timeout") { IsNetworkError = true }, null);
            }
            catch (HttpRequestException e)
            {
                return (new RequestException(e.Message) { IsNetworkError = true }, null);
            }
        }
    }
}
