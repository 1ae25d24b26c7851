// Stand-in for the MTS Premium and MTS Cashback client libraries: empty interfaces and clients.
using Clients.MtsCashback.Interfaces;
using Clients.MtsPremium.Interfaces;

namespace Clients.MtsPremium.Interfaces
{
    public interface IPremiumClient { }
}

namespace Clients.MtsPremium.Clients
{
    public class PremiumClient : IPremiumClient { }
}

namespace Clients.MtsPremium.Models
{
    public interface IMtsConfig { }
}

namespace Clients.MtsCashback.Interfaces
{
    public interface ICertificateClient { }
}

namespace Clients.MtsCashback.Clients
{
    public class CertificateClient : ICertificateClient { }
}

namespace Clients.MtsCashback.Models
{
    public interface IMtsCashbackConfig { }
}
