/*
 * Registers the plugin's services in a Ninject kernel: a shared cache, logger and view session,
 * the iiko front API objects, configuration objects, and the SailPlay, MTS, kiosk and delivery
 * clients. Bindings without a scope are resolved afresh on each request. The cache, view session,
 * kiosk client, session notification service and discount service are kept as one instance per
 * kernel. Most configuration bindings go through the cache reached by PluginContext.AppCache with
 * a one-minute expiry, so repeated resolutions pick up a fresh load about once a minute.
 */
using Awesome.Iiko.ViewSession;
using Awesome.Iiko.ViewSession.Enums;
using Clients.CofixDelivery.Clients;
using Clients.CofixDelivery.Interfaces;
using Clients.CofixDelivery.Models;
using Clients.Configuration.Clients;
using Clients.Kiosk.Clients;
using Clients.Kiosk.Interfaces;
using Clients.MtsCashback.Clients;
using Clients.MtsCashback.Interfaces;
using Clients.MtsCashback.Models;
using Clients.MtsPremium.Clients;
using Clients.MtsPremium.Interfaces;
using Clients.MtsPremium.Models;
using Clients.SailPlay.Clients;
using Clients.SailPlay.Interfaces;
using Clients.SailPlay.Models;
using LazyCache;
using Ninject;
using Ninject.Modules;
using Plugin.SailPlay.App.Helpers;
using Plugin.SailPlay.App.Helpers.Config;
using Plugin.SailPlay.App.Interfaces;
using Plugin.SailPlay.App.Models;
using Plugin.SailPlay.App.Services;
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;
using System;
using System.Windows;

namespace Plugin.SailPlay.App.DependencyInjection.Modules
{
    public class PluginContextModule : NinjectModule
    {
        public override void Load()
        {
            //AppCasheService
            Bind<IAppCache>().ToMethod(context =>
            {
                return new CachingService();
            }).InSingletonScope();

            // Опрделить логгер во wpf
            Bind<Serilog.ILogger>().ToMethod(context =>
            {
                // Returns whatever Serilog.Log.Logger holds when a consumer is created, so later
                // resolutions see a logger configured after loading.
                return Serilog.Log.Logger;
            });

            Kernel.Bind<IViewSession>().ToMethod(context =>
            {
                return new ViewSession(ProcessAttachingType.OpenWithCreatingProcess);
            }).InSingletonScope();

            IikoLoad();
            ConfigLoad();
            SailPlayClientsLoad();
            MtsClientsLoad();
            MtsCashbackClientsLoad();
            CofixDeliveryConfigAndClientsLoad();
        }

