/*
 * XmlSerializer target for CofixClientConfig.xml; it declares no properties, so it takes no
 * values.
 */
using Clients.CofixDelivery.Models;

namespace Plugin.SailPlay.App.Models
{
    public class CofixClientConfig : ICofixClientConfig
    {
    }
}
