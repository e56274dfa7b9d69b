/*
 * Acceptance tests for the screens reached from the basket: the product page, checkout with its
 * date and time dialogs, and the login required before ordering. They also check that the external
 * config survives a restart. Each test runs in its own AppRun, optionally rewriting a JSON file
 * first, then issues screen commands and compares the rendered text.
 */
using System;
using Xunit;

namespace DeliveryMobile.Tests
{
    public class ScreensTests
    {
        [Fact]
        public void TapOnARow_ShowsItsProductPage_AndBackReturnsToTheBasket()
        {
            using var run = new AppRun();
            run.Launch();

            // Tapping basket row 0 opens its product page with name, modifiers and count; back
            // returns to the basket.
            Assert.Equal("== ProductPageForm ==\nlblName: Маргарита\nlblModifiers: Сыр\nlblCount: Количество: 1\n", run.Do("item 0"));
            Assert.StartsWith("== BasketForm ==", run.Do("back"));
            // The basket has two product rows, so index 2 opens no page and the basket stays.
            Assert.StartsWith("== BasketForm ==", run.Do("item 2"));
        }

        [Fact]
        public void Checkout_ShowsTheProductRowsSum_AndItsDayAndTimeDialogsKeepTheOtherPart()
        {
            using var run = new AppRun();
            // An empty product list leaves only the basket, and checkout shows its 740 sum.
            run.Write("products.json", "[]");
            run.Launch();
            string today = DateTime.Today.ToString("dd.MM.yyyy");
            string lastDay = DateTime.Today.AddDays(AppConfig.PreorderDeliveryMaxDay).ToString("dd.MM.yyyy");

            Assert.Equal("== OrderCheckoutForm ==\nlblSum: Сумма заказа: 740.00 р.\nДата и время заказа\n[btnDate: Как можно скорее]\n[btnTime: Как можно скорее]\n", run.Do("tap btn_order"));

            run.Do("tap btnTime");
            run.Do("type TimePicker 19:05");
            // Choosing only a time fills the day with today.
            Assert.Contains($"[btnDate: {today}]\n[btnTime: 19:05]\n", run.Do("tap ButtonOk"));

            run.Do("tap btnDate");
            // A date past the allowed range is pulled back to seven days ahead, and a past date up
            // to today.
            Assert.Contains($"DatePicker: {DateTime.Today.AddDays(7):yyyy-MM-dd}", run.Do("type DatePicker 2099-01-01"));
            Assert.Contains($"DatePicker: {DateTime.Today:yyyy-MM-dd}", run.Do("type DatePicker 2000-01-01"));
            run.Do("type DatePicker 2099-01-01");
            Assert.Contains($"[btnDate: {lastDay}]\n[btnTime: 19:05]\n", run.Do("tap ButtonOk"));

            run.Do("tap btnDate");
            run.Do("type DatePicker 2000-01-01");
            // Cancel keeps the earlier day and time instead of the day typed into the picker.
            Assert.Contains($"[btnDate: {lastDay}]\n[btnTime: 19:05]\n", run.Do("tap ButtonCancel"));

            run.Do("tap btnTime");
            // Clear resets both day and time to "as soon as possible".
            Assert.EndsWith("[btnDate: Как можно скорее]\n[btnTime: Как можно скорее]\n", run.Do("tap ButtonClear"));
        }

        [Fact]
        public void Checkout_MarksAnOrderWithASelfServiceOnlyProduct()
        {
            using var run = new AppRun();
            // Marking one basket product as self-service only makes checkout show the self-service
            // label.
            run.Write("basket.json", System.IO.File.ReadAllText(System.IO.Path.Combine(run.Dir, "basket.json")).Replace("\"COLA\",", "\"COLA\", \"IsSelfServiceOnly\": true,"));
            run.Launch();

            Assert.Contains("lblSelfService: Только самовывоз", run.Do("tap btn_order"));
        }

        [Fact]
        public void WithAuthorisationRequired_OrderOpensTheLogin_BackLeavesIt_AShortPhoneIsRefused_ANineDigitOneSignsIn()
        {
            using var run = new AppRun();
            // The bonus system starts inactive here, so it is the login that turns it on.
            AppSettings.BonusSystem.IsActive = false;
            run.Write("config_external.json", "{ \"OrderSendAuthorizationRequired\": true }");
            run.Launch();

            Assert.StartsWith("== ProfileLoginForm ==", run.Do("tap btn_order"));
            Assert.StartsWith("== BasketForm ==", run.Do("back"));
            Assert.StartsWith("== ProfileLoginForm ==", run.Do("tap btn_order"));
            // An empty phone is refused with a toast asking for nine digits, and eight digits keep
            // the login open.
            Assert.EndsWith("(toast) Введите номер телефона из 9 цифр\n", run.Do("tap btnLogin"));
            run.Do("type etPhone 29123456");
            Assert.StartsWith("== ProfileLoginForm ==", run.Do("tap btnLogin"));

            run.Do("type etPhone 291234567");
            Assert.StartsWith("== OrderCheckoutForm ==", run.Do("tap btnLogin"));
            Assert.True(AppSettings.BonusSystem.IsActive);
            // Nine digits sign in, go on to checkout and are stored with the +375 prefix.
            Assert.Equal("+375291234567", AppSettings.OwnerPhoneFull);

            Assert.StartsWith("== BasketForm ==", run.Do("back"));
            // Once signed in, ordering goes straight to checkout.
            Assert.StartsWith("== OrderCheckoutForm ==", run.Do("tap btn_order"));
        }

        [Fact]
        public void ConfigExternal_AssignedAndReadBack_KeepsItsValuesAcrossARestart()
        {
            using var run = new AppRun(withBasket: false);
            run.Launch();
            // Assigning the config and relaunching must give back all five values, so the
            // assignment persists them.
            AppConfig.External = new ConfigExternal { PromoCodeAvailable = true, OrderSendAuthorizationRequired = true, BonusDecimalPlaces = 3, MenuFreeProductVisible = true, MetricaEventListAddBasket = true };
            run.Launch();

            ConfigExternal external = AppConfig.External;
            Assert.Equal((true, true, 3, true, true), (external.PromoCodeAvailable, external.OrderSendAuthorizationRequired, external.BonusDecimalPlaces, external.MenuFreeProductVisible, external.MetricaEventListAddBasket));
        }
    }
}
