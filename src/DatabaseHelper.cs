/*
 * Every table is a whole JSON file that is read or rewritten in one go through Read and Write.
 * Both run under one shared lock, so these two helpers never overlap on a file. A missing file
 * reads as the type's default, which the list getters turn into empty lists. Write reports an
 * IOException as false instead of throwing. Photos are raw byte files named from a table, an id
 * and an index, and they are checked, saved and deleted outside that lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Newtonsoft.Json;

namespace DeliveryMobile
{
    /// <summary>
    /// The app's tables, each a JSON file in the app's files folder: basket.json, products.json (the
    /// catalogue), modifiers.json (modifier choices by product id) and loyality.json (the last
    /// loyalty result); photos under photo/.
    /// </summary>
    public static class DatabaseHelper
    {
        private const string BasketFile = "basket.json";
        private const string ProductFile = "products.json";
        private const string ModifierFile = "modifiers.json";
        private const string LoyalityFile = "loyality.json";
        private static readonly object fileLock = new object();

        public static List<Basket> GetBasketList()
        {
            // Rows come back sorted by Order, whatever order they were stored in.
            return (Read<List<Basket>>(BasketFile) ?? new List<Basket>()).OrderBy(x => x.Order).ToList();
        }

        public static Task<List<Basket>> GetBasketListAsync()
        {
            // The whole read and sort run on a pool thread, off the caller's thread.
            return Task.Run(GetBasketList);
        }

        /// <summary>
        /// Stores the product rows of the list; footer and suggestion rows belong to the screen.
        /// </summary>
        public static bool SaveBasket(List<Basket> basketList)
        {
            // The result is Write's, which is false when an IOException stopped the write.
            return Write(BasketFile, basketList.Where(x => x.ItemType == BasketItemType.Product).ToList());
        }

        public static void ClearBasket()
        {
            // This writes an empty list rather than deleting the file, so the next read gives an
            // empty list. Write's result is ignored.
            Write(BasketFile, new List<Basket>());
        }

        public static List<ModifierEx> GetModifierExList(Guid productId)
        {
            // The whole dictionary is read on every call. A missing file and an unknown product id
            // both give null.
            return Read<Dictionary<Guid, List<ModifierEx>>>(ModifierFile)?.GetValueOrDefault(productId);
        }

        public static Task<List<Product>> GetProductListByDepatmentAsync()
        {
            return Task.Run(() => Read<List<Product>>(ProductFile) ?? new List<Product>());
        }

        public static OrderLoyality GetOrderLoyality()
        {
            return Read<OrderLoyality>(LoyalityFile);
        }

        /// <summary>
        /// Stores the loyalty result; a null result drops the stored one.
        /// </summary>
        public static void SaveOrderLoyality(ApiDeliveryWorker.CheckinAndCheckCreateOrderResult response)
        {
            if (response == null)
            {
                // File.Delete does nothing when the file is already gone, so clearing twice is
                // harmless.
                File.Delete(FilePath(LoyalityFile));
                return;
            }
            Write(LoyalityFile, new OrderLoyality { Response = response });
        }

        public static string GetPhotoFileName(string table, Guid id, int index)
        {
            // For example, table productList, an id and index 0 give
            // <files>/photo/productList_<id>_0.png, with the Guid in its default hyphenated form.
            return FilePath(Path.Combine("photo", $"{table}_{id}_{index}.png"));
        }

        public static bool CheckPhoto(string fileName)
        {
            return File.Exists(fileName);
        }

        public static void SavePhoto(string fileName, byte[] data)
        {
            // The photo folder is created on the first save; CreateDirectory does nothing when it
            // already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllBytes(fileName, data);
        }

        internal static T Read<T>(string name)
        {
            lock (fileLock)
            {
                string fileName = FilePath(name);
                // A file that holds invalid JSON makes Json.NET throw out of Read.
                return File.Exists(fileName) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(fileName)) : default;
            }
        }

        internal static bool Write(string name, object value)
        {
            lock (fileLock)
            {
                try
                {
                    // Only IOException is caught; other failures, such as
                    // UnauthorizedAccessException, still throw.
                    File.WriteAllText(FilePath(name), JsonConvert.SerializeObject(value, Formatting.Indented));
                    return true;
                }
                catch (IOException)
                {
                    return false;
                }
            }
        }

        private static string FilePath(string name)
        {
            // Application.Context is the app-wide context, so none of these helpers needs an
            // activity.
            return Path.Combine(Application.Context.FilesDir.AbsolutePath, name);
        }

        public class OrderLoyality
        {
            public ApiDeliveryWorker.CheckinAndCheckCreateOrderResult Response { get; set; }
        }
    }
}
