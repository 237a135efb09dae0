/*
 * Runs a minimal HTTP listener on localhost that answers one incoming request with an empty 200
 * response, so a browser navigating to the local callback address can finish its load. If starting
 * fails, the error is logged and _listening stays false, which turns both WaitForCallback and
 * Dispose into no-ops.
 */
using Quadato.IdentityClient.Common;
using System;
using System.Net;
using System.Threading.Tasks;

namespace Quadato.IdentityClient.Core
{
    public class CallbackListener : IDisposable
    {
        private HttpListener _httpListener;
        private bool _listening;
        private const int _defaultTimeoutInSec = 60;

        public CallbackListener(int port)
        {
            try
            {
                _httpListener = new HttpListener();
                // HttpListener prefixes must end with "/"; this one accepts any path under the
                // port, such as "/callback".
                _httpListener.Prefixes.Add($"http://localhost:{port}/");

                _httpListener.Start();
                _listening = true;
            }
            catch (Exception e)
            {
                _listening = false;
                Global.Logger?.Error("Starting the HttpListener on localhost failed with Error: " + e.Message);
            }
        }

        public void WaitForCallback(int timeoutInSec = _defaultTimeoutInSec)
        {
            if (!_listening)
                return;

            // The method returns at once while the task blocks in GetContext until a request
            // arrives, then answers that single request and ends.
            Task.Factory.StartNew(() =>
            {
                HttpListenerContext context;
                while (true)
                {
                    context = _httpListener.GetContext();
                    if (context != null)
                        break;

                    System.Threading.Thread.Sleep(10);
                }
                try
                {
                    context.Response.StatusCode = 200;
                    context.Response.ContentType = "text/html";
                    context.Response.Close();
                }
                catch (Exception)
                {
                    context.Response.StatusCode = 400;
                    context.Response.ContentType = "text/html";
                    context.Response.Close();
                }
            });
        }


        public void Dispose()
        {
            // Stop and Close run only once, because clearing _listening makes later calls skip
            // them.
            if (_listening == true)
            {
                try
                {
                    _httpListener.Stop();
                    _listening = false;
                    _httpListener.Close();
                }
                catch (Exception)
                {
                    //noop
                }
            }
        }
    }
}
