using UnityEngine;

public class IapControl : MonoBehaviour
{
    public static IapControl Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void BuyProductID(string productId)
    {
        AppStore.Purchase(productId, OnPurchase);
    }

    /// <summary>
    /// A paid VIP pack, "vippack" + idVip + "1", makes idVip the current VIP. An unpaid answer
    /// changes nothing.
    /// </summary>
    private void OnPurchase(string productId, bool paid)
    {
        if (paid && productId.StartsWith("vippack"))
        {
            PlayerPrefs.SetInt("currentvip", int.Parse(productId.Substring(7, productId.Length - 8)));
        }
    }
}
