namespace Plugin.SailPlay.App.Interfaces
{
    /// <summary>
    /// Удаленная конфигурация
    /// </summary>
    public interface IRemoteConfigService
    {
        /// <summary>
        /// Получить и сохранить сфиги
        /// </summary>
        void GetAndSaveRemoteConfigs();
    }
}
