/*
 * Fills one reward row with a sprite, a name and a short count. GetString here rounds amounts
 * below 10000 to two decimals instead of cutting them, so 1234.567 shows "1234.57". Larger amounts
 * get K, M, B or T as in the daily bonus cell.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemRewardShop : MonoBehaviour
{
	public Image img;
	public Text nameItem;
	public Text countText;
	public void Init(Sprite spr, string name, float count)
	{
		img.sprite = spr;
		nameItem.text = name;
		countText.text = GetString(count);
	}

	private string GetString(float value)
	{
		if (value < 10000)
			return System.Math.Round(value, 2).ToString();
		if (value < 1000000)
		{
			value /= 1000;
			return value.ToString("F1") + "K";
		}
		if (value < 1000000000)
		{
			value /= 1000000;
			return value.ToString("F1") + "M";
		}
		if (value < 1000000000000)
		{
			value /= 1000000000;
			return value.ToString("F1") + "B";
		}
		value /= 1000000000000;
		return value.ToString("F1") + "T";
	}
}
