using AppMetrica;

namespace DeliveryMobile
{
    /// <summary>
    /// Analytics events. The analytics start only with AppConfig.YandexAppMetricaApiKey, which is
    /// empty in this build: until it is set, events are not sent.
    /// </summary>
    public static class Metrica
    {
        private static bool isActivated;

        public static void EventAddBasket(string phone, string name, decimal price)
        {
            if (Activate())
            {
                AppMetricaService.ReportEvent("AddBasket", UtilShared.Serialized(new { phone, name, price }));
            }
        }

        private static bool Activate()
        {
            if (!isActivated && AppConfig.YandexAppMetricaApiKey.IsNotNull())
            {
                AppMetricaService.Activate(AppConfig.YandexAppMetricaApiKey);
                isActivated = true;
            }
            return isActivated;
        }
    }
}
