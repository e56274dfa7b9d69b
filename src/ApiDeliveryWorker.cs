/*
 * Every call goes through ExecuteAsync, which builds a RestClient for AppSettings.ServerUrl with a
 * 10-second timeout and turns any unsuccessful response into an HttpRequestException. The loyalty
 * and login calls serialize an anonymous object to a JSON string body and read the reply with
 * Json.NET, while the photo call hands back the body bytes as they are. The nested classes give
 * the shape of the loyalty reply, and Json.NET matches them by property name, so a renamed
 * property is simply left at its default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;

namespace DeliveryMobile
{
    /// <summary>
    /// Talks to the delivery server at AppSettings.ServerUrl. A server that can't be reached, or
    /// that refuses, makes the call throw.
    /// </summary>
    public static class ApiDeliveryWorker
    {
        /// <summary>
        /// The loyalty (discounts, bonuses, programs) and delivery price of the basket's products.
        /// </summary>
        public static async Task<CheckinAndCheckCreateOrderResult> CheckinAndCheckCreateOrderAsync(List<Basket> basketList, string promoCode, string phone)
        {
            // Each row sends only its product code, count and sum. Select is lazy, so a row with a
            // null Product throws while the body is being serialized, not here.
            var order = new
            {
                Items = basketList.Select(x => new { x.Product.Code, x.Count, x.Sum }),
                PromoCode = promoCode,
                Phone = phone
            };
            RestResponse response = await ExecuteAsync(new RestRequest("loyalty", Method.Post).AddStringBody(JsonConvert.SerializeObject(order), DataFormat.Json));
            // Fields that are missing from the reply stay null or zero in the result.
            return JsonConvert.DeserializeObject<CheckinAndCheckCreateOrderResult>(response.Content);
        }

        /// <summary>
        /// The image of a product or sticker.
        /// </summary>
        public static async Task<byte[]> GetPhotoAsync(Guid id)
        {
            // RawBytes is the whole response body, and the caller decides how to store or decode
            // it.
            return (await ExecuteAsync(new RestRequest($"photo/{id}"))).RawBytes;
        }

        /// <summary>
        /// Signs the phone in to the bonus system; gives the phone with its country code.
        /// </summary>
        public static async Task<string> LoginAsync(string phone)
        {
            RestResponse response = await ExecuteAsync(new RestRequest("login", Method.Post).AddStringBody(JsonConvert.SerializeObject(new { Phone = phone }), DataFormat.Json));
            // The template object only gives the reply's shape; a reply without PhoneFull gives
            // null.
            return JsonConvert.DeserializeAnonymousType(response.Content, new { PhoneFull = string.Empty }).PhoneFull;
        }

        /// <summary>
        /// Each request gets its own client, which is disposed afterwards, so no connection state
        /// is kept between calls. Both a transport error and a non-success HTTP status end in the
        /// throw below.
        /// </summary>
        private static async Task<RestResponse> ExecuteAsync(RestRequest request)
        {
            using var client = new RestClient(new RestClientOptions(AppSettings.ServerUrl) { Timeout = TimeSpan.FromSeconds(10) });
            RestResponse response = await client.ExecuteAsync(request);
            if (!response.IsSuccessful)
            {
                // ErrorMessage is used when present; otherwise the body is used, so a refusal
                // carries the server's text. ErrorException, when set, becomes the inner
                // exception.
                throw new HttpRequestException(response.ErrorMessage ?? response.Content, response.ErrorException);
            }
            return response;
        }

        /// <summary>
        /// Either half stays null when the reply leaves it out.
        /// </summary>
        public class CheckinAndCheckCreateOrderResult
        {
            public CheckinResult CheckinResult { get; set; }
            public CheckCreateOrderResult CheckCreateOrderResult { get; set; }
        }

        public class CheckinResult
        {
            public List<Bonus.AvailablePayment> AvailablePaymentList { get; set; }
            public decimal DiscountSum { get; set; }
            public string PromoCode { get; set; }
            public decimal DiscountSumByPromoCode { get; set; }
            public LoyaltyResult LoyaltyResult { get; set; }
        }

        public class LoyaltyResult
        {
            public List<Bonus.LoyaltyProgramResult> ProgramResults { get; set; }
        }

        public class CheckCreateOrderResult
        {
            public DeliveryServiceProductInfo DeliveryServiceProductInfo { get; set; }
        }

        public class DeliveryServiceProductInfo
        {
            public decimal ProductSum { get; set; }
        }

        public static class Bonus
        {
            public class AvailablePayment
            {
                public string Name { get; set; }
                public decimal MaxSum { get; set; }
            }

            public class LoyaltyProgramResult
            {
                public Guid ProgramId { get; set; }
                /// <summary>
                /// FreeProducts and Upsales identify products by code strings, not by Guid.
                /// </summary>
                public List<FreeProductsGroup> FreeProducts { get; set; }
                public List<Upsale> Upsales { get; set; }
            }

            public class FreeProductsGroup
            {
                public List<string> ProductCodes { get; set; }
                public Guid SourceActionId { get; set; }
            }

            public class Upsale
            {
                public List<string> ProductCodes { get; set; }
                public Guid SourceActionId { get; set; }
            }
        }
    }
}
