using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;

namespace DeliveryMobile
{
    /// <summary>
    /// Time-of-day picker shown as a dialog. It returns the date it was given with the chosen hour
    /// and minute, or signals a clear.
    /// </summary>
    public class PopupOrderTimeDialog : DialogFragment
    {
        private string cancelText = null;
        private string clearText = null;
        private DateTime dateTime;

        /// <summary>
        /// The caller subscribes to these events before Show. The clear button's visibility is
        /// decided when the view is created.
        /// </summary>
        public delegate void eOnOk(DateTime dateTime);
        public delegate void eOnClear();
        public event eOnOk OnOk;
        public event eOnClear OnClear;

        /// <summary>
        /// The system calls this when it recreates the dialog, for example after a rotation. The
        /// caller's events are lost then, so OnCreate closes the recreated dialog.
        /// </summary>
        public PopupOrderTimeDialog() : this(string.Empty, null, DateTime.Now)
        {
        }

        /// <summary>
        /// cancelText must not be null, because OnCreateView upper-cases it without a null check. A
        /// null clearText hides the clear button.
        /// </summary>
        public PopupOrderTimeDialog(string cancelText, string clearText, DateTime dateTime)
        {
            this.cancelText = cancelText;
            this.clearText = clearText;
            this.dateTime = dateTime;
        }

        /// <summary>
        /// With a null activity the transaction is null and is passed on to the base Show as it is.
        /// </summary>
        public void Show(Activity context)
        {
            Show(context?.FragmentManager?.BeginTransaction(), string.Empty);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View root = inflater.Inflate(Resource.Layout.OrderTimePopup, container, false);

            TimePicker timePicker = root.FindViewById<TimePicker>(Resource.Id.TimePicker);

            Button bCancel = root.FindViewById<Button>(Resource.Id.ButtonCancel);
            Button bOk = root.FindViewById<Button>(Resource.Id.ButtonOk);
            Button bClear = root.FindViewById<Button>(Resource.Id.ButtonClear);

            // The clear button appears only when there is both a label and at least one OnClear
            // subscriber.
            bClear.SetVisible(clearText.IsNotNull() && OnClear != null);
            timePicker.SetIs24HourView(Java.Lang.Boolean.True);

            Util.SetTextFont(bOk, bCancel, bClear);

            bCancel.Text = cancelText.ToUpper();
            bClear.Text = clearText?.ToUpper();

            // The picker starts at the rounded value, and OK takes its date from it too, so a
            // time that rounds past midnight keeps the day it rounded into.
            DateTime dt = dateTime.RoundTo5Minute();
            timePicker.CurrentHour = Integer.ValueOf(dt.Hour);
            timePicker.CurrentMinute = Integer.ValueOf(dt.Minute);

            bOk.Click += (object sender, System.EventArgs e) =>
            {
                // This keeps the calendar day of the rounded value and replaces only the time.
                // Seconds become zero. For example, an original of 18:47:30 with 19:05 picked on
                // the wheel gives the same day at 19:05:00.
                DateTime dateTime = dt.Date.AddHours((int)timePicker.CurrentHour).AddMinutes((int)timePicker.CurrentMinute);

                OnOk?.Invoke(dateTime);

                // Dismiss runs after the handler, so a handler that throws leaves the dialog open.
                Dismiss();
            };

            bCancel.Click += (object sender, System.EventArgs e) =>
            {
                Dismiss();
            };

            bClear.Click += (object sender, System.EventArgs e) =>
            {
                OnClear?.Invoke();

                Dismiss();
            };

            return root;
        }

        /// <summary>
        /// RequestFeature is called before base.OnActivityCreated. Window features have to be
        /// requested before the dialog's content is set, and the base call is where that happens.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            Dialog?.Window?.RequestFeature(WindowFeatures.NoTitle);
            // A tap outside the dialog closes it without raising OnOk or OnClear, the same as
            // Cancel.
            Dialog?.SetCanceledOnTouchOutside(true);
            // A transparent window background lets the layout's own shape and colours show.
            // Without it the theme's dialog frame would be drawn around it.
            Dialog?.Window?.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));

            base.OnActivityCreated(savedInstanceState);
        } 

        public override void OnStart()
        {
            // The size is set after base.OnStart, once the dialog window exists and has been
            // shown. Set earlier, the theme's default size would apply.
            base.OnStart();

            Dialog?.Window?.SetLayout(WindowManagerLayoutParams.WrapContent, WindowManagerLayoutParams.WrapContent);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A recreated dialog has no caller left to answer, so it closes.
            if (savedInstanceState != null)
            {
                Dismiss();
            }

            // The style is chosen at creation, so changing AppConfig.AppThemeLight affects only
            // dialogs created afterwards.
            SetStyle(DialogFragmentStyle.Normal, AppConfig.AppThemeLight ? Resource.Style.PopupThemeLight : Resource.Style.PopupTheme);
        }
    }

    /// <summary>
    /// Passes the picker's Java time-changed callback on to a .NET event. The arguments come
    /// through in the same order.
    /// </summary>
    public class TimeChangedListener : Java.Lang.Object, TimePicker.IOnTimeChangedListener
    {
        public delegate void eTimeChanged(TimePicker view, int hourOfDay, int minute);
        public event eTimeChanged TimeChanged;

        public void OnTimeChanged(TimePicker view, int hourOfDay, int minute)
        {
            TimeChanged?.Invoke(view, hourOfDay, minute);
        }
    }
}
