using Microsoft.AspNetCore.Builder;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using TheTVDB;

namespace SeriesManager.Tests
{
    /// <summary>
    /// The TVDB stand-in on loopback, reached through http_proxy as the README sets it.
    /// </summary>
    internal static class TvdbService
    {
        private static WebApplication service;

        public static void Start()
        {
            if (service != null)
                return;
            service = Server.Create(new[] { "--urls", "http://127.0.0.1:0" });
            service.StartAsync().Wait();
            Environment.SetEnvironmentVariable("http_proxy", service.Urls.First());
        }

        /// <summary>
        /// Runs <paramref name="action"/> while the service cannot be reached.
        /// </summary>
        public static async Task Unreachable(Func<Task> action)
        {
            IWebProxy proxy = HttpClient.DefaultProxy;
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                await action();
            }
            finally
            {
                HttpClient.DefaultProxy = proxy;
            }
        }
    }
}
