using System.Globalization;

namespace Plugin.SailPlay.App.Helpers
{
    public static class CultureHelper
    {
        /// <summary>
        /// Имя текущей культуры интерфейса ("ru-RU")
        /// </summary>
        public static string GetUICultureKey()
        {
            return CultureInfo.CurrentUICulture.Name;
        }
    }
}
