using Android.Widget;
using Square.Picasso;

namespace DeliveryMobile
{
    public class ProductListAdapter
    {
        /// <summary>
        /// Loads a photo file into the view, resized when a width and height are given.
        /// </summary>
        public static void LoadImage(ImageView imageView, string fileName, int width, int height)
        {
            RequestCreator request = Picasso.With(imageView.Context).Load(fileName);
            if (width > 0 && height > 0)
            {
                request = request.Resize(width, height);
            }
            request.Into(imageView);
        }

        public static void LoadSticker(ImageView imageView, string fileName)
        {
            Picasso.With(imageView.Context).Load(fileName).Into(imageView);
        }
    }
}
