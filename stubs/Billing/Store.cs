// Stand-in for the app store's billing service (the store that IAPScript buys from): five products with
// their price strings; a purchase is answered a second after it is asked, and always unpaid, as no
// payment can be made here. Only a test's own call to PayForTest makes the answers paid.
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
    public class PurchaseRequest
    {
        public bool Paid;
        internal float AnswerAt;

        public bool Answered { get { return Time.time >= AnswerAt; } }
    }

    public static class Store
    {
        static readonly Dictionary<string, string> Prices = new Dictionary<string, string> {
            { "noads", "$2.99" }, { "xpsmall", "$0.99" }, { "xpmedium", "$1.99" }, { "xpbig", "$3.99" }, { "xpmax", "$9.99" } };
        static bool Paying;

        public static string Price(string productId)
        {
            return Prices[productId];
        }

        public static PurchaseRequest Purchase(string productId)
        {
            PurchaseRequest request = new PurchaseRequest();
            request.Paid = Paying && Prices.ContainsKey(productId);
            request.AnswerAt = Time.time + 1f;
            return request;
        }

        public static void PayForTest(bool pay)
        {
            Paying = pay;
        }
    }
}
