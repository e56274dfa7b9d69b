namespace DeliveryMobile
{
    /// <summary>
    /// A modifier offered with a product, and whether and how many of it are chosen.
    /// </summary>
    public class ModifierEx
    {
        public Modifier Modifier { get; set; }
        public bool IsChecked { get; set; }
        public int Count { get; set; } = 1;
        public bool IsGroup { get; set; }
        public string GroupName { get; set; }
    }
}
