using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DeliveryMobile
{
    /// <summary>
    /// Menu of a basket row: remove the row, clear the basket (when there is a clear text), or
    /// cancel.
    /// </summary>
    public class PopupMenuDialog : DialogFragment
    {
        public delegate void eOnRemove();
        public delegate void eOnClear();
        public event eOnRemove OnRemove;
        public event eOnClear OnClear;

        private string title = null;
        private string clearText = null;

        /// <summary>
        /// The system calls this when it recreates the dialog, for example after a rotation. The
        /// caller's events are lost then, so OnCreate closes the recreated dialog.
        /// </summary>
        public PopupMenuDialog() : this(null, null)
        {
        }

        public PopupMenuDialog(string title, string clearText)
        {
            this.title = title;
            this.clearText = clearText;
        }

        public void Show(Activity context)
        {
            Show(context.FragmentManager.BeginTransaction(), string.Empty);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View root = inflater.Inflate(Resource.Layout.popup_menu, container, false);

            TextView lblTitle = root.FindViewById<TextView>(Resource.Id.lblTitle);
            Button bRemove = root.FindViewById<Button>(Resource.Id.ButtonRemove);
            Button bClear = root.FindViewById<Button>(Resource.Id.ButtonClear);
            Button bCancel = root.FindViewById<Button>(Resource.Id.ButtonCancel);

            bClear.SetVisible(clearText.IsNotNull());
            Util.SetTextFont(lblTitle, bRemove, bClear, bCancel);
            lblTitle.Text = title;
            bClear.Text = clearText?.ToUpper();

            bRemove.Click += (object sender, EventArgs e) =>
            {
                OnRemove?.Invoke();

                Dismiss();
            };

            bClear.Click += (object sender, EventArgs e) =>
            {
                OnClear?.Invoke();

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
