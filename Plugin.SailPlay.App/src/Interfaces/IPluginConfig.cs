namespace Plugin.SailPlay.App.Interfaces
{
    /// <summary>
    /// Конфигурация плагина
    /// </summary>
    public interface IPluginConfig
    {
        /// <summary>
        /// Код точки продажи
        /// </summary>
        int StoreDepartmentId { get; set; }
        /// <summary>
        /// Код ресторана
        /// </summary>
        int StoreDepartmentKey { get; set; }
        /// <summary>
        /// Адрес сервера sailplay
        /// </summary>
        string SailPlayServer { get; set; }
        /// <summary>
        /// Pin код пользователя для сервера sailplay
        /// </summary>
        int PinCode { get; set; }
        /// <summary>
        /// Свойство включения механизма обработки чеков
        /// </summary>
        bool EnabledChequeProcessor { get; set; }
        /// <summary>
        /// Свойство включения механизма списания бонусов
        /// </summary>
        bool EnabledBonusWriteOff { get; set; }
        /// <summary>
        /// Свойство включения МТС Премиум
        /// </summary>
        bool EnabledMtsPremium { get; set; }
        /// <summary>
        /// Свойство включения МТС Кешбек
        /// </summary>
        bool EnabledMtsCashback { get; set; }
        /// <summary>
        /// Адрес сервера обновлений
        /// </summary>
        string UpdateServer { get; set; }
        /// <summary>
        /// Страна плагина
        /// </summary>
        string Country { get; set; }
    }
}
