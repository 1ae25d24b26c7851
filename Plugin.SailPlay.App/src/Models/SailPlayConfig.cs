/*
 * XmlSerializer target for SailPlayConfig.xml; it declares no properties, so it takes no values.
 */
using Clients.SailPlay.Models;

namespace Plugin.SailPlay.App.Models
{
    public class SailPlayConfig : ISailPlayConfig
    {
    }
}
