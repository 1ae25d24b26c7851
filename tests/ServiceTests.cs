/*
 * Tests two singleton services from the kernel built by TestHost.Start. The user-session
 * notification service relays host session openings and closings to subscribers. The order
 * discount service finds the SailPlay discount type and adds, changes or removes its discount on
 * an order. Each test starts a fresh host and kernel, so nothing carries over between tests.
 */
using System;
using System.Collections.Generic;
using Clients.SailPlay.Models;
using Ninject;
using Plugin.SailPlay.App.Interfaces;
using Resto.Front.Api;
using Xunit;

namespace Plugin.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void UserSessionsReachSubscribersUntilDispose()
        {
            var host = TestHost.Start();
            var service = SailPlay.PluginContext.NinjectController.Kernel.Get<IUserSessionNotificationService>();
            var seen = new List<string>();
            service.UserSessionOpening.Subscribe(user => seen.Add("opening " + user.Name), () => seen.Add("opening completed"));
            service.UserSessionClosing.Subscribe(user => seen.Add("closing " + user.Name), () => seen.Add("closing completed"));

            host.OpenUserSession(new Entity("Anna"));
            host.CloseUserSession(new Entity("Boris"));
            // Dispose completes both streams, so each completion callback runs and later host
            // events are no longer relayed.
            service.Dispose();
            host.OpenUserSession(new Entity("Anna"));
            host.CloseUserSession(new Entity("Boris"));

            // The second Anna and Boris events, raised after Dispose, leave no entry.
            Assert.Equal(new[] { "opening Anna", "closing Boris", "opening completed", "closing completed" }, seen);
        }

        [Fact]
        public void SailPlayDiscountIsUpdatedAndDeleted()
        {
            var host = TestHost.Start();
            var service = SailPlay.PluginContext.NinjectController.Kernel.Get<IOrderDiscountService>();
            var other = new Entity("Other discount");
            host.DiscountTypes.Add(other);
            // A type named with the discount system key alone is not matched; GetDiscountType
            // stays null until a type with the system name exists.
            host.DiscountTypes.Add(new Entity(SailPlay.Consts.SailPlayDiscountSystemKey));
            Assert.Null(service.GetDiscountType());
            host.DiscountTypes.Add(new Entity(SailPlay.Consts.SailPlayDiscountSystemName));

            var order = new Order { FullSum = 1000 };
            order.DiscountItems.Add(new DiscountItem { DiscountType = other, Sum = 50 });
            var cart = new CartData { TotalPrice = 870 };
            // The second call replaces the sum instead of adding a second SailPlay discount: the
            // order ends with the other 50 discount plus one SailPlay discount of 130, two in all.
            service.UpdateDiscount(order, cart, 100, host);
            service.UpdateDiscount(order, cart, 130, host);
            Assert.Equal(130, service.GetOrderDiscount(order));
            Assert.Equal(2, order.Discounts.Count);
            // Returns the same 130 for this order (FullSum 1000) and cart (TotalPrice 870).
            Assert.Equal(130, service.GetSailPlayDiscount(order, cart));

            // A zero sum sets the SailPlay discount to 0.
            service.UpdateDiscount(order, cart, 0, host);
            Assert.Equal(0, service.GetOrderDiscount(order));
            service.UpdateDiscount(order, cart, 130, host);
            // DeleteDiscount removes only the SailPlay discount; the other discount stays on the
            // order.
            service.DeleteDiscount(order, host);
            Assert.Same(other, Assert.Single(order.Discounts).DiscountType);
        }
    }
}
