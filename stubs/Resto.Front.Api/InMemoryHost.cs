// Stand-in for the POS front itself: a small in-memory host that plays the host's part for the
// example and the tests. It keeps and prints its log, holds discount types and orders, and raises
// user session openings and closings.
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Security;

namespace Resto.Front.Api
{
    public class InMemoryHost : ILog, IOperationService, INotificationService, IPluginIntegrationService, IServiceProvider
    {
        private readonly Subject<IUser> opening = new Subject<IUser>();
        private readonly Subject<IUser> closing = new Subject<IUser>();

        public List<string> LogLines { get; } = new List<string>();
        public List<IDiscountType> DiscountTypes { get; } = new List<IDiscountType>();
        public Entity Terminal { get; } = new Entity("Terminal 1");
        public Entity TerminalsGroup { get; } = new Entity("Terminals group 1");
        public Restaurant Restaurant { get; } = new Restaurant { Name = "Restaurant 1", DepartmentCode = "001", CompanyName = "Company 1" };

        /// <summary>
        /// Puts this host into Resto.Front.Api.PluginContext, as the host does before it loads a plugin.
        /// </summary>
        public void Install()
        {
            PluginContext.Log = this;
            PluginContext.Operations = this;
            PluginContext.Notifications = this;
            PluginContext.Services = this;
            PluginContext.Integration = this;
        }

        public void OpenUserSession(IUser user) => opening.OnNext(user);
        public void CloseUserSession(IUser user) => closing.OnNext(user);

        public void Error(string message) => Write("ERROR", message);
        public void Error(string message, Exception exception) => Write("ERROR", message + Environment.NewLine + exception);
        public void Info(string message) => Write("INFO", message);
        public void Warn(string message) => Write("WARN", message);

        private void Write(string level, string message)
        {
            LogLines.Add(level + " " + message);
            Console.WriteLine(level + " " + message);
        }

        public ICredentials AuthenticateByPin(string pin) => new Credentials();
        public ITerminal GetHostTerminal() => Terminal;
        public ITerminalsGroup GetHostTerminalsGroup() => TerminalsGroup;
        public IRestaurant GetHostRestaurant() => Restaurant;
        public IReadOnlyList<IDiscountType> GetDiscountTypes() => DiscountTypes;

        public void AddDiscount(ICredentials credentials, IOrder order, IDiscountType discountType, decimal sum)
        {
            ((Order)order).DiscountItems.Add(new DiscountItem { DiscountType = discountType, Sum = sum });
        }

        public void DeleteDiscount(ICredentials credentials, IOrder order, IDiscountItem discount)
        {
            ((Order)order).DiscountItems.Remove(discount);
        }

        public IObservable<IUser> UserSessionOpening => opening;
        public IObservable<IUser> UserSessionClosing => closing;

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        private sealed class Credentials : ICredentials
        {
        }
    }

    /// <summary>
    /// A terminal, a terminals group, a user or a discount type of the in-memory host.
    /// </summary>
    public class Entity : ITerminal, ITerminalsGroup, IUser, IDiscountType
    {
        public Entity(string name)
        {
            Name = name;
        }

        public Guid Id { get; } = Guid.NewGuid();
        public string Name { get; }
    }

    public class Restaurant : IRestaurant
    {
        public string Name { get; set; }
        public string DepartmentCode { get; set; }
        public string CompanyName { get; set; }
        public Guid DepartmentId { get; set; } = Guid.NewGuid();
    }

    public class Order : IOrder
    {
        public Guid Id { get; } = Guid.NewGuid();
        public decimal FullSum { get; set; }
        public List<IDiscountItem> DiscountItems { get; } = new List<IDiscountItem>();
        public IReadOnlyList<IDiscountItem> Discounts => DiscountItems;
    }

    public class DiscountItem : IDiscountItem
    {
        public IDiscountType DiscountType { get; set; }
        public decimal Sum { get; set; }
    }
}
