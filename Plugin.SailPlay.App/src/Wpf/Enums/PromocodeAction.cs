namespace Plugin.SailPlay.App.Wpf.Enums
{
    /// <summary>
    /// Определяет выполняемое действие нажатии кнопки продолжить при применении промокода
    /// </summary>
    public enum PromocodeAction
    {
        /// <summary>
        /// Применение скидки или бонусов (для kiosk, guest bar)
        /// </summary>
        Default = 0,
        /// <summary>
        /// Применение промокода для cashback сертификата МТС
        /// </summary>
        MtsCashBack,
        /// <summary>
        /// Проверка промокода для включения в предложение МТС премиум
        /// </summary>
        MtsPremium
    }
}
