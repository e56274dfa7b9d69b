using System;
using System.Collections.Generic;

namespace DeliveryMobile
{
    /// <summary>
    /// The app's events: a basket change, a new loyalty result, and a photo saved on the device.
    /// </summary>
    public class AppDelegate
    {
        public static AppDelegate Sender { get; } = new AppDelegate();

        public delegate void eOnChangeBasket(Type owner);
        public delegate void eOnChangeOrderLoyality(ApiDeliveryWorker.CheckinAndCheckCreateOrderResult loyality);
        public delegate void eOnUpdateImage(TabHostForm.UpdateImageProgress.KindImage kind, Guid id, string fileName);
        public event eOnChangeBasket OnChangeBasket;
        public event eOnChangeOrderLoyality OnChangeOrderLoyality;
        public event eOnUpdateImage OnUpdateImage;

        public AppProcessStatusType CalculateOrderLoyalityStatus { get; private set; }

        /// <summary>
        /// Raises the basket change, then recalculates loyalty for the basket.
        /// </summary>
        public void ChangeBasket(Type owner, List<Basket> basketList)
        {
            OnChangeBasket?.Invoke(owner);
            CalculateOrderLoyality(basketList);
        }

        public void UpdateImage(TabHostForm.UpdateImageProgress.KindImage kind, Guid id, string fileName)
        {
            OnUpdateImage?.Invoke(kind, id, fileName);
        }

        /// <summary>
        /// Asks the server for the loyalty of the basket's products (the stored basket when null),
        /// with the promo code and the bonus system's phone, and stores the result for
        /// DatabaseHelper.GetOrderLoyality. When the server can't be reached, or the basket is
        /// empty, the stored result is dropped. OnChangeOrderLoyality is raised either way.
        /// </summary>
        public async void CalculateOrderLoyality(List<Basket> basketList)
        {
            CalculateOrderLoyalityStatus = AppProcessStatusType.Processing;
            List<Basket> productList = (basketList ?? DatabaseHelper.GetBasketList()).FindAll(x => x.ItemType == BasketItemType.Product);
            ApiDeliveryWorker.CheckinAndCheckCreateOrderResult loyality = null;
            if (productList.Count > 0)
            {
                try
                {
                    loyality = await ApiDeliveryWorker.CheckinAndCheckCreateOrderAsync(productList, AppSettings.PromoCode, AppSettings.BonusSystem.IsActive ? AppSettings.OwnerPhoneFull : null);
                }
                catch (Exception)
                {
                    // The server can't be reached: the footer shows its problem markers.
                }
            }
            DatabaseHelper.SaveOrderLoyality(loyality);
            CalculateOrderLoyalityStatus = AppProcessStatusType.Completed;
            OnChangeOrderLoyality?.Invoke(loyality);
        }
    }
}
