/*
 * Draws one VIP tier and handles taps on it. Init keeps the VipUIControl for Clickme, so Init has
 * to run first. The tier saved under "currentvip" shows a Collect or Collected label, chosen by
 * checkVip, and every other tier shows its price. Clickme either grants daily gems and calls Init
 * again to redraw, or starts a purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Globalization;

public class ItemVipUi : MonoBehaviour
{
	public Image img;
	public TextMeshProUGUI TextPrice;
	public VipInfo vipinfo;
	public float price;

	private VipUIControl vip;

	public void Init(Sprite spr, VipUIControl v)
	{
		img.sprite = spr;
		vip = v;
		if (PlayerPrefs.GetInt("currentvip") == vipinfo.idVip)
		{
            v.img.init(transform);
			if (v.checkVip(vipinfo))
				TextPrice.text = "<size=25>Collect</size>\n" + vipinfo.countGemDaily + "<sprite=1>";
			else
				TextPrice.text = "Collected";
		}
		else
		{
			// TextMeshPro rich-text tags size the words, so price 4.99 shows "Purchase" above
			// "4.99$ /month".
			TextPrice.text = "<size=25>Purchase</size>\n" + price + "$ <size=20>/month</size>";
		}
	}

	public void Clickme()
	{
		AudioControl.Instance.OnButton(0);
		if (PlayerPrefs.GetInt("currentvip") == vipinfo.idVip)
		{
			if (vip.checkVip(vipinfo))
			{
				MenuControl.Instance.Gem = PlayerPrefs.GetFloat("gem") + (vipinfo.countGemDaily);
				MenuControl.Instance.ShowNormalItemShop(1, vipinfo.countGemDaily);
				// This stores the claim time as a DateTime string in the invariant culture. Init then
				// redraws the label from the new state.
				PlayerPrefs.SetString("getvipdaily", DateTime.Now.ToString(CultureInfo.InvariantCulture));
				Init(img.sprite, vip);
			}
		}
		else
		{
			// The product id is "vippack" + idVip + "1", so idVip 2 gives "vippack21".
			IapControl.Instance.BuyProductID("vippack"+ vipinfo.idVip + "1");
		}
	}
}
