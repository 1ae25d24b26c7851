using Clients.SailPlay.Models;
using Resto.Front.Api;
using Resto.Front.Api.Data.Orders;

namespace Plugin.SailPlay.App.Interfaces
{
    /// <summary>
    /// Работа с переопределением цен в блюдах и в бд
    /// </summary>
    public interface IOrderDiscountService
    {
        /// <summary>
        /// Имя скидки
        /// </summary>
        string DiscountName { get; }

        /// <summary>
        /// Обновить скидки
        /// </summary>
        void UpdateDiscount(IOrder order, CartData cartData, decimal discount, IOperationService operationService);

        /// <summary>
        /// Получить сумму скидки на заказ
        /// </summary>
        decimal GetOrderDiscount(IOrder order);

        /// <summary>
        /// Получить скидку
        /// </summary>
        IDiscountType GetDiscountType();

        /// <summary>
        /// Удалить даннео скидку sailplay на заказе 
        /// </summary>
        void DeleteDiscount(IOrder order, IOperationService operationService);

        /// <summary>
        /// Получить размер скидки sailplay на заказ
        /// </summary>
        /// <param name="order"></param>
        /// <param name="calc"></param>
        /// <returns></returns>
        decimal GetSailPlayDiscount(IOrder order, CartData calc);
    }
}
