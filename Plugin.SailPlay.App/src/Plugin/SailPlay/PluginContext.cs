/*
 * Static state shared by the plugin: the release type and the NinjectController built from
 * PluginContextModule, both set only by Initialize. Until Initialize runs, NinjectController is
 * null, so AppCache and any other read of the kernel throws. AppCache asks the kernel afresh on
 * each read.
 */
using LazyCache;
using Ninject;
using Plugin.SailPlay.App.DependencyInjection.Controllers;
using Plugin.SailPlay.App.DependencyInjection.Modules;

namespace Plugin.SailPlay
{
    /// <summary>
    /// Контекст плагина
    /// </summary>
    public static class PluginContext
    {
        /// <summary>
        /// Тип релиза (dev, prod)
        /// </summary>
        public static string ReleaseType { get; private set; }

        public static NinjectController NinjectController { get; private set; }

        /// <summary>
        /// Кеш текущего контейнера загрузки
        /// </summary>
        public static IAppCache AppCache => NinjectController.Kernel.Get<IAppCache>();

        public static void Initialize(string releaseType)
        {
            ReleaseType = releaseType;
            NinjectController = new NinjectController(new PluginContextModule());
        }
    }
}
