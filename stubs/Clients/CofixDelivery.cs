// Stand-in for the delivery client library: an empty interface, its client and its config.
using Clients.CofixDelivery.Interfaces;

namespace Clients.CofixDelivery.Interfaces
{
    public interface IDeliveryClient { }
}

namespace Clients.CofixDelivery.Clients
{
    public class DeliveryClient : IDeliveryClient { }
}

namespace Clients.CofixDelivery.Models
{
    public interface ICofixClientConfig { }
}
