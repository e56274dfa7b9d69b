/*
 * Shows the shopping basket inside a tab host. It loads basket rows from the local database into a
 * list adapter. It then appends a computed footer row, plus free-product and upsale suggestion
 * rows taken from the loyalty result. The user can change counts, remove rows, enter a promo code
 * and go to checkout. Every edit is saved through DatabaseHelper and announced with
 * RaiseEventChangeBasket, and the form itself listens for app-wide basket, loyalty and image
 * events. While the form is paused those events are only recorded in flags and a queue, and
 * OnResumeForm replays them. The static AddBasket helpers let other screens add a product, merging
 * it into a row with the same product and modifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.OS;
using Android.Widget;

using Newtonsoft.Json;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Content.PM;
using Android.Views;
using Android.Net;
using Android.Content;

namespace DeliveryMobile
{
    [Activity(Label = "Корзина", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BasketForm : Activity
    {
        private ListView lvBasket;
        private Button btnOrder;
        private Button btnPromoCode;
        private LinearLayout llBottom;
        private LinearLayout llBottomBG;
        private ImageView pbRefresh;
        private TextView lblEmptyList;

        /// <summary>
        /// Rows shown by the adapter. Product rows come from the database, and UpdateBasketLoyalty
        /// rebuilds the footer and suggestion rows behind them. The adapter is built on this same
        /// list object.
        /// </summary>
        private List<Basket> basketList;
        /// <summary>
        /// The hosting TabHostForm, taken from Parent. Child activities are started through it
        /// rather than through this activity.
        /// </summary>
        private Activity context;
        /// <summary>
        /// Debounce flag for item clicks. It is set for one second after a click, so a double tap
        /// opens only one product card.
        /// </summary>
        private bool clickItem;

        private const int REQUEST_CODE_PROFILELOGINFORM = 1;

        /// <summary>
        /// Points to the most recently created instance; it is set at the end of OnCreateActivity.
        /// </summary>
        public static BasketForm self;

        // Изменение корзины
        private bool isUpdateBasket;
        /// <summary>
        /// Owner type of the basket change that arrived while the form was hidden. It is replayed
        /// on resume to choose between a footer refresh and a full reload.
        /// </summary>
        private Type isUpdateBasketOwner;

        // Лояльность
        private bool isUpdateBasketLoyality;

        #region OnResume & OnStop &UpdateImage

        /// <summary>
        /// Image updates that arrived while the form was hidden, waiting to be applied on resume.
        /// </summary>
        private readonly List<TabHostForm.UpdateImageProgress> updateImageList = new List<TabHostForm.UpdateImageProgress>();

        // OnResume & OnStop система
        private bool isFormVisible;

        /// <summary>
        /// Copied from AppConfig.External on create. Together with BonusSystem.IsActive it decides
        /// whether the promo code button may appear.
        /// </summary>
        private bool isPromocodeAvailable;

        /// <summary>
        /// Set when an image update was queued because the form was hidden. It tells OnResumeForm
        /// to drain updateImageList.
        /// </summary>
        private bool isUpdateImage;

        #endregion

        /// <summary>
        /// Binds views and styling, wires event handlers, then hands off to OnCreateActivity. That
        /// call does the first load and subscribes to app events.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The activity runs as a child of TabHostForm. If it has another parent, context
            // becomes null and starting activities through it fails.
            context = this.Parent as TabHostForm;
            Util.UtilContext = context;

            SetContentView(Resource.Layout.basket);

            #region StatusBarColor

            if (Util.IsLight(AppColor.StatusBarBG))
            {
                // Above API 23 the status bar keeps its color and switches to dark icons.
                // Otherwise the bar color itself is darkened, so light icons stay readable.
                if (Build.VERSION.SdkInt > BuildVersionCodes.M)
                {
                    Window.DecorView.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.LightStatusBar;
                }
                else
                {
                    this.Window.SetStatusBarColor(Util.DarkenColor(AppColor.StatusBarBG));
                }
            }

            #endregion

            TextView tvCaption = FindViewById<TextView>(Resource.Id.captionTextView);
            btnPromoCode = FindViewById<Button>(Resource.Id.btn_add_promo_code);
            btnOrder = FindViewById<Button>(Resource.Id.btn_order);

            // Сама корзина (ListView).
            lvBasket = FindViewById<ListView>(Resource.Id.lv_basket);

            // Сумма к оформлению заказа.
            llBottom = FindViewById<LinearLayout>(Resource.Id.ll_bottom);
            llBottomBG = FindViewById<LinearLayout>(Resource.Id.llBottomBG);

            pbRefresh = FindViewById<ImageView>(Resource.Id.pb_refresh);
            lblEmptyList = FindViewById<TextView>(Resource.Id.lblEmptyList);

            pbRefresh.SetColor(AppColor.FormTextListView);

            Util.SetTextFont(AppConfig.CaptionTextBold, AppConfig.CaptionTextFont, tvCaption);
            Util.SetTextFont(btnOrder, lblEmptyList);
            if (AppConfig.CaptionImageBG)
            {
                FindViewById<ImageView>(Resource.Id.ivCaption).Visibility = ViewStates.Visible;
            }

            // With a transparent list background the bottom bar drops its own background and
            // matches the list.
            if (Util.IsTransparent(AppColor.ListViewBG))
            {
                llBottomBG.Background = null;
            }
            

            tvCaption.Text = UtilShared.ToUpper("Корзина", AppConfig.CaptionTextUpper);
            btnOrder.Text = "Оформить заказ".ToUpper();
            lblEmptyList.Text = "Корзина пуста";

            isPromocodeAvailable = AppConfig.External.PromoCodeAvailable;
            // The stored promo code is normalised to an empty string. SetPromoCodeButton treats
            // empty as "show the default caption".
            promoCode = AppSettings.PromoCode ?? string.Empty;

            // Each handler is removed before it is added, so a second OnCreate on the same views
            // cannot attach it twice.
            btnPromoCode.Click -= btnPromoCode_Click;
            btnPromoCode.Click += btnPromoCode_Click;

            // The button starts hidden; CheckSource and SetPromoCodeButton decide later whether it
            // shows.
            btnPromoCode.SetHidden(true);

            btnOrder.Click -= ShowOrderCheckoutActivity;
            btnOrder.Click += ShowOrderCheckoutActivity;
            if (AppConfig.ButtonFullWidth)
            {
                var param = (LinearLayout.LayoutParams)btnOrder.LayoutParameters;
                param.Width = LinearLayout.LayoutParams.MatchParent;
                btnOrder.LayoutParameters = param;
                btnOrder.RequestLayout();
            }

            lvBasket.ItemClick -= listView_ItemClick;
            lvBasket.ItemClick += listView_ItemClick;

            lvBasket.ItemLongClick -= listView_ItemLongClick;
            lvBasket.ItemLongClick += listView_ItemLongClick;

            OnCreateActivity();
        }

        /// <summary>
        /// Fills the list. With isReloadBasket it first reads product rows from the database.
        /// Otherwise it reuses the current basketList, which must then be non-null. A non-empty
        /// list gets its footer and suggestions from UpdateBasketLoyalty and a fresh adapter.
        /// Finally CheckSource sets the visibility of the bottom bar, the empty label and the promo
        /// button.
        /// </summary>
        private async void LoadBasketAsync(bool isReloadBasket = false)
        {
            lblEmptyList.SetHidden(true);
            // The spinner shows only on the first load, while no adapter exists. Later reloads
            // replace the rows without flashing it.
            if (lvBasket.Adapter == null)
            {
                pbRefresh.StartProgressBar();
            }
            try
            {
                if(isReloadBasket)
                {
                    basketList = await DatabaseHelper.GetBasketListAsync();
                }
                
                if (basketList.Count > 0)
                {
                    // Runs synchronously until its first await. So the footer row is usually
                    // already in basketList when the adapter is built below, which shares that
                    // list.
                    UpdateBasketLoyalty(isReload: true);

                    int itemHeight = -1;
                    int itemWidth = -1;

                    var metrics = Resources.DisplayMetrics;
                    float dp = metrics.Density;

                    // Full-width photos are sized in pixels. Example: a 1080 px wide screen,
                    // margins of 8 dp each and density 3 give 1080 - 16*3 = 1032 px of width. The
                    // height is ListItemPhotoHeight times 3. Otherwise -1 is passed for both
                    // sizes.
                    if (AppConfig.ListItemPhotoWidthFullScreen)
                    {
                        itemWidth = (int)(Resources.DisplayMetrics.WidthPixels - (AppConfig.ListItemMarginLeft + AppConfig.ListItemMarginRight) * dp);
                        itemHeight = (int)(AppConfig.ListItemPhotoHeight * dp);
                    }

                    lvBasket.Adapter = new BasketListAdapter(this, basketList, itemWidth, itemHeight);
                    ((BasketListAdapter)lvBasket.Adapter).OnChangeCount -= OnChangeCount;
                    ((BasketListAdapter)lvBasket.Adapter).OnChangeCount += OnChangeCount;

                    ((BasketListAdapter)lvBasket.Adapter).OnAddBasketClick -= OnAddBasketClick;
                    ((BasketListAdapter)lvBasket.Adapter).OnAddBasketClick += OnAddBasketClick;
                }
                else
                {
                    // An empty basket removes the adapter, so the list shows nothing and
                    // ReloadFooter does nothing.
                    lvBasket.Adapter = null;
                }

                CheckSource();
            }
            finally
            {
                pbRefresh.StopProgressBar();
            }
        }

        /// <summary>
        /// Syncs the bottom area with the list. The bar and its background show only when
        /// basketList has rows, the empty label shows exactly when they do not, and the promo
        /// button also needs promo codes enabled and the bonus system active.
        /// </summary>
        private void CheckSource()
        {
            if ((basketList != null) && (basketList.Count > 0))
            {
                llBottom.SetVisible(true, true);
            }
            else
            {
                llBottom.SetVisible(false, true);
            }
            llBottomBG.SetVisible(llBottom.GetVisible(), true);

            lblEmptyList.SetVisible(!llBottom.GetVisible(), true);

            btnPromoCode.SetVisible(isPromocodeAvailable && AppSettings.BonusSystem.IsActive && llBottom.GetVisible(), true);
        }

        /// <summary>
        /// Only the login screen's result is handled, and resultCode is not checked. If
        /// authorisation is still required and the bonus system is not active, checkout is skipped.
        /// Otherwise checkout is retried as if the order button were pressed.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            switch (requestCode)
            {
                case REQUEST_CODE_PROFILELOGINFORM:
                    if (AppConfig.External.OrderSendAuthorizationRequired && !AppSettings.BonusSystem.IsActive)
                    {
                        return;
                    }
                    ShowOrderCheckoutActivity(null, null);
                    break;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Unsubscribes from the app-wide events so the static sender no longer calls back into
            // this destroyed activity.
            UnSubscribeEvent();
        }

        protected void listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (clickItem) return;
            clickItem = true;
            ShowProductForm(basketList[e.Position]);
            // The continuation runs on a thread-pool thread and only clears the flag, one second
            // later.
            Task.Delay(1000).ContinueWith(t => clickItem = false);
        }

        /// <summary> Открывает форму с данными по товару.
        /// </summary>
        private void ShowProductForm(Basket basket)
        {
            // Footer rows and products not sold by the current terminal do not open a card.
            if (basket.ItemType == BasketItemType.Footer || !basket.IsSaleByTerminal) return;

            Intent intent = new Intent(context, typeof(ProductPageForm));
            // The product page takes a list of ids and a position. Here the list holds just this
            // product at position 0.
            List<Guid> productIdList = new List<Guid> { basket.Product.Id };
            intent.PutExtra("paramProductIdList", UtilShared.Serialized(productIdList));
            intent.PutExtra("paramPosition", 0);
            intent.PutExtra("paramModifierExList", JsonConvert.SerializeObject(basket.Product.ModifierExList));

            intent.PutExtra("paramProductId", basket.Product.Id.ToString());

            // Product rows open in edit mode with their basket id and current count. Free-product
            // and upsale rows open as a new item with a count of 1.
            if (basket.ItemType == BasketItemType.Product)
            {
                intent.PutExtra("paramBasketId", basket.Id.ToString());

                intent.PutExtra("paramCount", basket.Count);
                intent.PutExtra("paramIsFromBasket", true);
            }
            else
            {
                intent.PutExtra("paramCount", 1);
            }

            context.StartActivity(intent, ActivityOptions.MakeCustomAnimation(context, Resource.Animation.slide_in_bottom, Resource.Animation.no_move).ToBundle());
        }

        /// <summary>
        /// A long press offers removal only on real product rows. Footer and suggestion rows are
        /// ignored.
        /// </summary>
        protected void listView_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            Basket basket = basketList[e.Position];

            if (basket.ItemType != BasketItemType.Product)
            {
                return;
            }

            PopupMenuDialog newFragment = new PopupMenuDialog(basket.Product.Name, "Очистить корзину");
            newFragment.OnRemove -= () => RemoveBasketItem(basket.Id);
            newFragment.OnRemove += () => RemoveBasketItem(basket.Id);
            newFragment.OnClear -= RemoveAllBasketItem;
            newFragment.OnClear += RemoveAllBasketItem;
            newFragment.Cancelable = false;
            newFragment.Show(context);
        }

        /// <summary>
        /// Goes to checkout, or to the login screen first when orders need authorisation and the
        /// bonus system is not active. OnActivityResult then calls back into this method after
        /// login.
        /// </summary>
        private void ShowOrderCheckoutActivity(object sender, EventArgs e)
        {
            if(!AppSettings.BonusSystem.IsActive && AppConfig.External.OrderSendAuthorizationRequired)
            {
                Intent intentProfile = new Intent(context, typeof(ProfileLoginForm));
                StartActivityForResult(intentProfile, REQUEST_CODE_PROFILELOGINFORM, ActivityOptions.MakeCustomAnimation(context, Resource.Animation.slide_in_bottom, Resource.Animation.no_move).ToBundle());
                return;
            }
            Intent intent = new Intent(context, typeof(OrderCheckoutForm));
            // The checkout screen gets a self-service flag and a total. The flag is true if any
            // product row is self-service only. The total sums only product rows, because the
            // footer's Sum already repeats that total and suggestion rows are not ordered.
            intent.PutExtra("paramIsSelfServiceMarker", basketList.Exists(x => x.ItemType == BasketItemType.Product && x.Product.IsSelfServiceOnly));
            intent.PutExtra("paramSum", Convert.ToDouble(basketList.Where(x => x.ItemType == BasketItemType.Product).Sum(x => x.Sum)));
            context.StartActivity(intent, ActivityOptions.MakeCustomAnimation(context, Resource.Animation.slide_in_bottom, Resource.Animation.no_move).ToBundle());
        }

        /// <summary>
        /// Redraws one row's photo or sticker after a download. The row is found by product id, and
        /// its view is looked up among the children currently on screen.
        /// </summary>
        private void UpdateImage(Guid productId, string fileName, TabHostForm.UpdateImageProgress.KindImage kind)
        {

            if (basketList != null && basketList.Count > 0)
            {
                int index = basketList.FindIndex(x => x.Product != null && x.Product.Id == productId);
                if (index >= 0)
                {
                    // GetChildAt counts only visible children. Example: row 7 with the first
                    // visible position 5 maps to child 2. A row scrolled out of view gives null
                    // and is skipped.
                    View item = lvBasket.GetChildAt(index - lvBasket.FirstVisiblePosition);
                    if (item == null)
                    {
                        return;
                    }
                    // A sticker update only reloads the sticker image and leaves the product photo
                    // as it is.
                    if(kind == TabHostForm.UpdateImageProgress.KindImage.Sticker)
                    {
                        ProductListAdapter.LoadSticker(item.FindViewById<ImageView>(Resource.Id.ivSticker), DatabaseHelper.GetPhotoFileName("stickerList", basketList[index].Product.StickerImageId, 0));
                        return;
                    }

                    int itemWidth = -1;
                    int itemHeight = -1;

                    if (AppConfig.ListItemPhotoWidthFullScreen)
                    {
                        float dp = Resources.DisplayMetrics.Density;
                        itemWidth = (int)(Resources.DisplayMetrics.WidthPixels - (AppConfig.ListItemMarginLeft + AppConfig.ListItemMarginRight) * dp);
                        // Here the height comes from the width divided by ListItemPhotoAspect.
                        // LoadBasketAsync uses ListItemPhotoHeight instead.
                        itemHeight = (int)(itemWidth / AppConfig.ListItemPhotoAspect);
                    }
                    ProductListAdapter.LoadImage(item.FindViewById<ImageView>(Resource.Id.ivProduct), fileName, itemWidth, itemHeight);

                    // After a photo reload the sticker is drawn again, but only if its file is
                    // already on disk.
                    if (basketList[index].Product.IsStickerImageExist)
                    {
                        string stickerFileName = DatabaseHelper.GetPhotoFileName("stickerList", basketList[index].Product.StickerImageId, 0);
                        if (DatabaseHelper.CheckPhoto(stickerFileName))
                        {
                            ProductListAdapter.LoadSticker(item.FindViewById<ImageView>(Resource.Id.ivSticker), stickerFileName);
                        }
                    }
                }
            }
        }

        #region OnResume & OnStop

        protected override void OnResume()
        {
            base.OnResume();
            OnResumeForm();
        }

        protected override void OnPause()
        {
            base.OnPause();
            OnStopForm();
        }

        #endregion

        #region MethodsUI

        /// <summary>
        /// Перезагрузить итоговую часть (количество, сумма)
        /// </summary>
        private void ReloadFooter()
        {
            if (lvBasket.Adapter == null)
            {
                return;
            }

            int position = lvBasket.FirstVisiblePosition;
            View v = lvBasket.GetChildAt(0);
            int topOffset = (v == null) ? 0 : v.Top;

            ((BasketListAdapter)lvBasket.Adapter)?.NotifyDataSetChanged();

            lvBasket.SetSelectionFromTop(position, topOffset);
        }

        /// <summary>
        /// Opens the promo code dialog with the current code filled in. The entered value is
        /// trimmed and passed to UpdatePromoCode.
        /// </summary>
        private void btnPromoCode_Click(object sender, EventArgs e)
        {
            FragmentTransaction ft = FragmentManager.BeginTransaction();
            PopupPromoCodeDialog dialog = new PopupPromoCodeDialog("Промокод", promoCode, "Отмена");
            dialog.OnOk += (string value) => UpdatePromoCode(value.Trim());
            dialog.Cancelable = false;
            dialog.Show(ft, "dialog fragment");
        }

        /// <summary>
        /// Marshals to the UI thread, because it is also reached from UpdateBasketLoyalty after an
        /// await. An empty text shows the default "Промокод" caption; any other text replaces it.
        /// </summary>
        private void SetPromoCodeButton(string text)
        {
            RunOnUiThread(() =>
            {
                if (!AppSettings.BonusSystem.IsActive || !isPromocodeAvailable)
                {
                    btnPromoCode.SetHidden(true);
                    return;
                }

                btnPromoCode.SetVisible(isPromocodeAvailable && AppSettings.BonusSystem.IsActive, true);
                btnPromoCode.SetText(text == string.Empty ? "Промокод".ToUpper() : text);
            });
        }

        #endregion

        /// <summary>
        /// Back is forwarded to the hosting TabHostForm instead of finishing this child activity.
        /// </summary>
        public override void OnBackPressed()
        {
            // Вернуться на первую форму.
            (this.Parent as TabHostForm)?.OnBackPressed();
        }

        #region Events

        #region SubscribeEvent & UnSubscribeEvent & UpdateResumeImageList

        /// <summary>
        /// Unsubscribing first keeps a repeated call from stacking handlers. Marking the form
        /// visible here means the first OnResume after create finds it visible and skips the
        /// replay.
        /// </summary>
        private void SubscribeEvent()
        {
            UnSubscribeEvent();

            AppDelegate.Sender.OnChangeBasket += UpdateBasketIfNeeded;
            AppDelegate.Sender.OnChangeOrderLoyality += UpdateBasketLoyalityIfNeeded;
            AppDelegate.Sender.OnUpdateImage += UpdateImageIfNeeded;

            isFormVisible = true;
        }

        private void UnSubscribeEvent()
        {
            AppDelegate.Sender.OnChangeBasket -= UpdateBasketIfNeeded;
            AppDelegate.Sender.OnChangeOrderLoyality -= UpdateBasketLoyalityIfNeeded;
            AppDelegate.Sender.OnUpdateImage -= UpdateImageIfNeeded;
        }

        /// <summary> Обновление корзины или таб-хоста.
        /// </summary>
        private void UpdateBasketIfNeeded(Type owner = null)
        {
            if (isFormVisible)
            {
                if(owner == null || owner == GetType())
                {
                    RunOnUiThread(() => ReloadFooter());
                    return;
                }
                else
                {
                    isUpdateBasketLoyality = false;
                    RunOnUiThread(() => LoadBasketAsync(true));
                }
            }

            // Evaluated on every call. A change received while visible resets the pending flag,
            // unless the early return above was taken.
            isUpdateBasket = !isFormVisible;
            if(isUpdateBasket)
            {
                isUpdateBasketOwner = owner;
            }
        }

        /// <summary> Обновление лояльности.
        /// </summary>
        private void UpdateBasketLoyalityIfNeeded(ApiDeliveryWorker.CheckinAndCheckCreateOrderResult loyality)
        {
            if (isFormVisible)
            {
                RunOnUiThread(() => UpdateBasketLoyalty(loyality));
            }

            isUpdateBasketLoyality = !isFormVisible;
        }

        /// <summary> Обновление рисунка.
        /// </summary>
        private void UpdateImageIfNeeded(TabHostForm.UpdateImageProgress.KindImage kind, Guid id, string fileName)
        {
            // Only product photos and stickers are handled; other image kinds are ignored.
            if (kind == TabHostForm.UpdateImageProgress.KindImage.Product || kind == TabHostForm.UpdateImageProgress.KindImage.Sticker)
            {
                if (isFormVisible)
                {
                    RunOnUiThread(() => UpdateImage(id, fileName, kind));
                }
                else
                {
                    updateImageList.Add(new TabHostForm.UpdateImageProgress(kind, id, fileName));
                }

                isUpdateImage = !isFormVisible;
            }
        }

        /// <summary>
        /// Applies queued image updates, newest first. Each one is taken from the end of the list
        /// and removed right after it is applied, until the queue is empty.
        /// </summary>
        private void UpdateResumeImageList()
        {
            if (updateImageList == null)
            {
                return;
            }

            int index = updateImageList.Count - 1;
            while (updateImageList.Count > 0)
            {
                UpdateImage(updateImageList[index].ItemId, updateImageList[index].FileName, updateImageList[index].Kind);
                updateImageList.RemoveAt(index);

                --index;
            }
        }

        #endregion

        #region OnResume & OnStop

        /// <summary>
        /// Runs on every OnResume but replays only after a pause, since isFormVisible is still true
        /// after create. Basket changes are replayed first, then loyalty, then images. A full
        /// reload started by the first step can therefore be followed by a footer rebuild from
        /// stored loyalty.
        /// </summary>
        private void OnResumeForm()
        {
            if (isFormVisible)
            {
                return;
            }

            isFormVisible = true;

            if (isUpdateBasket)
            {
                UpdateBasketIfNeeded(isUpdateBasketOwner);
            }

            if (isUpdateBasketLoyality)
            {
                UpdateBasketLoyalityIfNeeded(null);
            }

            if (isUpdateImage)
            {
                UpdateResumeImageList();
            }
        }

        private void OnStopForm()
        {
            // Later events are recorded instead of applied. The queue is emptied here, so only
            // image updates that arrive after this pause are replayed on resume.
            isFormVisible = false;

            updateImageList.Clear();
        }

        #endregion

        /// <summary> При создании формы
        /// </summary>
        private void OnCreateActivity()
        {
            Util.SetTextFont(AppConfig.FontSizeButtonListCell, btnPromoCode);
            btnPromoCode.SetText("Промокод".ToUpper());

            // Captured once; the free-product check in UpdateBasketLoyalty reads this copy.
            configExternal = AppConfig.External;

            CheckSource();
            LoadBasketAsync(true);
            SubscribeEvent();

            self = this;
        }

        #endregion

        #region Loyality

        private ConfigExternal configExternal;
        /// <summary>
        /// Department product catalogue, loaded on first need while matching loyalty product codes,
        /// then reused for the life of the form.
        /// </summary>
        private List<Product> productAllList;

        /// <summary>
        /// Rebuilds the non-product rows. It drops every footer and suggestion row, then adds a
        /// footer with product count and sum. When a loyalty result is available it also fills in
        /// discounts and delivery and appends free-product and upsale rows. The footer is added on
        /// every path past the empty check. The problem fields start as "error" and are cleared
        /// only when the matching result arrives.
        /// </summary>
        private async void UpdateBasketLoyalty(ApiDeliveryWorker.CheckinAndCheckCreateOrderResult loyality = null, bool isReload = true)
        {
            if(basketList == null || basketList.Count == 0)
            {
                return;
            }
            int productCount = 0;
            decimal sum = 0;
            // Removing the old footer and suggestion rows first keeps the count and sum from
            // including them. Example: rows of 2 items for 300 and 1 item for 150 give a footer
            // with Count 3 and Sum 450.
            basketList.RemoveAll(x => x.ItemType != BasketItemType.Product);
            foreach (Basket basket in basketList)
            {
                productCount += basket.Count;
                sum += basket.Sum;
            }
            Basket basketFooter = new Basket { ItemType = BasketItemType.Footer, Product = null, Count = productCount, Sum = sum, BonusAvailableList = null, Discount = decimal.Zero, DiscountByPromoCode = decimal.Zero, DeliverySum = decimal.Zero, CheckinResultProblem = "error", CheckCreateOrderProblem = "error" };

            promoCode = AppSettings.PromoCode ?? string.Empty;
            btnPromoCode.SetHidden(true);

            // While the loyalty calculation is still running, the footer is added with only count
            // and sum. A later OnChangeOrderLoyality event supplies the result.
            if (AppDelegate.Sender.CalculateOrderLoyalityStatus != AppProcessStatusType.Processing)
            {
                if (loyality == null)
                {
                    // With no result passed in, the last loyalty response stored in the database
                    // is used.
                    loyality = DatabaseHelper.GetOrderLoyality()?.Response;
                }

                if(loyality != null)
                {
                    if(loyality.CheckinResult != null || loyality.CheckCreateOrderResult != null)
                    {
                        int decimalPlaces;

                        if (loyality.CheckinResult != null)
                        {
                            basketFooter.CheckinResultProblem = null;
                            decimalPlaces = AppConfig.External.BonusDecimalPlaces;
                            basketFooter.BonusAvailableList = loyality.CheckinResult.AvailablePaymentList;
                            // Discounts are passed through UtilShared.RoundFloor with the
                            // configured BonusDecimalPlaces. Without a promo code in the result,
                            // the promo code discount is set to null rather than zero.
                            basketFooter.Discount = UtilShared.RoundFloor(loyality.CheckinResult.DiscountSum, decimalPlaces);
                            if(UtilShared.IsNotNull(loyality.CheckinResult.PromoCode))
                            {
                                basketFooter.DiscountByPromoCode = UtilShared.RoundFloor(loyality.CheckinResult.DiscountSumByPromoCode, decimalPlaces);
                            }
                            else
                            {
                                basketFooter.DiscountByPromoCode = null;
                            }
                        }

                        // A delivery sum is shown only when the delivery product has a positive
                        // sum. Otherwise the footer keeps its "error" marker.
                        if (loyality.CheckCreateOrderResult != null && loyality.CheckCreateOrderResult.DeliveryServiceProductInfo != null && loyality.CheckCreateOrderResult.DeliveryServiceProductInfo.ProductSum > 0)
                        {
                            basketFooter.DeliverySum = loyality.CheckCreateOrderResult.DeliveryServiceProductInfo.ProductSum;
                            basketFooter.CheckCreateOrderProblem = null;
                        }

                        basketList.Add(basketFooter);

                        // Suggestion rows always come after the footer: free products first, and
                        // only when the menu shows them, then upsales. A code missing from the
                        // catalogue adds no row.
                        if (loyality.CheckinResult != null && loyality.CheckinResult.LoyaltyResult?.ProgramResults != null)
                        {
                            // Free Product
                            if (configExternal.MenuFreeProductVisible)
                            {
                                foreach (ApiDeliveryWorker.Bonus.LoyaltyProgramResult program in loyality.CheckinResult.LoyaltyResult.ProgramResults)
                                {
                                    if (program.FreeProducts != null && program.FreeProducts.Count > 0)
                                    {
                                        foreach (ApiDeliveryWorker.Bonus.FreeProductsGroup freeProduct in program.FreeProducts)
                                        {
                                            foreach (string code in freeProduct.ProductCodes)
                                            {
                                                if(productAllList == null)
                                                {
                                                    // This await can yield. The rows added after it, and
                                                    // the ReloadFooter call, may run after the caller
                                                    // has already built the adapter.
                                                    productAllList = await DatabaseHelper.GetProductListByDepatmentAsync();
                                                }
                                                int index = productAllList.FindIndex(x => x.Code == code);
                                                if (index >= 0)
                                                {
                                                    basketList.Add(new Basket { Product = productAllList[index], ItemType = BasketItemType.FreeProduct, ProgramId = program.ProgramId, SourceActionId = freeProduct.SourceActionId });
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // UpSale
                            foreach (ApiDeliveryWorker.Bonus.LoyaltyProgramResult program in loyality.CheckinResult.LoyaltyResult.ProgramResults)
                            {
                                if (program.Upsales != null && program.Upsales.Count > 0)
                                {
                                    foreach (ApiDeliveryWorker.Bonus.Upsale upsale in program.Upsales)
                                    {
                                        foreach (string code in upsale.ProductCodes)
                                        {
                                            if (productAllList == null)
                                            {
                                                productAllList = await DatabaseHelper.GetProductListByDepatmentAsync();
                                            }
                                            int index = productAllList.FindIndex(x => x.Code == code);
                                            if (index >= 0)
                                            {
                                                basketList.Add(new Basket { Product = productAllList[index], ItemType = BasketItemType.UpSale, ProgramId = program.ProgramId, SourceActionId = upsale.SourceActionId });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        basketList.Add(basketFooter);
                    }
                }
                else
                {
                    basketList.Add(basketFooter);
                }
            }
            else
            {
                basketList.Add(basketFooter);
            }

            // Both callers pass true, so the list is refreshed in place once all rows are added.
            if(isReload)
            {
                ReloadFooter();
            }

            isUpdateBasketLoyality = false;

            SetPromoCodeButton(promoCode);
        }

        /// <summary>
        /// Removes one product row and saves the rest. Other row types and unknown ids are ignored.
        /// </summary>
        private void RemoveBasketItem(Guid id)
        {
            int index = basketList.FindIndex(x => x.Id == id);
            if (index < 0 || basketList[index].ItemType != BasketItemType.Product)
            {
                return;
            }

            basketList.RemoveAt(index);
            // With the last product gone, the footer and suggestions go too, so the basket shows as empty.
            if (!basketList.Exists(x => x.ItemType == BasketItemType.Product))
            {
                basketList.Clear();
            }
            // The saved list keeps any footer and suggestion rows still present.
            // UpdateBasketLoyalty drops them again on the next rebuild.
            DatabaseHelper.SaveBasket(basketList);
            this.RaiseEventChangeBasket(basketList);

            CheckSource();
        }

        /// <summary>
        /// Empties the in-memory list and the stored basket. A null payload is raised for
        /// listeners. CheckSource then swaps in the empty-state view.
        /// </summary>
        private void RemoveAllBasketItem()
        {
            basketList.Clear();
            DatabaseHelper.ClearBasket();
            this.RaiseEventChangeBasket(null);

            CheckSource();
        }

        /// <summary>
        /// Called by the adapter's plus and minus buttons. The unit price is taken from the current
        /// row. Example: Sum 300 with Count 2 gives 150, and plus makes Count 3 and Sum 450. A
        /// count that drops to 0 removes the row instead.
        /// </summary>
        public void OnChangeCount(Guid id, bool isMinus)
        {
            int index = basketList.FindIndex(x => x.Id == id);
            if (index < 0)
            {
                return;
            }

            // The division needs a non-zero Count, which holds while product rows are removed on
            // reaching 0.
            decimal oldPrice = basketList[index].Sum / basketList[index].Count;
            basketList[index].Count = (basketList[index].Count + (isMinus ? -1 : 1));

            if (basketList[index].Count > 0)
            {
                basketList[index].Sum = oldPrice * basketList[index].Count;

                DatabaseHelper.SaveBasket(basketList);
                this.RaiseEventChangeBasket(basketList);
            }
            else
            {
                RemoveBasketItem(basketList[index].Id);
            }
        }

        /// <summary>
        /// Adds a suggestion row's product to the basket. Only free-product and upsale rows with a
        /// product qualify. Products that need modifier choice, or that must open their card first,
        /// go to the product page instead.
        /// </summary>
        private void OnAddBasketClick(Guid id)
        {
            int index = basketList.FindIndex(x => x.Id == id);
            if (index < 0 || basketList[index].Product == null || basketList[index].ItemType == BasketItemType.Product || basketList[index].ItemType == BasketItemType.Footer)
            {
                return;
            }

            if (basketList[index].Product.WithModifierSwitcher || basketList[index].Product.OpenCardBeforeBasket)
            {
                ShowProductForm(basketList[index]);
                return;
            }

            string name = basketList[index].Product.Name;
            // basketList is not null here, so AddBasket appends to the live list and Order counts
            // the footer and suggestion rows too. The raised change event lets the form rebuild
            // them.
            if (AddBasket(ref basketList, basketList[index].Product))
            {
                this.RaiseEventChangeBasket(basketList);
                Util.ToastShow($"{name} добавлен в корзину", ToastLength.Short, this);
            }
            else
            {
                Util.ToastShow("Не удалось добавить товар в корзину", ToastLength.Long, this);
            }
        }

        // Добавить новую запись в корзину, если такой записи нет.
        private static bool AddBasket(ref List<Basket> basketList, Product product, int count = 1)
        {
            if (basketList == null)
            {
                basketList = DatabaseHelper.GetBasketList();
            }

            List<OrderItemModifier> orderItemModifierList = GetOrderItemModifierList(product.Id);

            product.ModifierExList = DatabaseHelper.GetModifierExList(product.Id);

            int index = FindIndexInBasket(basketList, product.Id, orderItemModifierList);

            decimal oldPrice = (product.GetPriceByTerminal() + (product.IsPriceModifier ? product.GetModifierDefaultSumByTerminal() : decimal.Zero)) * product.WeightScale;

            if (index < 0)
            {
                Basket basket = new Basket
                {
                    Order = basketList.Count,
                    Product = product,
                    Count = count,
                    Sum = oldPrice * count,
                    ModifierList = orderItemModifierList
                };
                basketList.Add(basket);
            }
            else
            {
                basketList[index].Count += count;
                basketList[index].Sum = oldPrice * basketList[index].Count;

                basketList[index].ModifierList = orderItemModifierList;
            }

            // Отправляем данные в метрику
            if (AppConfig.External.MetricaEventListAddBasket)
            {
                Metrica.EventAddBasket(AppSettings.OwnerPhoneFull, product.Name, oldPrice);
            }

            return DatabaseHelper.SaveBasket(basketList);
        }

        /// <summary>
        /// Finds the basket index of a product row with the same modifiers. With no modifiers, only
        /// rows whose ModifierList is null match. Otherwise lists must have the same length and
        /// equal Amount, Sum, GroupId, GroupName, Id and Name at each position, so the same
        /// modifiers in a different order do not match. Returns -1 when none match.
        /// </summary>
        private static int FindIndexInBasket(List<Basket> basketList, Guid productId, List<OrderItemModifier> orderItemModifierList)
        {
            int index = -1;

            if (orderItemModifierList == null)
            {
                return basketList.FindIndex(x => x.ItemType == BasketItemType.Product && x.Product.Id == productId && x.ModifierList == null);
            }

            List<Basket> productList = basketList.FindAll(x => x.ItemType == BasketItemType.Product && x.Product.Id == productId && x.ModifierList != null && x.ModifierList.Count == orderItemModifierList.Count);
            foreach (Basket product in productList)
            {
                bool isFind = true;
                for (int i = 0; i <= product.ModifierList.Count - 1; i++)
                {
                    if (product.ModifierList[i].Amount != orderItemModifierList[i].Amount ||
                        product.ModifierList[i].Sum != orderItemModifierList[i].Sum ||
                        product.ModifierList[i].GroupId != orderItemModifierList[i].GroupId ||
                        product.ModifierList[i].GroupName != orderItemModifierList[i].GroupName ||
                        product.ModifierList[i].Id != orderItemModifierList[i].Id ||
                        product.ModifierList[i].Name != orderItemModifierList[i].Name)
                    {
                        isFind = false;
                        break;
                    }
                }

                if (isFind)
                {
                    // The match comes from a filtered copy, so its index is looked up again in the
                    // full list by Id.
                    index = basketList.FindIndex(x => x.Id == product.Id);
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Builds order modifiers from the checked modifiers stored for the product. It returns
        /// null rather than an empty list when none are checked, which is what FindIndexInBasket
        /// relies on.
        /// </summary>
        private static List<OrderItemModifier> GetOrderItemModifierList(Guid productId)
        {
            List<OrderItemModifier> resultList = null;

            List<ModifierEx> productModifierExList = DatabaseHelper.GetModifierExList(productId);
            if (productModifierExList != null && productModifierExList.Count > 0)
            {
                foreach (ModifierEx item in productModifierExList)
                {
                    if (item.IsChecked)
                    {
                        OrderItemModifier orderItemModifier = new OrderItemModifier
                        {
                            Id = item.Modifier.Id,
                            Name = item.Modifier.Name,
                            Code = item.Modifier.Code,
                            Category = item.Modifier.Category,
                            OrderItemId = Guid.NewGuid()
                        };

                        orderItemModifier.Amount = item.Count;
                        decimal modifierOldPrice = item.Modifier.GetPriceByTerminal();
                        // A zero-priced modifier keeps its default Sum and VAT code.
                        if(modifierOldPrice != decimal.Zero)
                        {
                            orderItemModifier.Sum = modifierOldPrice * orderItemModifier.Amount;
                            if(item.Modifier?.VatCode != null)
                            {
                                orderItemModifier.VatCode = item.Modifier.VatCode;
                            }
                        }

                        // Group fields are filled only for grouped modifiers. Otherwise they keep
                        // their defaults, which FindIndexInBasket still compares.
                        if (item.IsGroup)
                        {
                            orderItemModifier.GroupId = item.Modifier.GroupId;
                            orderItemModifier.GroupName = item.GroupName;
                        }

                        if(resultList == null)
                        {
                            resultList = new List<OrderItemModifier>();
                        }
                        resultList.Add(orderItemModifier);
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Entry point for other screens. It runs AddBasket on the thread pool with a null list, so
        /// the basket is read from the database, updated and saved there. The ref parameter needs a
        /// local variable.
        /// </summary>
        public static async Task<bool> AddBasketAsync(Product product, int count = 1)
        {
            List<Basket> basketList = null;
            return await Task.Run(() => AddBasket(ref basketList, product, count));
        }

        #region Promo Code

        /// <summary>
        /// Current promo code as shown on the button; an empty string means no code.
        /// </summary>
        private string promoCode;

        /// <summary>
        /// Ignores an unchanged code. A new code is shown on the button and stored in AppSettings,
        /// and a change event with a null payload is raised for listeners.
        /// </summary>
        private void UpdatePromoCode(string text)
        {
            if (text == promoCode)
            {
                return;
            }

            promoCode = text;
            SetPromoCodeButton(text);

            AppSettings.PromoCode = promoCode;
            this.RaiseEventChangeBasket(null);
        }

        #endregion

        #endregion
    }
}
