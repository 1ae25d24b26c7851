/*
 * Two xUnit tests run against the plugin after TestHost.Start. The first checks that IPluginConfig
 * resolves to one cached instance, that its UpdateServer is localhost:8731, and that both MTS
 * flags are on under ru-RU but off under en-US, while ICofixClientConfig is new on each Get. The
 * second checks that a remote fetch replaces only the files the server has.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Clients.CofixDelivery.Models;
using Ninject;
using Plugin.SailPlay.App.Helpers.Config;
using Plugin.SailPlay.App.Interfaces;
using Xunit;

namespace Plugin.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void PluginConfigIsCachedAndMtsIsOffOutsideRuRu()
        {
            var culture = CultureInfo.CurrentUICulture;
            try
            {
                TestHost.Start();
                var kernel = SailPlay.PluginContext.NinjectController.Kernel;
                // The culture is set before the first Get because the config is cached on first
                // resolution, as asserted below, and the MTS flags are then checked against ru-RU.
                CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
                var config = kernel.Get<IPluginConfig>();
                Assert.Equal("http://localhost:8731/", config.UpdateServer);
                Assert.True(config.EnabledMtsPremium && config.EnabledMtsCashback);
                Assert.Same(config, kernel.Get<IPluginConfig>());
                Assert.NotSame(kernel.Get<ICofixClientConfig>(), kernel.Get<ICofixClientConfig>());

                TestHost.Start();
                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                // After this Start the kernel is read again from PluginContext rather than reusing
                // kernel, so the en-US check does not see the config cached above.
                config = SailPlay.PluginContext.NinjectController.Kernel.Get<IPluginConfig>();
                Assert.False(config.EnabledMtsPremium);
                Assert.False(config.EnabledMtsCashback);
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void RemoteConfigsReplaceFilesThatTheServerHas()
        {
            var host = TestHost.Start();
            var pluginConfig = File.ReadAllText(PluginConfigLoader.FilePath);
            var sailPlayConfig = File.ReadAllText(SailPlayConfigLoader.FilePath);
            try
            {
                using (var listener = new HttpListener())
                {
                    listener.Prefixes.Add("http://localhost:8731/");
                    listener.Start();
                    // The server runs on another thread because GetContext blocks. This assumes
                    // the stored file holds StoreDepartmentId 1; otherwise Replace changes nothing
                    // and the check for 42 fails.
                    Task.Run(() => Serve(listener, pluginConfig.Replace("<StoreDepartmentId>1<", "<StoreDepartmentId>42<")));
                    SailPlay.PluginContext.NinjectController.Kernel.Get<IRemoteConfigService>().GetAndSaveRemoteConfigs();
                }

                Assert.Equal(42, new PluginConfigLoader().Load().StoreDepartmentId);
                Assert.Equal(sailPlayConfig, File.ReadAllText(SailPlayConfigLoader.FilePath));
                // Five files are requested and one is served, so each of the other four gets a 404
                // and logs one warning.
                Assert.Equal(4, host.LogLines.Count(line => line.StartsWith("WARN Remote config")));
            }
            finally
            {
                File.WriteAllText(PluginConfigLoader.FilePath, pluginConfig);
            }
        }

        /// <summary>
        /// Serves PluginConfig.xml; every other file is not found.
        /// </summary>
        private static void Serve(HttpListener listener, string pluginConfig)
        {
            while (listener.IsListening)
            {
                var context = listener.GetContext();
                // The requested name comes from PluginConfigLoader.FilePath, that is
                // PluginConfig.xml, and the comparison is exact and case-sensitive.
                if (context.Request.Url.AbsolutePath == "/PluginConfig.xml")
                {
                    var body = System.Text.Encoding.UTF8.GetBytes(pluginConfig);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }
    }
}
