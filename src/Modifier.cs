/*
 * Holds one modifier's catalogue data. GetPriceByTerminal passes its base price and per-terminal
 * prices to Product.PriceByTerminal, so modifiers and products choose a terminal price the same
 * way.
 */
using System;
using System.Collections.Generic;

namespace DeliveryMobile
{
    public class Modifier
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Category { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Prices at terminals, by terminal id, as Product.TerminalPriceList.
        /// </summary>
        public Dictionary<Guid, decimal> TerminalPriceList { get; set; }
        public string VatCode { get; set; }
        public Guid GroupId { get; set; }

        public decimal GetPriceByTerminal()
        {
            return Product.PriceByTerminal(Price, TerminalPriceList);
        }
    }
}
