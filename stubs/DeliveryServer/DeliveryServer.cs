// Stand-in of the delivery server: a small HTTP server on 127.0.0.1 that computes from what it
// receives and from the rules it is started with (see rules.json beside it).
//   POST /loyalty {Items: [{Code, Count, Sum}], PromoCode, Phone} -> the order's loyalty result
//   GET  /photo/{id}  -> a blank placeholder image for an id in the rules' Photos, else 404
//   POST /login {Phone} -> {PhoneFull} for a phone of PhoneLength digits, else 400 (no SMS)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DeliveryServer
{
    public sealed class Server : IDisposable
    {
        // A 1 × 1 white PNG.
        private static readonly byte[] Placeholder = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");

        private readonly HttpListener listener = new HttpListener();
        private readonly Rules rules;

        private Server(Rules rules)
        {
            this.rules = rules;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Serve);
        }

        public string Url { get; }

        /// <summary>Starts the server on a free loopback port with the rules given as JSON.</summary>
        public static Server Start(string rulesJson) => new Server(JsonConvert.DeserializeObject<Rules>(rulesJson));

        public void Dispose() => listener.Close();

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                using HttpListenerResponse response = context.Response;
                string path = context.Request.Url.AbsolutePath.Trim('/');
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                (int status, byte[] content, string type) = path switch
                {
                    "loyalty" => Json(200, Loyalty(JObject.Parse(body))),
                    "login" => Login((string)JObject.Parse(body)["Phone"]),
                    _ when path.StartsWith("photo/") && rules.Photos.Contains(path.Substring(6)) => (200, Placeholder, "image/png"),
                    _ => Json(404, new { Message = "Not found" })
                };
                response.StatusCode = status;
                response.ContentType = type;
                await response.OutputStream.WriteAsync(content);
            }
        }

        private static (int, byte[], string) Json(int status, object value) =>
            (status, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), "application/json");

        private object Loyalty(JObject order)
        {
            decimal sum = order["Items"].Sum(x => (decimal)x["Sum"]);
            string promoCode = (string)order["PromoCode"];
            bool isKnownCode = promoCode != null && rules.PromoCodes.ContainsKey(promoCode);
            decimal discountByPromoCode = isKnownCode ? sum * rules.PromoCodes[promoCode] / 100 : 0;
            decimal discount = sum * rules.DiscountPercent / 100 + discountByPromoCode;
            var payments = string.IsNullOrEmpty((string)order["Phone"])
                ? new object[0]
                : new object[] { new { Name = "Бонусы", MaxSum = Math.Min(rules.BonusBalance, sum - discount) } };
            return new
            {
                CheckinResult = new
                {
                    AvailablePaymentList = payments,
                    DiscountSum = discount,
                    PromoCode = isKnownCode ? promoCode : null,
                    DiscountSumByPromoCode = discountByPromoCode,
                    LoyaltyResult = new { ProgramResults = rules.Programs.Where(x => sum >= x.MinSum).Select(x => new { x.ProgramId, x.FreeProducts, x.Upsales }) }
                },
                CheckCreateOrderResult = new { DeliveryServiceProductInfo = new { ProductSum = rules.DeliveryPrice } }
            };
        }

        private (int, byte[], string) Login(string phone) =>
            phone != null && phone.Length == rules.PhoneLength && phone.All(char.IsDigit)
                ? Json(200, new { PhoneFull = "+" + rules.CountryCode + phone })
                : Json(400, new { Message = $"A phone has {rules.PhoneLength} digits" });

        private sealed class Rules
        {
            public decimal DiscountPercent { get; set; }
            public Dictionary<string, decimal> PromoCodes { get; set; } = new Dictionary<string, decimal>();
            public decimal DeliveryPrice { get; set; }
            public decimal BonusBalance { get; set; }
            public List<Program> Programs { get; set; } = new List<Program>();
            public List<string> Photos { get; set; } = new List<string>();
            public string CountryCode { get; set; }
            public int PhoneLength { get; set; }
        }

        private sealed class Program
        {
            public string ProgramId { get; set; }
            public decimal MinSum { get; set; }
            public List<Group> FreeProducts { get; set; }
            public List<Group> Upsales { get; set; }
        }

        private sealed class Group
        {
            public List<string> ProductCodes { get; set; }
            public string SourceActionId { get; set; }
        }
    }
}
