namespace Plugin.SailPlay.App.Wpf.Enums
{
    /// <summary>
    /// Вид полей ввода
    /// </summary>
    public enum InputPresenterType
    {
        /// <summary>
        /// Default value: no input field is shown.
        /// </summary>
        None,
        /// <summary>
        /// Ввод номера телефона
        /// </summary>
        PhoneNumber,
        /// <summary>
        /// Ввод PIN кода
        /// </summary>
        PinCode,
        /// <summary>
        /// Ввод даты
        /// </summary>
        Date,
        /// <summary>
        /// Ввод пароля (по типу дате)
        /// </summary>
        Password
    }
}
