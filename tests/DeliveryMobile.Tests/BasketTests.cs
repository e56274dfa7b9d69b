/*
 * Drives the app's basket screen through AppRun, which launches it over a data folder (run.Dir)
 * and renders the screen as indented text lines. Touches are sent as commands such as "tap 1
 * btnPlus" or "hold 0", where the number picks a list row, and each command returns the new
 * screen. The assertions check both that text and what DatabaseHelper reads back from storage, so
 * a change must be saved as well as shown. The last two tests edit the folder's JSON files before
 * launch or between calls to set terminal prices, modifiers and photos.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace DeliveryMobile.Tests
{
    public class BasketTests
    {
        /// <summary>
        /// The same id appears in the rendered photo name productList_1111…_0.png, which ties row 0
        /// to this product.
        /// </summary>
        private static readonly Guid PizzaId = new Guid("11111111-1111-1111-1111-111111111111");

        [Fact]
        public void Basket_ListsTheStoredRows_AndTheFooterWithTheirTotals()
        {
            using var run = new AppRun();
            string screen = run.Launch();

            Assert.Equal("  ivProduct: (image productList_11111111-1111-1111-1111-111111111111_0.png)\n  lblName: Маргарита\n  lblModifiers: Сыр\n  [btnMinus: −]\n  lblCount: 1\n  [btnPlus: +]\n  lblSum: 500.00 р.\n", AppRun.Row(screen, 0));
            // The footer is row 2 and sums the rows: 1 + 2 = 3 items and 500 + 240 = 740.
            Assert.Contains("lblName: Кола\n  [btnMinus: −]\n  lblCount: 2\n  [btnPlus: +]\n  lblSum: 240.00 р.\n", AppRun.Row(screen, 1));
            Assert.Equal("  lblTotal: Товаров: 3 на сумму 740.00 р.\n  lblDiscount: Скидка: 37.00 р.\n  lblDelivery: Доставка: 150.00 р.\n  lblBonus: Можно оплатить: Бонусы 300.00 р.\n", AppRun.Row(screen, 2));
            Assert.Contains("[btn_order: ОФОРМИТЬ ЗАКАЗ]", screen);
        }

        [Fact]
        public void PlusAndMinus_ChangeCountAndSum_AndStoreThem_MinusAtOneRemovesTheRow()
        {
            using var run = new AppRun();
            run.Launch();

            // Cola goes from 2 at 240 to 3 at 120 each, so 360, and the footer becomes 4 items and
            // 500 + 360 = 860.
            string screen = run.Do("tap 1 btnPlus");
            Assert.Contains("lblCount: 3\n  [btnPlus: +]\n  lblSum: 360.00 р.", AppRun.Row(screen, 1));
            Assert.Contains("Товаров: 4 на сумму 860.00 р.", AppRun.Row(screen, 2));

            // Minus at a count of 1 removes the row instead of reaching 0, and the footer moves up
            // to row 1.
            screen = run.Do("tap 0 btnMinus");
            Assert.DoesNotContain("Маргарита", screen);
            Assert.Contains("Товаров: 3 на сумму 360.00 р.", AppRun.Row(screen, 1));
            Assert.Equal(new[] { ("Кола", 3, 360m) }, DatabaseHelper.GetBasketList().Select(x => (x.Product.Name, x.Count, x.Sum)));

            // Cola now sits at row 0 with 3: two taps bring it to 1, and the third removes it,
            // which leaves the empty-basket screen.
            run.Do("tap 0 btnMinus");
            run.Do("tap 0 btnMinus");
            Assert.Equal("== BasketForm ==\ncaptionTextView: КОРЗИНА\nlblEmptyList: Корзина пуста\n", run.Do("tap 0 btnMinus"));
        }

        [Fact]
        public void LongPress_OpensTheMenu_RemoveDropsThatRowOnly_ClearEmptiesTheBasket()
        {
            using var run = new AppRun();
            run.Launch();

            // A long press opens the popup titled with that row's product name.
            Assert.Contains("-- PopupMenuDialog --\nlblTitle: Кола\n[ButtonRemove: УДАЛИТЬ]\n[ButtonClear: ОЧИСТИТЬ КОРЗИНУ]", run.Do("hold 1"));
            Assert.DoesNotContain("Кола", run.Do("tap ButtonRemove"));
            Assert.Equal(new[] { "Маргарита" }, DatabaseHelper.GetBasketList().Select(x => x.Product.Name));

            // Only Маргарита and the footer remain, so position 1 is the footer, and holding it
            // opens no menu.
            Assert.Null(Device.Screen.Do("hold 1"));
            Assert.DoesNotContain("PopupMenuDialog", Device.Screen.Render());
            run.Do("hold 0");
            Assert.Equal("== BasketForm ==\ncaptionTextView: КОРЗИНА\nlblEmptyList: Корзина пуста\n", run.Do("tap ButtonClear"));
            Assert.Empty(DatabaseHelper.GetBasketList());
        }

        [Fact]
        public async Task AddBasketAsync_PricesAtTheTerminal_WithDefaultModifiers_AndMergesOnlyIdenticalModifiers()
        {
            // Starts with an empty basket, so every row below comes from AddBasketAsync.
            using var run = new AppRun(withBasket: false);
            Guid terminal = Guid.NewGuid();
            // The terminal id in settings picks the 400 entry from TerminalPriceList and not the
            // 999 one.
            run.Write("settings.json", $"{{ \"TerminalId\": \"{terminal}\" }}");
            Product pizza = (await DatabaseHelper.GetProductListByDepatmentAsync()).Single(x => x.Id == PizzaId);
            pizza.TerminalPriceList = new() { [terminal] = 400m, [Guid.NewGuid()] = 999m };
            pizza.WeightScale = 1.5m;

            // Both adds carry the same checked default modifier, so the second merges into the
            // first row and gives a count of 4.
            Assert.True(await BasketForm.AddBasketAsync(pizza, 2));
            Assert.True(await BasketForm.AddBasketAsync(pizza, 2));
            // Unchecking every default makes the third add modifier-free, so it does not match the
            // first row and starts a second row of 2.
            File.WriteAllText(Path.Combine(run.Dir, "modifiers.json"), File.ReadAllText(Path.Combine(run.Dir, "modifiers.json")).Replace("\"IsChecked\": true", "\"IsChecked\": false"));
            Assert.True(await BasketForm.AddBasketAsync(pizza, 2));

            // (400 + 50 cheese) × 1.5 a unit; without the cheese 400 × 1.5.
            Assert.Equal(new[] { (4, 2700m, 1), (2, 1200m, 0) }, DatabaseHelper.GetBasketList().Select(x => (x.Count, x.Sum, x.ModifierList?.Count ?? 0)));

            // No terminal prices: its own price, 450 × 1.5, for the three of the second row.
            pizza.TerminalPriceList = null;
            Assert.True(await BasketForm.AddBasketAsync(pizza, 1));
            // 2025 = 3 × 675: the whole row is repriced at the new unit price, not 1200 + 675 =
            // 1875.
            Assert.Equal(2025m, DatabaseHelper.GetBasketList()[1].Sum);
        }

        [Fact]
        public void Photos_MissingAtStartAreFetchedIntoTheirRows_OnesTheServerLacksStayEmpty()
        {
            using var run = new AppRun();
            // Gives the COLA entry a sticker image id and rewrites another id in basket.json
            // before launch.
            run.Write("basket.json", File.ReadAllText(Path.Combine(run.Dir, "basket.json")).Replace("\"COLA\"", "\"COLA\", \"StickerImageId\": \"55555555-5555-5555-5555-555555555555\"").Replace("2222-222222222222", "2222-999999999999"));
            string screen = run.Launch();

            Assert.Contains("ivProduct: (image productList_11111111", AppRun.Row(screen, 0));
            // The fetched photo is saved under the name GetPhotoFileName builds from the list
            // name, the id and index 0.
            Assert.True(File.Exists(DatabaseHelper.GetPhotoFileName("productList", PizzaId, 0)));
            Assert.Equal("ivSticker: (image stickerList_55555555-5555-5555-5555-555555555555_0.png)", AppRun.Row(screen, 1).Split('\n')[0].Trim());
        }
    }
}
