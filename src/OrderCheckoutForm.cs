/*
 * Shows the order sum and the self-service note taken from the starting intent, and lets the user
 * pick a delivery day and time through two popups. One nullable field holds the choice, and null
 * stands for as soon as possible. SetOrderDate is the only method that changes that field, and it
 * rewrites both buttons at the same time, so their texts always match it.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace DeliveryMobile
{
    /// <summary>
    /// The order's sum (paramSum), whether it is for self-service only (paramIsSelfServiceMarker),
    /// and its day and time, "as soon as possible" until they are chosen.
    /// </summary>
    [Activity(Label = "Оформление заказа", ScreenOrientation = ScreenOrientation.Portrait)]
    public class OrderCheckoutForm : Activity
    {
        private const string AsSoonAsPossible = "Как можно скорее";

        private Button btnDate;
        private Button btnTime;
        private DateTime? orderDate;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.order_checkout);

            // The sum arrives as a double extra and is converted to decimal for display; a missing
            // extra shows zero.
            FindViewById<TextView>(Resource.Id.lblSum).Text = "Сумма заказа: " + Util.PriceToString(Convert.ToDecimal(Intent.GetDoubleExtra("paramSum", 0)));
            FindViewById<TextView>(Resource.Id.lblSelfService).SetVisible(Intent.GetBooleanExtra("paramIsSelfServiceMarker", false));

            btnDate = FindViewById<Button>(Resource.Id.btnDate);
            btnTime = FindViewById<Button>(Resource.Id.btnTime);
            btnDate.Click += (object sender, EventArgs e) => ShowDateDialog();
            btnTime.Click += (object sender, EventArgs e) => ShowTimeDialog();

            // This must run after both buttons are found, because it writes their texts.
            SetOrderDate(null);
        }

        private void ShowDateDialog()
        {
            // The dialog opens on the chosen moment, or on the current time when nothing is
            // chosen. The allowed days run from today to AppConfig.PreorderDeliveryMaxDay days
            // ahead.
            PopupOrderDateDialog dialog = new PopupOrderDateDialog("Отмена", AsSoonAsPossible, orderDate ?? DateTime.Now)
            {
                MinDate = DateTime.Today,
                MaxDate = DateTime.Today.AddDays(AppConfig.PreorderDeliveryMaxDay)
            };
            // Both dialogs report a full DateTime, so choosing only a day or only a time replaces
            // the whole stored value.
            dialog.OnOk += (DateTime dateTime) => SetOrderDate(dateTime);
            dialog.OnClear += () => SetOrderDate(null);
            dialog.Show(this);
        }

        private void ShowTimeDialog()
        {
            PopupOrderTimeDialog dialog = new PopupOrderTimeDialog("Отмена", AsSoonAsPossible, orderDate ?? DateTime.Now);
            dialog.OnOk += (DateTime dateTime) => SetOrderDate(dateTime);
            dialog.OnClear += () => SetOrderDate(null);
            dialog.Show(this);
        }

        private void SetOrderDate(DateTime? dateTime)
        {
            orderDate = dateTime;
            // The formats give day.month.year and 24-hour hours:minutes, both with leading zeros.
            btnDate.Text = dateTime?.ToString("dd.MM.yyyy") ?? AsSoonAsPossible;
            btnTime.Text = dateTime?.ToString("HH:mm") ?? AsSoonAsPossible;
        }
    }
}
