/*
 * Shows a date picker in a popup and reports the picked day back through events. A caller builds
 * it with the button texts and a starting value, subscribes OnOk and optionally OnClear, may set
 * MinDate and MaxDate, then calls Show. OnCreateView reads all of these when it builds the view,
 * so they must be set before the dialog is shown. OK reports the picked day with the starting
 * value's hour and minute. Clear raises OnClear. Cancel and touching outside close the dialog with
 * no event.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DeliveryMobile
{
    public class PopupOrderDateDialog : DialogFragment
    {
        public delegate void eOnOk(DateTime dateTime);
        public delegate void eOnClear();
        public event eOnOk OnOk;
        public event eOnClear OnClear;

        private string cancelText = null;
        private string clearText = null;
        private DateTime dateTime;

        /// <summary>
        /// DateTime.MinValue and DateTime.MaxValue mean no limit: OnCreateView passes a bound to
        /// the picker only when it differs from these defaults.
        /// </summary>
        private DateTime minDate = DateTime.MinValue;
        public DateTime MinDate
        {
            get { return minDate; }
            set { minDate = value; }
        }

        private DateTime maxDate = DateTime.MaxValue;
        public DateTime MaxDate
        {
            get { return maxDate; }
            set { maxDate = value; }
        }

        /// <summary>
        /// The system calls this when it recreates the dialog, for example after a rotation. The
        /// caller's events are lost then, so OnCreate closes the recreated dialog.
        /// </summary>
        public PopupOrderDateDialog() : this(string.Empty, null, DateTime.Now)
        {
        }

        public PopupOrderDateDialog(string cancelText, string clearText, DateTime dateTime)
        {
            this.cancelText = cancelText;
            this.clearText = clearText;
            this.dateTime = dateTime;
        }

        /// <summary>
        /// Uses the activity's fragment manager and an empty tag, so dialogs shown this way are not
        /// told apart by tag.
        /// </summary>
        public void Show(Activity context)
        {
            Show(context.FragmentManager.BeginTransaction(), string.Empty);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View root = inflater.Inflate(Resource.Layout.OrderDatePopup, container, false);

            DatePicker datePicker = root.FindViewById<DatePicker>(Resource.Id.DatePicker);

            Button bCancel = root.FindViewById<Button>(Resource.Id.ButtonCancel);
            Button bOk = root.FindViewById<Button>(Resource.Id.ButtonOk);
            Button bClear = root.FindViewById<Button>(Resource.Id.ButtonClear);

            // Clear shows only when clearText is non-null and OnClear already has a handler, so
            // handlers added after the view is built never get the button.
            bClear.SetVisible(clearText.IsNotNull() && OnClear != null);
            Util.SetTextFont(bOk, bCancel, bClear);
            bCancel.Text = cancelText.ToUpper();
            bClear.Text = clearText?.ToUpper();
            datePicker.DateTime = this.dateTime;

            // DatePicker limits are milliseconds since this epoch. For example, a MinDate one day
            // after it becomes 86,400,000.
            DateTime epoch = new DateTime(1970, 1, 1);

            if (minDate > DateTime.MinValue)
            {
                datePicker.MinDate = System.Convert.ToInt64((minDate - epoch).TotalMilliseconds);
            }

            if (maxDate < DateTime.MaxValue)
            {
                datePicker.MaxDate = System.Convert.ToInt64((maxDate - epoch).TotalMilliseconds);
            }

            bOk.Click += (object sender, EventArgs e) =>
            {
                // Only the day comes from the picker. Hour and minute come from the constructor's
                // value and seconds drop, so a start of 18:30:45 with another day picked reports
                // that day at 18:30:00.
                OnOk?.Invoke(datePicker.DateTime.Date.AddHours(dateTime.Hour).AddMinutes(dateTime.Minute));

                Dismiss();
            };

            bCancel.Click += (object sender, EventArgs e) =>
            {
                Dismiss();
            };

            bClear.Click += (object sender, EventArgs e) =>
            {
                OnClear?.Invoke();

                Dismiss();
            };

            return root;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // These calls run before base.OnActivityCreated, which places the view in the dialog.
            // Android requires a feature request to come before content is added.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCanceledOnTouchOutside(true);
            Dialog.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));

            base.OnActivityCreated(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();

            Dialog.Window.SetLayout(WindowManagerLayoutParams.WrapContent, WindowManagerLayoutParams.WrapContent);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A recreated dialog has no caller left to answer, so it closes.
            if (savedInstanceState != null)
            {
                Dismiss();
            }

            // Android applies SetStyle only when it is called before the dialog is created. The
            // theme is chosen by AppConfig.AppThemeLight.
            SetStyle(DialogFragmentStyle.Normal, AppConfig.AppThemeLight ? Resource.Style.PopupThemeLight : Resource.Style.PopupTheme);
        }
    }
}
