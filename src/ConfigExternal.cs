namespace DeliveryMobile
{
    /// <summary>
    /// Settings the office gives the app; kept on the device by AppSettings.
    /// </summary>
    public class ConfigExternal
    {
        public bool PromoCodeAvailable { get; set; }
        public bool OrderSendAuthorizationRequired { get; set; }
        public int BonusDecimalPlaces { get; set; } = 2;
        public bool MenuFreeProductVisible { get; set; }
        public bool MetricaEventListAddBasket { get; set; }
    }
}
