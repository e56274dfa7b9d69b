using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DeliveryMobile
{
    /// <summary>
    /// Edits the promo code; OK hands on the text entered.
    /// </summary>
    public class PopupPromoCodeDialog : DialogFragment
    {
        public delegate void eOnOk(string value);
        public event eOnOk OnOk;

        private string title = null;
        private string value = null;
        private string cancelText = null;

        /// <summary>
        /// The system calls this when it recreates the dialog, for example after a rotation. The
        /// caller's events are lost then, so OnCreate closes the recreated dialog.
        /// </summary>
        public PopupPromoCodeDialog() : this(null, null, string.Empty)
        {
        }

        public PopupPromoCodeDialog(string title, string value, string cancelText)
        {
            this.title = title;
            this.value = value;
            this.cancelText = cancelText;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View root = inflater.Inflate(Resource.Layout.popup_promo_code, container, false);

            TextView lblTitle = root.FindViewById<TextView>(Resource.Id.lblTitle);
            EditText etPromoCode = root.FindViewById<EditText>(Resource.Id.etPromoCode);
            Button bCancel = root.FindViewById<Button>(Resource.Id.ButtonCancel);
            Button bOk = root.FindViewById<Button>(Resource.Id.ButtonOk);

            Util.SetTextFont(lblTitle, etPromoCode, bOk, bCancel);
            lblTitle.Text = title;
            etPromoCode.Text = value;
            bCancel.Text = cancelText.ToUpper();

            bOk.Click += (object sender, EventArgs e) =>
            {
                OnOk?.Invoke(etPromoCode.Text);

                Dismiss();
            };

            bCancel.Click += (object sender, EventArgs e) =>
            {
                Dismiss();
            };

            return root;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A recreated dialog has no caller left to answer, so it closes.
            if (savedInstanceState != null)
            {
                Dismiss();
            }

            SetStyle(DialogFragmentStyle.Normal, AppConfig.AppThemeLight ? Resource.Style.PopupThemeLight : Resource.Style.PopupTheme);
        }
    }
}
