namespace Plugin.SailPlay.App.Wpf.Enums
{
    /// <summary>
    /// Picks which page the window opens on; Default is the last member and is not the zero value.
    /// </summary>
    public enum WindowsParrent
    {
        /// <summary>
        /// Открыть страницу использование промокода
        /// </summary>
        UsePromocode,
        /// <summary>
        /// Открыть страницу добавление инфы о госте
        /// </summary>
        OrderGuestInfo,
        /// <summary>
        /// Использовать в фонове при нажатии фин кнопки в зале
        /// </summary>
        Default
    }
}
