/*
 * Holds a modifier attached to one basket row, linked to the row by OrderItemId and to its group
 * by GroupId and GroupName; it carries data only.
 */
using System;

namespace DeliveryMobile
{
    /// <summary>
    /// A modifier chosen for a basket row.
    /// </summary>
    public class OrderItemModifier
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Category { get; set; }
        public Guid OrderItemId { get; set; }
        public decimal Amount { get; set; }
        public decimal Sum { get; set; }
        public string VatCode { get; set; }
        public Guid GroupId { get; set; }
        public string GroupName { get; set; }
    }
}
