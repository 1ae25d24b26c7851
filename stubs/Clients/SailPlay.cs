// Stand-in for the SailPlay client library. The plugin calls no member of its clients, so the
// interfaces are empty and each client has only the constructor PluginContextModule uses.
using System;
using Clients.SailPlay.Interfaces;
using Clients.SailPlay.Models;
using LazyCache;
using Serilog;

namespace Clients.SailPlay.Interfaces
{
    public interface ILoginClient { }
    public interface IUserClient { }
    public interface ISenderClient { }
    public interface IPurchaseClient { }
    public interface IPromocodeClient { }
    public interface IDepartmentClients { }
    public interface ITerminalClient { }
}

namespace Clients.SailPlay.Clients
{
    public class LoginClient : ILoginClient
    {
        public LoginClient(Func<ISailPlayConfig> config, ILogger logger, IAppCache appCache)
        {
        }
    }

    public class UserClient : IUserClient { }
    public class SenderClient : ISenderClient { }
    public class PurchaseClient : IPurchaseClient { }
    public class PromocodeClient : IPromocodeClient { }
    public class DepartmentClient : IDepartmentClients { }
    public class TerminalClient : ITerminalClient { }
}

namespace Clients.SailPlay.Models
{
    public interface ISailPlayConfig { }

    /// <summary>
    /// A cart as the SailPlay service calculated it.
    /// </summary>
    public class CartData
    {
        public decimal TotalPrice { get; set; }
    }
}
