using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace DeliveryMobile
{
    public static class UtilExtensions
    {
        /// <summary>
        /// Shows the view, or hides it: gone (taking no room) when isGone, else invisible.
        /// </summary>
        public static void SetVisible(this View view, bool visible, bool isGone = true)
        {
            view.Visibility = visible ? ViewStates.Visible : isGone ? ViewStates.Gone : ViewStates.Invisible;
        }

        public static void SetHidden(this View view, bool hidden)
        {
            view.SetVisible(!hidden);
        }

        public static bool GetVisible(this View view)
        {
            return view.Visibility == ViewStates.Visible;
        }

        public static void SetColor(this ImageView imageView, Color color)
        {
            imageView.SetColorFilter(color);
        }

        /// <summary>
        /// Shows the refresh indicator.
        /// </summary>
        public static void StartProgressBar(this ImageView imageView)
        {
            imageView.SetVisible(true);
        }

        public static void StopProgressBar(this ImageView imageView)
        {
            imageView.SetVisible(false);
        }

        public static bool IsNotNull(this string text)
        {
            return UtilShared.IsNotNull(text);
        }

        /// <summary>
        /// Rounds to the nearest five minutes: 18:47:30 gives 18:50, 18:52:29 gives 18:50.
        /// </summary>
        public static DateTime RoundTo5Minute(this DateTime dateTime)
        {
            long step = TimeSpan.FromMinutes(5).Ticks;
            return new DateTime((dateTime.Ticks + step / 2) / step * step, dateTime.Kind);
        }

        /// <summary>
        /// Raises the basket change with the activity's type as owner, and recalculates loyalty for
        /// the given basket (the stored one when null).
        /// </summary>
        public static void RaiseEventChangeBasket(this Activity activity, List<Basket> basketList)
        {
            AppDelegate.Sender.ChangeBasket(activity.GetType(), basketList);
        }
    }
}
