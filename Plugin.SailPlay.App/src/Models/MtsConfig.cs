/*
 * XmlSerializer target for MtsConfig.xml; it declares no properties, so it takes no values.
 */
using Clients.MtsPremium.Models;

namespace Plugin.SailPlay.App.Models
{
    public class MtsConfig : IMtsConfig
    {
    }
}
