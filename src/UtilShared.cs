/*
 * Small stateless helpers for changing case, serializing to JSON, rounding down and checking for
 * non-empty strings.
 */
using System;
using Newtonsoft.Json;

namespace DeliveryMobile
{
    public static class UtilShared
    {
        public static string ToUpper(string text, bool isUpper)
        {
            return isUpper ? text?.ToUpper() : text;
        }

        public static string Serialized(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// Rounds down to the given decimal places: 12.349 at 2 gives 12.34.
        /// </summary>
        public static decimal RoundFloor(decimal value, int decimalPlaces)
        {
            // Math.Pow works in double before the cast. Floor moves toward negative infinity, so
            // −12.341 at 2 becomes −1234.1, then −1235, then −12.35.
            decimal factor = (decimal)Math.Pow(10, decimalPlaces);
            return Math.Floor(value * factor) / factor;
        }

        public static bool IsNotNull(string text)
        {
            return !string.IsNullOrEmpty(text);
        }
    }
}
