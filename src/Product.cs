using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace DeliveryMobile
{
    public class Product
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Prices at the terminals that sell the product, by terminal id; null when every terminal
        /// sells it at Price.
        /// </summary>
        public Dictionary<Guid, decimal> TerminalPriceList { get; set; }
        public List<ModifierEx> ModifierExList { get; set; }
        public bool IsPriceModifier { get; set; }
        public decimal WeightScale { get; set; } = 1;
        public bool IsSelfServiceOnly { get; set; }
        public bool WithModifierSwitcher { get; set; }
        public bool OpenCardBeforeBasket { get; set; }
        public Guid StickerImageId { get; set; }

        [JsonIgnore]
        public bool IsStickerImageExist => StickerImageId != Guid.Empty;

        public decimal GetPriceByTerminal()
        {
            return PriceByTerminal(Price, TerminalPriceList);
        }

        /// <summary>
        /// The sum of the modifiers checked by default, each at its terminal price times its count.
        /// </summary>
        public decimal GetModifierDefaultSumByTerminal()
        {
            return ModifierExList?.Where(x => x.IsChecked).Sum(x => x.Modifier.GetPriceByTerminal() * x.Count) ?? decimal.Zero;
        }

        /// <summary>
        /// The price at the terminal the app has chosen, else the own price.
        /// </summary>
        internal static decimal PriceByTerminal(decimal price, Dictionary<Guid, decimal> terminalPriceList)
        {
            Guid? terminalId = AppSettings.TerminalId;
            return terminalId != null && terminalPriceList != null && terminalPriceList.TryGetValue(terminalId.Value, out decimal terminalPrice) ? terminalPrice : price;
        }
    }
}
