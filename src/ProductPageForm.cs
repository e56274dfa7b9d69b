/*
 * Shows one product's name, count and checked modifiers, taking the id, count and modifier list
 * from the starting intent and the name from the catalogue file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Newtonsoft.Json;

namespace DeliveryMobile
{
    /// <summary>
    /// The product of paramProductId with its count (paramCount) and its checked modifiers
    /// (paramModifierExList).
    /// </summary>
    [Activity(Label = "Товар", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProductPageForm : Activity
    {
        /// <summary>
        /// OnCreate is async void so the catalogue read runs off the UI thread. The name is filled
        /// in only after that await, once the rest of the screen is already set.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.product_page);

            // Guid.Parse throws when paramProductId is missing or malformed.
            Guid productId = Guid.Parse(Intent.GetStringExtra("paramProductId"));
            // A missing extra is parsed as the JSON literal null, which gives a null list instead
            // of an error.
            List<ModifierEx> modifierExList = JsonConvert.DeserializeObject<List<ModifierEx>>(Intent.GetStringExtra("paramModifierExList") ?? "null");

            FindViewById<TextView>(Resource.Id.lblCount).Text = $"Количество: {Intent.GetIntExtra("paramCount", 1)}";
            FindViewById<TextView>(Resource.Id.lblModifiers).Text = string.Join(", ", modifierExList?.Where(x => x.IsChecked).Select(x => x.Modifier.Name) ?? Enumerable.Empty<string>());

            Product product = (await DatabaseHelper.GetProductListByDepatmentAsync()).Find(x => x.Id == productId);
            // An id that is not in the catalogue leaves the name label without text.
            FindViewById<TextView>(Resource.Id.lblName).Text = product?.Name;
        }
    }
}
