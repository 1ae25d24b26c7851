/*
 * Keeps the SailPlay discount on an iiko order and recognises its discount items by the type name
 * DiscountName. UpdateDiscount removes every such item, then adds a new one only when the new sum
 * is positive; GetSailPlayDiscount derives that sum. Changes go through the IOperationService
 * passed in, authenticated by the fixed iiko user pin, while the injected one only lists discount
 * types.
 */
using System.Collections.Generic;
using System.Linq;
using Clients.SailPlay.Models;
using Plugin.SailPlay.App.Interfaces;
using Resto.Front.Api;
using Resto.Front.Api.Data.Orders;

namespace Plugin.SailPlay.App.Services
{
    /// <summary>
    /// Скидка sailplay на заказах iiko
    /// </summary>
    public class OrderDiscountService : IOrderDiscountService
    {
        private readonly IOperationService operationService;

        public OrderDiscountService(IOperationService operationService)
        {
            this.operationService = operationService;
        }

        public string DiscountName => Consts.SailPlayDiscountSystemName;

        public void UpdateDiscount(IOrder order, CartData cartData, decimal discount, IOperationService operationService)
        {
            DeleteDiscount(order, operationService);
            if (discount > 0)
            {
                var credentials = operationService.AuthenticateByPin(Consts.IikoUserPin);
                operationService.AddDiscount(credentials, order, GetDiscountType(), discount);
            }
        }

        public decimal GetOrderDiscount(IOrder order)
        {
            return SailPlayDiscounts(order).Sum(item => item.Sum);
        }

        public IDiscountType GetDiscountType()
        {
            return operationService.GetDiscountTypes().FirstOrDefault(type => type.Name == DiscountName);
        }

        public void DeleteDiscount(IOrder order, IOperationService operationService)
        {
            var credentials = operationService.AuthenticateByPin(Consts.IikoUserPin);
            // The items are copied with ToList because each DeleteDiscount can remove an item from
            // order.Discounts while it is being enumerated.
            foreach (var item in SailPlayDiscounts(order).ToList())
            {
                operationService.DeleteDiscount(credentials, order, item);
            }
        }

        /// <summary>
        /// For example, a FullSum of 1000 and a TotalPrice of 850 give 150. A cart dearer than the
        /// order gives a negative value, which UpdateDiscount treats as no discount.
        /// </summary>
        public decimal GetSailPlayDiscount(IOrder order, CartData calc)
        {
            return order.FullSum - calc.TotalPrice;
        }

        private IEnumerable<IDiscountItem> SailPlayDiscounts(IOrder order)
        {
            return order.Discounts.Where(item => item.DiscountType.Name == DiscountName);
        }
    }
}
