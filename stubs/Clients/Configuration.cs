// Stand-in for the configuration client library: fetches a config file by name from the update
// server over HTTP.
using System;
using System.Net.Http;

namespace Clients.Configuration.Clients
{
    public class ConfigurationClient
    {
        private static readonly HttpClient Http = new HttpClient();

        public string GetConfig(string updateServer, string fileName)
        {
            return Http.GetStringAsync(new Uri(new Uri(updateServer), fileName)).GetAwaiter().GetResult();
        }
    }
}
