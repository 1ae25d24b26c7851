/*
 * Loads MtsCashbackConfig from MtsCashbackConfig.xml beside the assembly that defines it.
 */
using Plugin.SailPlay.App.Models;

namespace Plugin.SailPlay.App.Helpers.Config
{
    public class MtsCashbackConfigLoader : ConfigLoader<MtsCashbackConfig>
    {
    }
}
