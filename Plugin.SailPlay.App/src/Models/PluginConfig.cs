/*
 * Settings that PluginConfigLoader deserializes from PluginConfig.xml, where XmlSerializer matches
 * each public property to an element of the same name.
 */
using Plugin.SailPlay.App.Interfaces;

namespace Plugin.SailPlay.App.Models
{
    /// <summary>
    /// Конфигурация плагина (PluginConfig.xml)
    /// </summary>
    public class PluginConfig : IPluginConfig
    {
        public int StoreDepartmentId { get; set; }
        public int StoreDepartmentKey { get; set; }
        public string SailPlayServer { get; set; }
        public int PinCode { get; set; }
        public bool EnabledChequeProcessor { get; set; }
        public bool EnabledBonusWriteOff { get; set; }
        public bool EnabledMtsPremium { get; set; }
        public bool EnabledMtsCashback { get; set; }
        /// <summary>
        /// Base address for RemoteConfigService, which requests each config file by name relative
        /// to it.
        /// </summary>
        public string UpdateServer { get; set; }
        public string Country { get; set; }
    }
}
