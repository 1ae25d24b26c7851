using LazyCache;
using Plugin.Extensions;
using Plugin.SailPlay;
using Resto.Front.Api;
using Serilog;
using Xunit;

// The plugin and the host keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Tests
{
    internal static class TestHost
    {
        /// <summary>
        /// Installs a new in-memory host, logs through the host log and builds the plugin's kernel.
        /// </summary>
        public static InMemoryHost Start()
        {
            var host = new InMemoryHost();
            host.Install();
            Log.Logger = new LoggerConfiguration().WriteTo.IikoSink().CreateLogger();
            SailPlay.PluginContext.Initialize("test");
            // LazyCache's caching services share one memory cache, so a config cached by an
            // earlier kernel would outlive it.
            SailPlay.PluginContext.AppCache.Remove("PluginConfig");
            return host;
        }
    }
}
