// Stand-in for the kiosk client library: an empty interface and the constructor the module uses.
using Clients.Kiosk.Interfaces;
using Serilog;

namespace Clients.Kiosk.Interfaces
{
    public interface IKioskClient { }
}

namespace Clients.Kiosk.Clients
{
    public class KioskClient : IKioskClient
    {
        public KioskClient(ILogger logger, string releaseType)
        {
        }
    }
}
