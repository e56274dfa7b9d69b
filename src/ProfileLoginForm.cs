/*
 * Checks the typed phone on the device first, then signs it in through
 * ApiDeliveryWorker.LoginAsync. On success it stores the full phone, turns the bonus system on and
 * closes.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace DeliveryMobile
{
    /// <summary>
    /// Signs a phone in to the bonus system; returns Result.Ok once it has.
    /// </summary>
    [Activity(Label = "Вход", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProfileLoginForm : Activity
    {
        private EditText etPhone;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.profile_login);

            etPhone = FindViewById<EditText>(Resource.Id.etPhone);
            FindViewById<Button>(Resource.Id.btnLogin).Click += Login_Click;
        }

        private async void Login_Click(object sender, EventArgs e)
        {
            string phone = etPhone.Text.Trim();
            // For example, with a PhoneLength of 10, ten digits pass, while eleven digits or a
            // leading plus sign stop here without any request.
            if (phone.Length != AppConfig.PhoneLength || !phone.All(char.IsDigit))
            {
                Util.ToastShow($"Введите номер телефона из {AppConfig.PhoneLength} цифр", ToastLength.Long, this);
                return;
            }

            try
            {
                // Any failure, including a refusal raised as HttpRequestException, leaves the
                // settings untouched and keeps the screen open.
                AppSettings.OwnerPhoneFull = await ApiDeliveryWorker.LoginAsync(phone);
            }
            catch (Exception)
            {
                Util.ToastShow("Не удалось войти, попробуйте позже", ToastLength.Long, this);
                return;
            }

            // This is reached only after the full phone has been stored.
            AppSettings.BonusSystem.IsActive = true;
            SetResult(Result.Ok);
            Finish();
        }
    }
}
