using System.Globalization;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace DeliveryMobile
{
    public static class Util
    {
        public static Context UtilContext { get; set; }

        /// <summary>
        /// "#rrggbb" is opaque; "#aarrggbb" has its alpha first, as Android orders it.
        /// </summary>
        public static Color ColorFromHex(string hex)
        {
            uint argb = uint.Parse(hex.TrimStart('#'), NumberStyles.HexNumber);
            if (hex.TrimStart('#').Length == 6)
            {
                argb |= 0xff000000;
            }
            return new Color(unchecked((int)argb));
        }

        /// <summary>
        /// Light when its perceived brightness is above half, so dark text reads on it.
        /// </summary>
        public static bool IsLight(Color color)
        {
            return (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255 > 0.5;
        }

        /// <summary>
        /// The same colour with red, green and blue at 80 percent, alpha kept.
        /// </summary>
        public static Color DarkenColor(Color color)
        {
            return Color.Argb(color.A, color.R * 8 / 10, color.G * 8 / 10, color.B * 8 / 10);
        }

        public static bool IsTransparent(Color color)
        {
            return color.A == 0;
        }

        /// <summary>
        /// Font keys ("font1", "font2") are family names the app resolves; no font files ship.
        /// </summary>
        public static void SetTextFont(bool bold, string fontKey, params TextView[] views)
        {
            Typeface typeface = AppConfig.FontSystem ? Typeface.Default : Typeface.Create(fontKey, bold ? TypefaceStyle.Bold : TypefaceStyle.Normal);
            foreach (TextView view in views)
            {
                view.Typeface = typeface;
            }
        }

        public static void SetTextFont(params TextView[] views)
        {
            SetTextFont(false, "font1", views);
        }

        public static void SetTextFont(float size, params TextView[] views)
        {
            SetTextFont(views);
            foreach (TextView view in views)
            {
                view.TextSize = size;
            }
        }

        public static void ToastShow(string text, ToastLength length, Activity activity)
        {
            Toast.MakeText(activity, text, length).Show();
        }

        /// <summary>
        /// A price with its kopecks, which are left out when they are zero unless
        /// AppConfig.DecimalPlacesZeroVisible says to show them.
        /// </summary>
        public static string PriceToString(decimal price)
        {
            string format = price % 1 == 0 && !AppConfig.DecimalPlacesZeroVisible ? "0" : "0.00";
            return price.ToString(format, CultureInfo.InvariantCulture) + " р.";
        }
    }
}
