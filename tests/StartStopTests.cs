/*
 * Tests the plugin's life cycle and dependency wiring against an in-memory host. Constructing
 * EntryPoint starts the plugin, logs the project name and yields five remote-config warnings; each
 * user session opening yields five more until the plugin is disposed. A failure during start is
 * expected as one error line in the host log, not an exception from the constructor. The last test
 * checks each binding as a host instance, singleton or transient.
 */
using System;
using System.Linq;
using Awesome.Iiko.ViewSession;
using Clients.CofixDelivery.Interfaces;
using Clients.Kiosk.Interfaces;
using Clients.MtsCashback.Interfaces;
using Clients.MtsPremium.Interfaces;
using Clients.SailPlay.Interfaces;
using LazyCache;
using Ninject;
using Plugin.Extensions;
using Plugin.SailPlay.App.Interfaces;
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;
using Serilog;
using Xunit;

namespace Plugin.Tests
{
    public class StartStopTests
    {
        [Fact]
        public void EntryPointStartsGetsConfigsAtSessionOpeningAndStops()
        {
            var host = new InMemoryHost();
            host.Install();
            var plugin = new EntryPoint();
            Assert.Contains(host.LogLines, line => line.StartsWith("WARN Start project:\"iiko-sailplay-v8\""));
            // No update server listens: each config is logged as not received, and the plugin starts.
            Assert.Equal(5, host.LogLines.Count(line => line.StartsWith("WARN Remote config")));

            host.OpenUserSession(new Entity("Cashier"));
            // The session opening triggers another round of config requests: 5 + 5 = 10 warnings.
            Assert.Equal(10, host.LogLines.Count(line => line.StartsWith("WARN Remote config")));

            plugin.Dispose();
            Assert.Equal("INFO Plugin stopped.", host.LogLines.Last());
            // The logger is pointed back at the host sink so that a config warning after Dispose
            // would still show up; the count staying at 10 shows the session handler was detached.
            Log.Logger = new LoggerConfiguration().WriteTo.IikoSink().CreateLogger();
            host.OpenUserSession(new Entity("Cashier"));
            Assert.Equal(10, host.LogLines.Count(line => line.StartsWith("WARN Remote config")));
        }

        [Fact]
        public void StartFailureIsLoggedByTheHost()
        {
            var host = new InMemoryHost();
            host.Install();
            // Clearing Operations makes start fail with a null reference; the constructor must not
            // rethrow, and that error is the only log line.
            Resto.Front.Api.PluginContext.Operations = null;
            new EntryPoint();
            Assert.StartsWith("ERROR Object reference not set", host.LogLines.Single());
        }

        [Fact]
        public void KernelResolvesEveryBinding()
        {
            var host = TestHost.Start();
            var kernel = SailPlay.PluginContext.NinjectController.Kernel;

            foreach (var hostService in new[] { typeof(ILog), typeof(IServiceProvider), typeof(IOperationService), typeof(INotificationService), typeof(IPluginIntegrationService) })
                Assert.Same(host, kernel.Get(hostService));
            Assert.Same(Log.Logger, kernel.Get<ILogger>());

            foreach (var single in new[] { typeof(IAppCache), typeof(IViewSession), typeof(IKioskClient), typeof(IUserSessionNotificationService), typeof(IOrderDiscountService) })
                Assert.Same(kernel.Get(single), kernel.Get(single));

            var transient = new[]
            {
                typeof(ICredentials), typeof(ILoginClient), typeof(IUserClient), typeof(ISenderClient), typeof(IPurchaseClient),
                typeof(IPromocodeClient), typeof(IDepartmentClients), typeof(ITerminalClient), typeof(IRemoteConfigService),
                typeof(IPremiumClient), typeof(ICertificateClient), typeof(IDeliveryClient)
            };
            // Transient bindings build a new instance per Get, so two calls never return the same
            // object.
            foreach (var type in transient)
                Assert.NotSame(kernel.Get(type), kernel.Get(type));
        }
    }
}
