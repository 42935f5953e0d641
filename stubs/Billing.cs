// Stand-in for the store's billing service. No purchase reaches a store: every request is answered
// unpaid. Only code among the tests sets Answer to say otherwise.
using System;

namespace Billing
{
    public static class BillingService
    {
        public static Func<string, bool> Answer = productId => false;

        public static void Purchase(string productId, Action<string, bool> onResult)
        {
            bool paid = Answer(productId);
            Console.WriteLine("[Billing] " + productId + (paid ? ": paid" : ": not paid"));
            onResult(productId, paid);
        }
    }
}
