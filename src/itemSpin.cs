/*
 * One slot on a spin wheel. Start shows spn.Itemspr[idItem] and "+count", and HitMe grants count
 * of the matching resource. idItem 0 to 5 stands for gems, stamina, attack, defense and health
 * power-ups, and autoplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemSpin : MonoBehaviour
{
	public Image img;
	public Text t;
	public int count;
	public int idItem;
	public SpinControl spn;

	private void Start()
	{
		img.sprite = spn.Itemspr[idItem];
		// An idItem outside 0 to 5 keeps the text it already had.
		switch (idItem)
		{
			case 0:
				t.text = "+" + count;
				break;
			case 1:
				t.text = "+" + count;
				break;
			case 2:
				t.text = "+" + count;
				break;
			case 3:
				t.text = "+" + count;
				break;
			case 4:
				t.text = "+" + count;
				break;
			case 5:
				t.text = "+" + count;
				break;
		}
	}

	public void HitMe()
	{
		// The popup index is idItem + 1, which lines up with the daily bonus types: idItem 0
		// (gems) shows as type 1. Gold, type 0, has no slot here.
		MenuControl.Instance.ShowNormalItemShop(idItem + 1, count);
		switch (idItem)
		{
			case 0:
				MenuControl.Instance.Gem = PlayerPrefs.GetFloat("gem") + count;
				break;
			case 1:
				StaminaControl.Instance.changeStamina(count,true);
				break;
			case 2:
				PlayerPrefs.SetInt("powerupAttack", PlayerPrefs.GetInt("powerupAttack") + count);
				break;
			case 3:
				PlayerPrefs.SetInt("powerupDefense", PlayerPrefs.GetInt("powerupDefense") + count);
				break;
			case 4:
				PlayerPrefs.SetInt("powerupHealths", PlayerPrefs.GetInt("powerupHealths") + count);
				break;
			case 5:
				PlayerPrefs.SetInt("autoplay", PlayerPrefs.GetInt("autoplay") + count);
				break;
		}
	}
}
