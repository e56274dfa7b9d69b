/*
 * Acceptance tests for the basket's loyalty features, each driving the app through text commands
 * and checking the rendered screen and the stored state. They cover promo codes, the promo
 * button's visibility, the program's product suggestions and the footer when the server is down.
 * Each test opens its own AppRun in a using block, so it is disposed when the test ends. A test
 * optionally writes JSON files before launching, and relaunches to check what persists.
 * AppRun.Row(screen, n) takes block n of the rendered screen; block 2 is the footer with the
 * discount labels and blocks 3 and 4 are suggestions.
 */
using System.Linq;
using Android.App;
using Xunit;

namespace DeliveryMobile.Tests
{
    public class LoyaltyTests
    {
        [Fact]
        public void KnownPromoCode_ShowsOnTheButton_WithItsDiscountRoundedDown_SurvivesARestart_AndCanBeTakenBack()
        {
            using var run = new AppRun();
            run.Write("config_external.json", "{ \"PromoCodeAvailable\": true, \"BonusDecimalPlaces\": 0 }");
            run.Launch();

            // Tapping the button opens the promo dialog with its title and an empty input field.
            Assert.Contains("-- PopupPromoCodeDialog --\nlblTitle: Промокод\netPromoCode: \n", run.Do("tap btn_add_promo_code"));
            // The code is typed with spaces around it, and the button and stored setting later
            // read "PIZZA", so the input is trimmed.
            run.Do("type etPromoCode  PIZZA ");
            string screen = run.Do("tap ButtonOk");

            // 5 % of 740 is 37, and the code's 7.5 % is 55.5: 92.5 in all, rounded down to whole roubles.
            Assert.Contains("lblDiscount: Скидка: 92.00 р.\n  lblPromoDiscount: Скидка по промокоду: 55.00 р.\n", AppRun.Row(screen, 2));
            Assert.Contains("[btn_add_promo_code: PIZZA]", screen);
            // Relaunching still shows the code on the button, so it is stored and not only held on
            // screen.
            Assert.Contains("[btn_add_promo_code: PIZZA]", run.Launch());
            Assert.Equal("PIZZA", AppSettings.PromoCode);

            run.Do("tap btn_add_promo_code");
            // Typing nothing and confirming takes the code back: the button returns to its default
            // caption, the discount drops to the plain 37, the promo line disappears and the
            // stored code becomes empty.
            run.Do("type etPromoCode");
            screen = run.Do("tap ButtonOk");
            Assert.Contains("[btn_add_promo_code: ПРОМОКОД]", screen);
            Assert.Contains("lblDiscount: Скидка: 37.00 р.\n", AppRun.Row(screen, 2));
            Assert.DoesNotContain("lblPromoDiscount", AppRun.Row(screen, 2));
            Assert.Equal("", AppSettings.PromoCode);
        }

        [Fact]
        public void UnknownPromoCode_GivesNoPromoDiscount()
        {
            using var run = new AppRun();
            run.Launch();

            run.Do("tap btn_add_promo_code");
            run.Do("type etPromoCode NOSUCH");
            string footer = AppRun.Row(run.Do("tap ButtonOk"), 2);

            Assert.Contains("lblDiscount: Скидка: 37.00 р.", footer);
            Assert.DoesNotContain("lblPromoDiscount", footer);
        }

        [Fact]
        public void PromoButton_IsHidden_UnlessPromoCodesAreAvailableAndTheBonusSystemIsActive()
        {
            using var run = new AppRun();
            // An empty settings file leaves the bonus system inactive, which alone hides the
            // button.
            run.Write("settings.json", "{}");
            Assert.DoesNotContain("btn_add_promo_code", run.Launch());
            run.Write("settings.json", "{ \"BonusSystemIsActive\": true }");
            // With the bonus system active, a config without PromoCodeAvailable still hides the
            // button.
            run.Write("config_external.json", "{}");
            Assert.DoesNotContain("btn_add_promo_code", run.Launch());
        }

        [Fact]
        public void ProgramSuggestions_FollowTheFooter_AndAddPutsOneIntoTheBasket()
        {
            using var run = new AppRun();
            string screen = run.Launch();

            // The first suggestion fills block 3 as a gift with its price and an add button; the
            // recommended dessert follows in block 4.
            Assert.Equal("  lblOffer: Подарок\n  lblName: Морс\n  lblPrice: 90.00 р.\n  [btnAdd: Добавить]\n", AppRun.Row(screen, 3));
            Assert.Contains("lblOffer: Рекомендуем\n  lblName: Чизкейк\n  lblPrice: 200.00 р.", AppRun.Row(screen, 4));

            // "tap 3 btnAdd" picks the add button inside block 3; the product is appended after
            // the two basket rows and a toast confirms it.
            screen = run.Do("tap 3 btnAdd");
            Assert.EndsWith("(toast) Морс добавлен в корзину\n", screen);
            Assert.Contains("lblName: Морс\n  [btnMinus: −]\n  lblCount: 1", AppRun.Row(screen, 2));
            Assert.Equal(new[] { "Маргарита", "Кола", "Морс" }, DatabaseHelper.GetBasketList().Select(x => x.Product.Name));
        }

        [Fact]
        public void ProgramSuggestions_AreHiddenWhenTheOfficeSaysSo_AndOneNeedingItsCardOpensIt()
        {
            using var run = new AppRun();
            // A config without MenuFreeProductVisible hides the suggestions.
            run.Write("config_external.json", "{ }");
            Assert.DoesNotContain("Подарок", run.Launch());

            run.Write("config_external.json", "{ \"MenuFreeProductVisible\": true }");
            // Marking the dessert with OpenCardBeforeBasket makes its add button open the product
            // page with count 1, and the basket keeps its two rows.
            run.Write("products.json", System.IO.File.ReadAllText(System.IO.Path.Combine(run.Dir, "products.json")).Replace("\"DESSERT\",", "\"DESSERT\", \"OpenCardBeforeBasket\": true,"));
            run.Launch();

            Assert.Equal("== ProductPageForm ==\nlblName: Чизкейк\nlblCount: Количество: 1\n", run.Do("tap 4 btnAdd"));
            Assert.Equal(2, DatabaseHelper.GetBasketList().Count);
        }

        [Fact]
        public void WithTheServerStopped_TheBasketStillWorks_AndTheFooterShowsItsProblemMarkers()
        {
            using var run = new AppRun();
            run.Launch();
            // After launch a loyalty result is stored; stopping the server must clear it again.
            Assert.NotNull(DatabaseHelper.GetOrderLoyality());
            run.Server.Dispose();

            // The plus on row 1 raises that row's count from 2 to 3, so the footer shows four
            // items and the total grows from 740 to 860.
            string footer = AppRun.Row(run.Do("tap 1 btnPlus"), 2);

            // With no server answer both discounts and the delivery show 0.00, and the two problem
            // labels explain why; the app keeps running.
            Assert.Equal("  lblTotal: Товаров: 4 на сумму 860.00 р.\n  lblDiscount: Скидка: 0.00 р.\n  lblPromoDiscount: Скидка по промокоду: 0.00 р.\n  lblDelivery: Доставка: 0.00 р.\n  lblCheckinProblem: Не удалось рассчитать скидку\n  lblDeliveryProblem: Не удалось рассчитать доставку\n", footer);
            Assert.Null(DatabaseHelper.GetOrderLoyality());
            Assert.Equal(3, DatabaseHelper.GetBasketList()[1].Count);
            Assert.True(Host.IsRunning);
        }
    }
}
