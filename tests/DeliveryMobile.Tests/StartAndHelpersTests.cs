/*
 * Tests for start-up on an empty folder and for helpers used by the screens: colour parsing and
 * checks, the order date and time dialogs, and the time-change listener. Dialog tests build the
 * dialogs inside Host.Run and show them on Host.Visible, then read the screen back through
 * Screen.Render.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Device;
using Xunit;

namespace DeliveryMobile.Tests
{
    public class StartAndHelpersTests
    {
        [Fact]
        public void Start_OnAnEmptyFolder_ShowsTheEmptyBasket_AndBackEndsTheApp()
        {
            using var run = new AppRun(withBasket: false);
            string screen = run.Launch();

            // With no basket file the basket shows its empty text and no order button.
            Assert.StartsWith("== BasketForm ==\ncaptionTextView: КОРЗИНА\nlblEmptyList: Корзина пуста\n", screen);
            Assert.DoesNotContain("btn_order", screen);
            // A tap on a view that is not on screen is answered with this message, and an unknown
            // command with the list of commands.
            Assert.Equal("no such view on screen", Screen.Do("tap btn_order"));
            Assert.StartsWith("commands:", Screen.Do("swipe"));

            run.Do("back");
            Assert.False(Host.IsRunning);
        }

        [Fact]
        public void AppColor_GivesTheColourItsHexSays_AlphaFirst()
        {
            // Each tuple is alpha, red, green, blue as read from the hex; alpha 0 makes TabBarBG
            // transparent.
            Assert.Equal((0, 0xf5, 0xf5, 0xf6), Argb(AppColor.TabBarBG));
            Assert.Equal((80, 0x30, 0x37, 0x40), Argb(AppColor.BackButtonSelect2));
            Assert.Equal((255, 0x21, 0x26, 0x2c), Argb(AppColor.StatusBarBG));

            Assert.False(Util.IsLight(AppColor.StatusBarBG));
            Assert.True(Util.IsLight(AppColor.IconBackground));
            // Darkening white takes each colour channel from 0xff to 0xcc (255 to 204) and keeps
            // the 0x50 alpha.
            Assert.Equal((0x50, 0xcc, 0xcc, 0xcc), Argb(Util.DarkenColor(Util.ColorFromHex("#50ffffff"))));
            Assert.True(Util.IsTransparent(AppColor.TabBarBG));
            Assert.False(Util.IsTransparent(AppColor.ListViewBG));
        }

        /// <summary>
        /// Orders the channels alpha first, matching the hex strings.
        /// </summary>
        private static (int, int, int, int) Argb(Color color) => (color.A, color.R, color.G, color.B);

        [Theory]
        [InlineData(null, true, 0)]
        [InlineData("Как можно скорее", false, 0)]
        [InlineData("Как можно скорее", true, 2)]
        public void OrderDialogs_ShowClear_OnlyWithAClearTextAndAnOnClearSubscriber(string clearText, bool subscribe, int clearButtons)
        {
            using var run = new AppRun(withBasket: false);
            run.Launch();

            Host.Run(() =>
            {
                var dateDialog = new PopupOrderDateDialog("Отмена", clearText, DateTime.Now);
                var timeDialog = new PopupOrderTimeDialog("Отмена", clearText, DateTime.Now);
                if (subscribe)
                {
                    dateDialog.OnClear += () => { };
                    timeDialog.OnClear += () => { };
                }
                dateDialog.Show(Host.Visible);
                timeDialog.Show(Host.Visible);
            });

            // Two dialogs are shown, so the count is 2 when both show Clear and 0 otherwise.
            Assert.Equal(clearButtons, Screen.Render().Split("ButtonClear").Length - 1);
        }

        [Fact]
        public void TimeDialog_StartsOnTheTimeRoundedToFiveMinutes_AndOkKeepsTheDayItRoundedInto()
        {
            using var run = new AppRun(withBasket: false);
            run.Launch();

            DateTime chosen = default;
            Host.Run(() =>
            {
                // 23:58 rounds to midnight, which lies in the next day.
                var dialog = new PopupOrderTimeDialog("Отмена", null, new DateTime(2026, 5, 1, 23, 58, 0));
                dialog.OnOk += (DateTime dateTime) => chosen = dateTime;
                dialog.Show(Host.Visible);
            });
            Assert.Contains("TimePicker: 00:00", Screen.Render());
            run.Do("tap ButtonOk");
            // OK returns 2 May at 00:00, so the day moves forward with the rounding.
            Assert.Equal(new DateTime(2026, 5, 2, 0, 0, 0), chosen);

            Host.Run(() => new PopupOrderTimeDialog("Отмена", null, new DateTime(2026, 5, 1, 18, 52, 29)).Show(Host.Visible));
            // 18:52:29 and 18:47:31 both round to 18:50, the nearest five-minute mark.
            Assert.Contains("TimePicker: 18:50", Screen.Render());
            Host.Run(() => new PopupOrderTimeDialog("Отмена", null, new DateTime(2026, 5, 1, 18, 47, 31)).Show(Host.Visible));
            // The earlier dialog is still open, so both pickers show 18:50, one after the other.
            Assert.Contains("TimePicker: 18:50\n[ButtonCancel: ОТМЕНА]\n[ButtonOk: OK]\n-- PopupOrderTimeDialog --\nTimePicker: 18:50", Screen.Render());
        }

        [Fact]
        public void TimeChangedListener_PassesThePickersChangeOn()
        {
            var picker = new TimePicker(Application.Context);
            var listener = new TimeChangedListener();
            (TimePicker, int, int) changed = default;
            listener.TimeChanged += (view, hour, minute) => changed = (view, hour, minute);
            picker.SetOnTimeChangedListener(listener);

            picker.CurrentHour = Java.Lang.Integer.ValueOf(19);

            // Setting only the hour reaches the subscriber with the same picker, hour 19 and
            // minute 0.
            Assert.Equal((picker, 19, 0), changed);
        }
    }
}
