/*
 * Downloads each of the five config files by name from the update server set in PluginConfig and
 * overwrites the local copy beside its model's assembly. Files are handled one by one; a failure
 * on one is logged as a warning and the loop goes on to the next.
 */
using System;
using System.IO;
using Clients.Configuration.Clients;
using Plugin.SailPlay.App.Helpers.Config;
using Plugin.SailPlay.App.Interfaces;

namespace Plugin.SailPlay.App.Services
{
    /// <summary>
    /// Получает конфиги с сервера обновлений и сохраняет их в папку плагина
    /// </summary>
    public class RemoteConfigService : IRemoteConfigService
    {
        private readonly IPluginConfig pluginConfig;
        private readonly Serilog.ILogger logger;

        public RemoteConfigService(IPluginConfig pluginConfig, Serilog.ILogger logger)
        {
            this.pluginConfig = pluginConfig;
            this.logger = logger;
        }

        public void GetAndSaveRemoteConfigs()
        {
            var client = new ConfigurationClient();
            var paths = new[]
            {
                PluginConfigLoader.FilePath, SailPlayConfigLoader.FilePath, MtsConfigLoader.FilePath,
                MtsCashbackConfigLoader.FilePath, CofixClientConfigLoader.FilePath
            };
            foreach (var path in paths)
            {
                var fileName = Path.GetFileName(path);
                try
                {
                    // The downloaded text is saved as it is, without any XML check, so a bad body
                    // only fails on the next Load.
                    File.WriteAllText(path, client.GetConfig(pluginConfig.UpdateServer, fileName));
                }
                catch (Exception e)
                {
                    // Файл остается прежним
                    logger.Warning(e, "Remote config {FileName} not received: {Error}", fileName, e.Message);
                }
            }
        }
    }
}
