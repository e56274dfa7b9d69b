using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DeliveryMobile
{
    public enum BasketItemType
    {
        Product,
        Footer,
        FreeProduct,
        UpSale
    }

    /// <summary>
    /// A row of the basket: a product with its count and sum; on the screen also the footer with
    /// the loyalty totals, and the free products and upsales the loyalty programs offer.
    /// </summary>
    public class Basket
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public int Order { get; set; }
        public Product Product { get; set; }
        public int Count { get; set; }
        public decimal Sum { get; set; }
        public List<OrderItemModifier> ModifierList { get; set; }
        public BasketItemType ItemType { get; set; }

        public List<ApiDeliveryWorker.Bonus.AvailablePayment> BonusAvailableList { get; set; }
        public decimal Discount { get; set; }
        public decimal? DiscountByPromoCode { get; set; }
        public decimal DeliverySum { get; set; }
        public string CheckinResultProblem { get; set; }
        public string CheckCreateOrderProblem { get; set; }

        public Guid ProgramId { get; set; }
        public Guid SourceActionId { get; set; }

        /// <summary>
        /// Whether the terminal the app has chosen sells the product.
        /// </summary>
        [JsonIgnore]
        public bool IsSaleByTerminal
        {
            get
            {
                Guid? terminalId = AppSettings.TerminalId;
                return Product != null && (terminalId == null || Product.TerminalPriceList == null || Product.TerminalPriceList.ContainsKey(terminalId.Value));
            }
        }
    }
}
