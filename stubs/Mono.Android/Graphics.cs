// Stand-in for Android.Graphics: Android's ARGB colour, drawables and typefaces. Nothing is drawn.
namespace Android.Graphics
{
    public struct Color
    {
        private readonly uint argb;

        public Color(int argb)
        {
            this.argb = unchecked((uint)argb);
        }

        public static Color Transparent => new Color(0);

        public static Color Argb(int alpha, int red, int green, int blue) =>
            new Color((alpha & 0xff) << 24 | (red & 0xff) << 16 | (green & 0xff) << 8 | (blue & 0xff));

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1
    }

    public class Typeface : Java.Lang.Object
    {
        // No text is drawn on the device: a typeface carries nothing there.
        public static Typeface Default { get; } = new Typeface();

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface();
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        private readonly string path;

        protected Drawable()
        {
        }

        private Drawable(string path)
        {
            this.path = path;
        }

        /// <summary>Decodes an image file; null when there is no such file or it is empty.</summary>
        public static Drawable CreateFromPath(string pathName)
        {
            var file = new System.IO.FileInfo(pathName);
            return file.Exists && file.Length > 0 ? new Drawable(pathName) : null;
        }

        public override string ToString() => System.IO.Path.GetFileName(path);
    }

    public class ColorDrawable : Drawable
    {
        // Nothing is drawn: the colour changes nothing on the device.
        public ColorDrawable(Color color)
        {
        }
    }
}
