using System.IO;
using System.Xml.Serialization;

namespace Plugin.SailPlay.App.Helpers.Config
{
    /// <summary>
    /// Загрузка конфигурации из XML файла {имя модели}.xml в папке плагина
    /// </summary>
    public abstract class ConfigLoader<T>
    {
        /// <summary>
        /// Путь к файлу конфигурации
        /// </summary>
        public static string FilePath =>
            Path.Combine(Path.GetDirectoryName(typeof(T).Assembly.Location), typeof(T).Name + ".xml");

        public T Load()
        {
            using (var stream = File.OpenRead(FilePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
