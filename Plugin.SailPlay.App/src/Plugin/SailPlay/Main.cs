/*
 * Run fetches the remote config files once, then puts two disposables on the caller's stack: the
 * shared session notification service and a subscription that repeats the fetch. Stop disposes the
 * NinjectController. Both read PluginContext.NinjectController, so PluginContext.Initialize must
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Ninject;
using Plugin.SailPlay.App.Interfaces;

namespace Plugin.SailPlay
{
    /// <summary>
    /// Запуск и остановка плагина
    /// </summary>
    public static class Main
    {
        public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType, string releaseVersion)
        {
            PluginContext.NinjectController.Kernel.Get<IRemoteConfigService>().GetAndSaveRemoteConfigs();

            var userSessionNotificationService = PluginContext.NinjectController.Kernel.Get<IUserSessionNotificationService>();
            // This is pushed before the subscription, so popping the stack disposes the
            // subscription first.
            subscriptions.Push(Disposable.Create(userSessionNotificationService.Dispose));
            // При открытии смены конфиги получаются заново
            subscriptions.Push(userSessionNotificationService.UserSessionOpening.Subscribe(user =>
                PluginContext.NinjectController.Kernel.Get<IRemoteConfigService>().GetAndSaveRemoteConfigs()));
        }

        public static void Stop()
        {
            PluginContext.NinjectController.Dispose();
        }
    }
}
