/*
 * Tests two pieces of plugin plumbing against an in-memory host: the Serilog sink that writes into
 * the host log, and the Ninject controller that builds and swaps kernels. Each test installs a
 * fresh host first, since the plugin and host keep static state. The second test checks cache
 * identity per kernel, kernel replacement by ResetModule and SetModule, and what Dispose releases.
 */
using System;
using LazyCache;
using Ninject;
using Plugin.Extensions;
using Plugin.SailPlay.App.DependencyInjection.Controllers;
using Plugin.SailPlay.App.DependencyInjection.Modules;
using Plugin.SailPlay.App.Interfaces;
using Resto.Front.Api;
using Serilog;
using Xunit;

namespace Plugin.Tests
{
    public class LoggingAndKernelTests
    {
        [Fact]
        public void IikoSinkMapsLevelsOntoTheHostLog()
        {
            var host = new InMemoryHost();
            host.Install();
            // MinimumLevel.Verbose lets every event reach the sink, so Debug and Verbose are not
            // dropped by Serilog before the level mapping.
            var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger();
            logger.Error(new System.Exception("boom"), "failed {Id}", 1);
            logger.Error("error");
            logger.Information("info");
            logger.Warning("warning");
            logger.Debug("debug");
            logger.Verbose("verbose");
            logger.Fatal("fatal");

            // The rendered message ("failed {Id}" with 1 gives "failed 1") is followed by the
            // exception text on a new line; carriage returns are stripped so the check ignores the
            // newline style.
            Assert.StartsWith("ERROR failed 1\nSystem.Exception: boom", host.LogLines[0].Replace("\r", ""));
            // Only Error and Information keep their own labels; Warning, Debug, Verbose and Fatal
            // all arrive as WARN.
            Assert.Equal(new[] { "ERROR error", "INFO info", "WARN warning", "WARN debug", "WARN verbose", "WARN fatal" }, host.LogLines.GetRange(1, 6));
        }

        [Fact]
        public void NinjectControllerResetsSwitchesAndDisposesItsModuleAndKernels()
        {
            var host = new InMemoryHost();
            host.Install();
            var module = new PluginContextModule();
            var controller = new NinjectController(module);
            var kernel = controller.Kernel;
            var cache = kernel.Get<IAppCache>();
            Assert.Same(cache, kernel.Get<IAppCache>());
            // Each kernel's singleton session service stops passing session openings once its kernel is let go.
            var opened = 0;
            kernel.Get<IUserSessionNotificationService>().UserSessionOpening.Subscribe(user => opened++);

            // ResetModule swaps in a new kernel, and its singleton cache is a different instance.
            controller.ResetModule();
            Assert.NotSame(kernel, controller.Kernel);
            Assert.NotSame(cache, controller.Kernel.Get<IAppCache>());

            controller.Kernel.Get<IUserSessionNotificationService>().UserSessionOpening.Subscribe(user => opened++);

            var other = new PluginContextModule();
            controller.SetModule(other);
            // SetModule makes the given module's kernel the controller's kernel.
            Assert.Same(controller.Kernel, other.Kernel);
            controller.Kernel.Get<IUserSessionNotificationService>().UserSessionOpening.Subscribe(user => opened++);

            controller.Dispose();
            Assert.True(module.IsDisposed);
            Assert.False(other.IsDisposed);
            // Three subscriptions on three kernels, yet opened stays 0: no kernel's session
            // service still forwards openings.
            host.OpenUserSession(new Entity("Cashier"));
            Assert.Equal(0, opened);
        }
    }
}
