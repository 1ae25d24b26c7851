/*
 * Starts and stops the plugin inside the iiko Front host. The constructor sets up Serilog first,
 * with a Sentry sink and a sink into the front log. It then initializes PluginContext and
 * ViewSession and calls Main.Run with the shared subscriptions stack. Dispose undoes this in
 * reverse: it stops Main, drains the stack last-in-first-out, shuts down ViewSession and flushes
 * Serilog. A startup exception is caught and written to the front log, not rethrown, so the plugin
 * can be left partly started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Awesome.Iiko.ViewSession;
using JetBrains.Annotations;
using Plugin.Extensions;

using Plugin.SailPlay;

using Serilog;
using Serilog.Core;

using Sentry.Serilog;

namespace Plugin
{
    [UsedImplicitly]
    [Resto.Front.Api.Attributes.PluginLicenseModuleId(Consts.PluginLicenseModuleId)]
    public sealed class EntryPoint : Resto.Front.Api.IFrontPlugin
    {
        /// <summary>
        /// блок подписок для корректного завершения работы плагина
        /// </summary>
        private readonly Stack<IDisposable> subscriptions;

        public EntryPoint()
        {
            // Created before the try block so that Dispose can always drain it, even after a
            // failed start.
            subscriptions = new Stack<IDisposable>();
            try
            {
                // Runs before ViewSession and Main so that their Serilog calls already reach both
                // sinks.
                InitializeComponents();

                ViewSession.Initialize();
                Main.Run(subscriptions, Consts.ProjectName, Consts.ReleaseType, Consts.ReleaseVersion);

                // Logged at Warning because Sentry turns only Warning and above into events.
                // IikoSink writes this message with Warn.
                Log.Warning(
                    "Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}",
                    Consts.ProjectName,
                    Consts.ReleaseVersion,
                    Consts.ReleaseType);
            }
            catch (Exception e)
            {
                // Writes straight to the front log, because Serilog may not be set up yet if the
                // failure came early.
                Resto.Front.Api.PluginContext.Log.Error(e.Message, e);
            }
        }

        /// <summary>
        /// метод инициализации компонентов
        /// </summary>
        private void InitializeComponents()
        {
            InitializeLogger();
            PluginContext.Initialize(Consts.ReleaseType);
        }

        /// <summary>
        /// инициализация логирования
        /// </summary>
        private static void InitializeLogger()
        {
            // Replaces the global static logger. Every event carries the four release properties.
            Log.Logger = new LoggerConfiguration()
                .Enrich.WithProperty("ProjectName", Consts.ProjectName)
                .Enrich.WithProperty("SourceName", Consts.SourceName)
                .Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
                .Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
                .WriteTo.Sentry(
                    configureOptions: item =>
                    {
                        item.Dsn = Consts.SentryDsn;
                        item.SendDefaultPii = true;
                        item.StackTraceMode = Sentry.StackTraceMode.Enhanced;
                        item.MaxBreadcrumbs = 200;
                        item.Environment = Consts.ReleaseType;
                        item.Release = Consts.ReleaseVersion;
                        // Information events become Sentry breadcrumbs, keeping at most 200.
                        // Warning and above are sent as events.
                        item.MinimumBreadcrumbLevel = Serilog.Events.LogEventLevel.Information;
                        item.MinimumEventLevel = Serilog.Events.LogEventLevel.Warning;
                        AddIikoTags(item);
                    })
                .WriteTo.IikoSink()
                .CreateLogger();
        }

        /// <summary>
        /// добавить теги в консоль sentry
        /// </summary>
        /// <param name="item">инициализация плагина sentry</param>
        private static void AddIikoTags(SentrySerilogOptions item)
        {
            // The null-conditional reads store a null tag value when the host returns no terminal,
            // group or restaurant.
            var host = Resto.Front.Api.PluginContext.Operations.GetHostTerminal();
            item.DefaultTags.Add("TerminalId", host?.Id.ToString());
            item.DefaultTags.Add("TerminalName", host?.Name);

            var terminalsGroup = Resto.Front.Api.PluginContext.Operations.GetHostTerminalsGroup();
            item.DefaultTags.Add("TerminalsGroupId", terminalsGroup?.Id.ToString());
            item.DefaultTags.Add("TerminalsGroupName", terminalsGroup?.Name);

            var restaurant = Resto.Front.Api.PluginContext.Operations.GetHostRestaurant();
            item.DefaultTags.Add("RestaurantName", restaurant?.Name);
            item.DefaultTags.Add("DepartmentCode", restaurant?.DepartmentCode);
            item.DefaultTags.Add("CompanyName", restaurant?.CompanyName);
            item.DefaultTags.Add("DepartmentId", restaurant?.DepartmentId.ToString());
        }

        /// <summary>
        /// Each stage has its own try block, so a failure in one stage does not skip the rest.
        /// InvalidComObjectException is swallowed without logging.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Main.Stop();
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException)
            {
                // ignore
            }
            catch (Exception e)
            {
                Resto.Front.Api.PluginContext.Log.Error(e.Message, e);
            }

            // отменяем все подписки в обратном порядке
            while (subscriptions.Any())
            {
                // Popping inside its own try empties the stack even when one Dispose call throws.
                try
                {
                    subscriptions.Pop().Dispose();
                }
                catch (System.Runtime.InteropServices.InvalidComObjectException)
                {
                    // ignore
                }
                catch (Exception e)
                {
                    Resto.Front.Api.PluginContext.Log.Error(e.Message, e);
                }
            }

            try
            {
                ViewSession.Shutdown();
            }
            catch (Exception e)
            {
                Resto.Front.Api.PluginContext.Log.Error(e.Message, e);
            }

            // Flushed last so that errors logged by the steps above still reach Sentry. After this
            // point Serilog no longer writes anything, so the final message goes to the front log
            // directly.
            Log.CloseAndFlush();
            Resto.Front.Api.PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
