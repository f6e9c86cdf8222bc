// Stand-in for the app store's in-app purchases. There is no store and no payment here: every
// purchase answers unpaid, unless a test's own call has said that the product pays.
using System;
using System.Collections.Generic;

public static class AppStore
{
    private static readonly HashSet<string> paying = new HashSet<string>();

    /// <summary>For tests only.</summary>
    public static void PayForTest(string productId)
    {
        paying.Add(productId);
    }

    public static void Purchase(string productId, Action<string, bool> answer)
    {
        bool paid = paying.Contains(productId);
        Console.WriteLine("store: " + productId + (paid ? " paid" : " unpaid"));
        answer(productId, paid);
    }
}
