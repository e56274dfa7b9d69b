/*
 * Picks a layout for each Basket entry by its ItemType and fills it from that entry alone. The row
 * buttons never change the list themselves. They raise OnChangeCount or OnAddBasketClick with the
 * entry's Id, and the event handlers act on it. Product rows and offer rows share LoadImages,
 * which shows the image files already on the device and hands any missing photo or sticker to
 * TabHostForm.UpdateImage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace DeliveryMobile
{
    /// <summary>
    /// The basket's rows: products with their count buttons, the footer with the totals and
    /// loyalty, and the free products and upsales with an add button.
    /// </summary>
    public class BasketListAdapter : BaseAdapter
    {
        /// <summary>
        /// isMinus is true for the minus button and false for the plus button.
        /// </summary>
        public delegate void eOnChangeCount(Guid id, bool isMinus);
        public delegate void eOnAddBasketClick(Guid id);
        public event eOnChangeCount OnChangeCount;
        public event eOnAddBasketClick OnAddBasketClick;

        private readonly Activity context;
        private readonly List<Basket> basketList;
        /// <summary>
        /// The width and height go to ProductListAdapter.LoadImage with the product photo; the
        /// sticker is loaded without them.
        /// </summary>
        private readonly int width;
        private readonly int height;

        public BasketListAdapter(Activity context, List<Basket> basketList, int width, int height)
        {
            this.context = context;
            this.basketList = basketList;
            this.width = width;
            this.height = height;
        }

        public override int Count => basketList.Count;

        /// <summary>
        /// convertView is ignored and a fresh row is inflated every time. Because of this, each
        /// button gets exactly one Click handler; reusing a recycled view would add another handler
        /// on every redraw.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Basket basket = basketList[position];
            switch (basket.ItemType)
            {
                case BasketItemType.Product:
                    return GetProductView(basket, parent);
                case BasketItemType.Footer:
                    return GetFooterView(basket, parent);
                // Every type other than Product and Footer, including FreeProduct, gets the offer
                // layout.
                default:
                    return GetOfferView(basket, parent);
            }
        }

        private View GetProductView(Basket basket, ViewGroup parent)
        {
            View view = context.LayoutInflater.Inflate(Resource.Layout.basket_item, parent, false);
            LoadImages(view, basket.Product);
            view.FindViewById<TextView>(Resource.Id.lblName).Text = basket.Product.Name;
            TextView lblModifiers = view.FindViewById<TextView>(Resource.Id.lblModifiers);
            // An empty but non-null ModifierList still counts as present and gives an empty text;
            // only null counts as absent.
            lblModifiers.SetVisible(basket.ModifierList != null);
            lblModifiers.Text = string.Join(", ", basket.ModifierList?.Select(x => x.Name) ?? Enumerable.Empty<string>());
            view.FindViewById<TextView>(Resource.Id.lblCount).Text = basket.Count.ToString();
            view.FindViewById<TextView>(Resource.Id.lblSum).Text = Util.PriceToString(basket.Sum);
            // The lambdas capture this row's basket, so each event carries the Id of the entry the
            // row was built from.
            view.FindViewById<Button>(Resource.Id.btnMinus).Click += (sender, e) => OnChangeCount?.Invoke(basket.Id, true);
            view.FindViewById<Button>(Resource.Id.btnPlus).Click += (sender, e) => OnChangeCount?.Invoke(basket.Id, false);
            return view;
        }

        private View GetFooterView(Basket basket, ViewGroup parent)
        {
            View view = context.LayoutInflater.Inflate(Resource.Layout.basket_footer, parent, false);
            // The footer entry's own Count and Sum hold the totals. For example, Count 3 and Sum
            // 450 give the product-count text with 3 and with 450 formatted by PriceToString.
            view.FindViewById<TextView>(Resource.Id.lblTotal).Text = $"Товаров: {basket.Count} на сумму {Util.PriceToString(basket.Sum)}";
            view.FindViewById<TextView>(Resource.Id.lblDiscount).Text = $"Скидка: {Util.PriceToString(basket.Discount)}";
            TextView lblPromoDiscount = view.FindViewById<TextView>(Resource.Id.lblPromoDiscount);
            // Only null means there is no promo discount; a zero still gets the line. The fallback
            // to zero is there only so the text is never built from null.
            lblPromoDiscount.SetVisible(basket.DiscountByPromoCode != null);
            lblPromoDiscount.Text = $"Скидка по промокоду: {Util.PriceToString(basket.DiscountByPromoCode ?? decimal.Zero)}";
            view.FindViewById<TextView>(Resource.Id.lblDelivery).Text = $"Доставка: {Util.PriceToString(basket.DeliverySum)}";
            TextView lblBonus = view.FindViewById<TextView>(Resource.Id.lblBonus);
            // On a null list, Count > 0 compares null with 0, which is false, so a null list and
            // an empty list are both treated alike.
            lblBonus.SetVisible(basket.BonusAvailableList?.Count > 0);
            // The prefix is written even when the list is null or empty.
            lblBonus.Text = "Можно оплатить: " + string.Join(", ", basket.BonusAvailableList?.Select(x => $"{x.Name} {Util.PriceToString(x.MaxSum)}") ?? Enumerable.Empty<string>());
            // Only whether the problem fields are null matters here; their contents are never
            // shown.
            view.FindViewById<TextView>(Resource.Id.lblCheckinProblem).SetVisible(basket.CheckinResultProblem != null);
            view.FindViewById<TextView>(Resource.Id.lblDeliveryProblem).SetVisible(basket.CheckCreateOrderProblem != null);
            return view;
        }

        private View GetOfferView(Basket basket, ViewGroup parent)
        {
            View view = context.LayoutInflater.Inflate(Resource.Layout.basket_offer, parent, false);
            LoadImages(view, basket.Product);
            // Only FreeProduct entries get the gift label; every other offer gets the
            // recommendation label.
            view.FindViewById<TextView>(Resource.Id.lblOffer).Text = basket.ItemType == BasketItemType.FreeProduct ? "Подарок" : "Рекомендуем";
            view.FindViewById<TextView>(Resource.Id.lblName).Text = basket.Product.Name;
            // Offers show the product's terminal price from GetPriceByTerminal, not the entry's
            // Sum.
            view.FindViewById<TextView>(Resource.Id.lblPrice).Text = Util.PriceToString(basket.Product.GetPriceByTerminal());
            // This passes the offer entry's own Id, not the product's Id.
            view.FindViewById<Button>(Resource.Id.btnAdd).Click += (sender, e) => OnAddBasketClick?.Invoke(basket.Id);
            return view;
        }

        /// <summary>
        /// Shows the product's photo and sticker that are on the device, and fetches the others.
        /// </summary>
        private void LoadImages(View view, Product product)
        {
            // Index 0 gives the first photo file, for example photo/productList_<id>_0.png under
            // the files folder.
            string fileName = DatabaseHelper.GetPhotoFileName("productList", product.Id, 0);
            if (DatabaseHelper.CheckPhoto(fileName))
            {
                ProductListAdapter.LoadImage(view.FindViewById<ImageView>(Resource.Id.ivProduct), fileName, width, height);
            }
            else
            {
                // The product id fills both id arguments here, whereas the sticker call passes the
                // product id and then StickerImageId.
                TabHostForm.UpdateImage(TabHostForm.UpdateImageProgress.KindImage.Product, product.Id, product.Id, fileName);
            }

            // When IsStickerImageExist is false, no sticker file is looked up and ivSticker keeps
            // what the layout gives it.
            if (product.IsStickerImageExist)
            {
                string stickerFileName = DatabaseHelper.GetPhotoFileName("stickerList", product.StickerImageId, 0);
                if (DatabaseHelper.CheckPhoto(stickerFileName))
                {
                    ProductListAdapter.LoadSticker(view.FindViewById<ImageView>(Resource.Id.ivSticker), stickerFileName);
                }
                else
                {
                    TabHostForm.UpdateImage(TabHostForm.UpdateImageProgress.KindImage.Sticker, product.Id, product.StickerImageId, stickerFileName);
                }
            }
        }
    }
}
