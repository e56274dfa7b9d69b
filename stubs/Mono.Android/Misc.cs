// Stand-in for namespaces the app imports: Android.Net and Android.Runtime (nothing in them is
// called) and Square.Picasso, the image loader binding (with the members the app calls).
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
    }
}

namespace Android.Runtime
{
    public class JNIEnv
    {
    }
}

namespace Square.Picasso
{
    /// <summary>Loads an image file into an ImageView.</summary>
    public class Picasso : Java.Lang.Object
    {
        public static Picasso With(Context context) => new Picasso();

        public RequestCreator Load(string path) => new RequestCreator(path);
    }

    public class RequestCreator : Java.Lang.Object
    {
        private readonly string path;

        internal RequestCreator(string path)
        {
            this.path = path;
        }

        // Nothing is drawn, so the size an image is decoded at changes nothing on the device.
        public RequestCreator Resize(int targetWidth, int targetHeight) => this;

        public void Into(ImageView target) => target.SetImageDrawable(Drawable.CreateFromPath(path));
    }
}
