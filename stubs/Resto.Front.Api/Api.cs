// Stand-in for the POS front's plugin API (Resto.Front.Api): the host program, not rebuilt here.
// Only the members the plugin calls; InMemoryHost.cs implements them for the example and the tests.
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Security;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>
    /// Set by the host before it constructs the plugin.
    /// </summary>
    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
        public static INotificationService Notifications { get; set; }
        public static IServiceProvider Services { get; set; }
        public static IPluginIntegrationService Integration { get; set; }
    }

    public interface ILog
    {
        void Error(string message);
        void Error(string message, Exception exception);
        void Info(string message);
        void Warn(string message);
    }

    public interface IOperationService
    {
        ICredentials AuthenticateByPin(string pin);
        ITerminal GetHostTerminal();
        ITerminalsGroup GetHostTerminalsGroup();
        IRestaurant GetHostRestaurant();
        IReadOnlyList<IDiscountType> GetDiscountTypes();
        void AddDiscount(ICredentials credentials, IOrder order, IDiscountType discountType, decimal sum);
        void DeleteDiscount(ICredentials credentials, IOrder order, IDiscountItem discount);
    }

    public interface INotificationService
    {
        IObservable<IUser> UserSessionOpening { get; }
        IObservable<IUser> UserSessionClosing { get; }
    }

    public interface IPluginIntegrationService
    {
    }
}

namespace Resto.Front.Api.Attributes
{
    /// <summary>
    /// The host checks the licence of this module before it loads the plugin.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
            ModuleId = moduleId;
        }

        public int ModuleId { get; }
    }
}

namespace Resto.Front.Api.Data.Security
{
    public interface ICredentials
    {
    }

    public interface IUser
    {
        Guid Id { get; }
        string Name { get; }
    }
}

namespace Resto.Front.Api.Data.Organization
{
    public interface ITerminal
    {
        Guid Id { get; }
        string Name { get; }
    }

    public interface ITerminalsGroup
    {
        Guid Id { get; }
        string Name { get; }
    }

    public interface IRestaurant
    {
        string Name { get; }
        string DepartmentCode { get; }
        string CompanyName { get; }
        Guid DepartmentId { get; }
    }
}

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrder
    {
        Guid Id { get; }
        /// <summary>
        /// The order's sum before discounts.
        /// </summary>
        decimal FullSum { get; }
        IReadOnlyList<IDiscountItem> Discounts { get; }
    }

    public interface IDiscountType
    {
        Guid Id { get; }
        string Name { get; }
    }

    public interface IDiscountItem
    {
        IDiscountType DiscountType { get; }
        decimal Sum { get; }
    }
}
