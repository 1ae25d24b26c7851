/*
 * XmlSerializer target for MtsCashbackConfig.xml; it declares no properties, so it takes no
 * values.
 */
using Clients.MtsCashback.Models;

namespace Plugin.SailPlay.App.Models
{
    public class MtsCashbackConfig : IMtsCashbackConfig
    {
    }
}
