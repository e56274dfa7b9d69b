using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace DeliveryMobile
{
    /// <summary>
    /// The launcher: a tab host that runs the basket as its tab's activity.
    /// </summary>
    [Activity(Label = AppConfig.ApplicationName, MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class TabHostForm : ActivityGroup
    {
        private static readonly List<UpdateImageProgress> updateImageList = new List<UpdateImageProgress>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            LocalActivityManager.StartActivity("basket", new Intent(this, typeof(BasketForm)));

            // The stored loyalty result may be for another basket: it is asked for anew.
            AppDelegate.Sender.CalculateOrderLoyality(null);
        }

        /// <summary>
        /// Fetches a photo that is not on the device yet from the server and saves it as fileName;
        /// then OnUpdateImage is raised for the item (the product whose photo or sticker it is).
        /// </summary>
        public static async void UpdateImage(UpdateImageProgress.KindImage kind, Guid itemId, Guid photoId, string fileName)
        {
            if (updateImageList.Exists(x => x.FileName == fileName))
            {
                return;
            }
            UpdateImageProgress progress = new UpdateImageProgress(kind, itemId, fileName);
            updateImageList.Add(progress);
            try
            {
                DatabaseHelper.SavePhoto(fileName, await ApiDeliveryWorker.GetPhotoAsync(photoId));
                AppDelegate.Sender.UpdateImage(kind, itemId, fileName);
            }
            catch (Exception)
            {
                // Not to be had now: the row shows without it, and asks again when it is drawn anew.
            }
            finally
            {
                updateImageList.Remove(progress);
            }
        }

        public class UpdateImageProgress
        {
            public enum KindImage
            {
                Product,
                Sticker
            }

            public UpdateImageProgress(KindImage kind, Guid itemId, string fileName)
            {
                Kind = kind;
                ItemId = itemId;
                FileName = fileName;
            }

            public KindImage Kind { get; }
            public Guid ItemId { get; }
            public string FileName { get; }
        }
    }
}