        #region DI
        /// <summary>
        /// Привязка интеграции с iiko
        /// </summary>
        private void IikoLoad()
        {
            Bind<ILog>().ToMethod(context =>
            {
                // Each iiko binding reads the static Resto.Front.Api.PluginContext property at
                // resolution time rather than capturing it once.
                return Resto.Front.Api.PluginContext.Log;
            });
            Bind<ICredentials>().ToMethod(context =>
            {
                // With no scope, every resolution of ICredentials calls AuthenticateByPin again,
                // so each consumer gets its own credentials.
                return Resto.Front.Api.PluginContext.Operations.AuthenticateByPin(Consts.IikoUserPin);
            });
            Bind<IServiceProvider>().ToMethod(context =>
            {
                return Resto.Front.Api.PluginContext.Services;
            });
            Bind<IOperationService>().ToMethod(context =>
            {
                return Resto.Front.Api.PluginContext.Operations;
            });
            Bind<INotificationService>().ToMethod(context =>
            {
                return Resto.Front.Api.PluginContext.Notifications;
            });

            //IPluginIntegrationService
            Bind<IPluginIntegrationService>().ToMethod(context =>
            {
                return Resto.Front.Api.PluginContext.Integration;
            });
        }
        #endregion
        #region DI
        private void ConfigLoad()
        {
            Kernel.Bind<IPluginConfig>().ToMethod(context =>
            {
                // The loaded config is cached under the key PluginConfig for one minute from when
                // it is added; within that window every resolution gets the cached object.
                var config = PluginContext.AppCache.GetOrAdd("PluginConfig", () =>
               {
                   return new PluginConfigLoader().Load();
               }, DateTimeOffset.Now.AddMinutes(1));

                // Outside ru-RU both MTS flags are forced off on the returned object. For example,
                // under en-US a config with EnabledMtsPremium true still resolves with it false.
                // The check runs on every resolution, not only when the config is loaded.
                if (CultureHelper.GetUICultureKey() != "ru-RU")
                {
                    //Хардкод отключения МТС ПРЕМИУМ и МТС КЕШБЭК
                    //В других странах эти продукты работать не будут
                    config.EnabledMtsPremium = false;
                    config.EnabledMtsCashback = false;
                }
                return config;
            });
            Kernel.Bind<IMtsConfig>().ToMethod(context =>
            {
                return PluginContext.AppCache.GetOrAdd("MtsConfig", () =>
               {
                   return new MtsConfigLoader().Load();
               }, DateTimeOffset.Now.AddMinutes(1));
            });
            Kernel.Bind<ICofixClientConfig>().ToMethod(context =>
            {
                // Unlike the other configs, the Cofix and MTS cashback configs are not cached, so
                // each resolution runs its loader again.
                return new CofixClientConfigLoader().Load();
            });
            Kernel.Bind<IMtsCashbackConfig>().ToMethod(context =>
            {
                return new MtsCashbackConfigLoader().Load();
            });
            Kernel.Bind<ISailPlayConfig>().ToMethod(context =>
            {
                return PluginContext.AppCache.GetOrAdd("SailPlayConfig", () =>
               {
                   return new SailPlayConfigLoader().Load();
               }, DateTimeOffset.Now.AddMinutes(1));
            });
        }
        #endregion
        #region DI
        private void SailPlayClientsLoad()
        {
            //LoginClient
            Kernel.Bind<ILoginClient>().ToMethod(context =>
            {
                // The config is passed as a factory, so LoginClient re-resolves ISailPlayConfig on
                // each call and sees a reloaded config once the cache entry expires. The logger
                // and cache are taken once, here.
                return new LoginClient(() => context.Kernel.Get<ISailPlayConfig>(), context.Kernel.Get<Serilog.ILogger>(), context.Kernel.Get<IAppCache>());
            });


            // Transient type bindings: Ninject creates a new instance per request and fills its
            // constructor parameters from this kernel.
            Kernel.Bind<IUserClient>().To<UserClient>();
            Kernel.Bind<ISenderClient>().To<SenderClient>();
            Kernel.Bind<IPurchaseClient>().To<PurchaseClient>();
            Kernel.Bind<IPromocodeClient>().To<PromocodeClient>();
            Kernel.Bind<IDepartmentClients>().To<DepartmentClient>();
            Kernel.Bind<ITerminalClient>().To<TerminalClient>();
            //Одиночка для хранения отмененного счета и отправки статусов статусов при ошибке
            Bind<IKioskClient>().ToMethod(context =>
            {
                // The logger and release type are read once, on first resolution, and that kiosk
                // instance is shared afterwards.
                return new KioskClient(Kernel.Get<Serilog.ILogger>(), PluginContext.ReleaseType);
            }).InSingletonScope();

            Kernel.Bind<IRemoteConfigService>().To<RemoteConfigService>();

            // One instance per kernel, so subscribers to its session streams share the same
            // object; a kernel rebuilt by NinjectController creates new ones.
            Kernel.Bind<IUserSessionNotificationService>().To<UserSessionNotificationService>().InSingletonScope();
            //OrderDiscountService
            Kernel.Bind<IOrderDiscountService>().To<OrderDiscountService>().InSingletonScope();
        }
        #endregion
        #region DI
        private void MtsClientsLoad()
        {
            Kernel.Bind<IPremiumClient>().To<PremiumClient>();
        }
        #endregion
        #region DI
        private void MtsCashbackClientsLoad()
        {
            Kernel.Bind<ICertificateClient>().To<CertificateClient>();
        }
        #endregion

        #region DI
        private void CofixDeliveryConfigAndClientsLoad()
        {
            Bind<IDeliveryClient>().To<DeliveryClient>();
        }
        #endregion
    }
}
