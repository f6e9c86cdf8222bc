/*
 * Shows one day's cell in a daily-bonus list and grants that day's reward when the player taps it.
 * Init picks a frame sprite and label from TypeItem, then sets the collected marker by comparing
 * indexTime with the day number passed in and with the "CollectDay"+indexTime PlayerPrefs flag.
 * CollectedItem grants the reward once, and only on the day held by
 * DailyBonusControl.Instance.indextime. CollectRewarded runs the same checks, then shows a
 * rewarded ad whose EndAds callback grants double amounts or two gears. Both grant paths set the
 * flag to 1, switch the marker to collectedSpr[1] and then call DailyBonusButton.Instance.Check.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ItemDailyBonusControl : MonoBehaviour
{
	public Text TimeText;
	public Text CountItem;
	public Image ImgItem;
	public Image khung;
	public Image collectedImg;
	/// <summary>
	/// Indexed by TypeItem in Init, so it needs an entry for every TypeItem value in use.
	/// </summary>
	public Sprite[] itemSpr;
	/// <summary>
	/// Init reads indexes 0 to 3, so at least four sprites are needed.
	/// </summary>
	public Sprite[] khungSpr;
	/// <summary>
	/// Index 0 marks a past day that was not claimed, and index 1 marks a claimed day.
	/// </summary>
	public Sprite[] collectedSpr;
	/// <summary>
	/// Selects the reward and its label in Init, CollectedItem and EndAds; the cases cover 0 to 19.
	/// </summary>
	public int TypeItem;
	public int count;
	/// <summary>
	/// The day this cell stands for; it is compared with the current day and used in the
	/// PlayerPrefs flag key.
	/// </summary>
	public int indexTime;
	public GameObject CollectItem;

	/// <summary>
	/// TimeCurr is the current day number; it decides whether the marker is hidden, shown as missed
	/// or shown as claimed.
	/// </summary>
	public void Init(int TimeCurr)
	{
		// For example, indexTime 3 gives "DAY 3".
		TimeText.text = "DAY " + indexTime;
		switch (TypeItem)
		{
			case 0:
				khung.sprite = khungSpr[0];
				// GetString shortens large amounts, so count 25000 shows as "x25.0K".
				CountItem.text = "x" + GetString(count);
				break;
			case 1:
				khung.sprite = khungSpr[1];
				CountItem.text = "x" + GetString(count);
				break;
			case 2:
				khung.sprite = khungSpr[2];
				CountItem.text = "x" + GetString(count);
				break;
			case 3:
				// Types 3 to 6 share the fourth frame and add " Item" after the amount.
				khung.sprite = khungSpr[3];
				CountItem.text = "x" + GetString(count) + " Item";
				break;
			case 4:
				khung.sprite = khungSpr[3];
				CountItem.text = "x" + GetString(count) + " Item";
				break;
			case 5:
				khung.sprite = khungSpr[3];
				CountItem.text = "x" + GetString(count) + " Item";
				break;
			case 6:
				khung.sprite = khungSpr[3];
				CountItem.text = "x" + GetString(count) + " Item";
				break;
			case 7:
				khung.sprite = khungSpr[0];
				// The list and index named here are the same ones CollectedItem passes to
				// CreateGear for this case, so the label matches the gear that is granted.
				CountItem.text = "1 " + CreateGearControl.Instance.ListNameHelmet[5];
				break;
			case 8:
				khung.sprite = khungSpr[0];
				CountItem.text = "1 " + CreateGearControl.Instance.ListNameWeapon[5];
				break;
			case 9:
				CountItem.text = CreateGearControl.Instance.ListNameBody[5] + " + 10k coins + 5 Items";
				break;
			case 10:
				khung.sprite = khungSpr[0];
				CountItem.text = "1 " + CreateGearControl.Instance.ListNameRing[5];
				break;
			case 11:
				CountItem.text = CreateGearControl.Instance.ListNameBody[8] + " + 150 gems";
				break;
			case 12:
				khung.sprite = khungSpr[3];
				CountItem.text = "1 " + CreateGearControl.Instance.ListNameWeapon[8];
				break;
			case 13:
				khung.sprite = khungSpr[3];
				CountItem.text = "1 " + CreateGearControl.Instance.ListNameRing[8];
				break;
			case 14:
				CountItem.text = "Phantom Wing + 100 stamina + 5 auto play";
				break;
			case 15:
				khung.sprite = khungSpr[3];
				CountItem.text = "1 " + CreateGearControl.Instance.ListNameHelmet[8];
				break;
			case 16:
				CountItem.text = CreateGearControl.Instance.ListNameHelmet[13] + " + 100 gems";
				break;
			case 17:
				CountItem.text = CreateGearControl.Instance.ListNameBody[13] + " + 5 Items";
				break;
			case 18:
				khung.sprite = khungSpr[2];
				CountItem.text = CreateGearControl.Instance.ListNameRing[13];
				break;
			case 19:
				khung.sprite = khungSpr[2];
				CountItem.text = CreateGearControl.Instance.ListNameWeapon[13];
				break;
			default:
				break;
		}

		ImgItem.sprite = itemSpr[TypeItem];
		// For TimeCurr 4, an unclaimed day 2 shows collectedSpr[0], a claimed day 4 shows
		// collectedSpr[1], and an unclaimed day 4 or any day 5 hides the marker.
		if (indexTime < TimeCurr)
		{
			CollectItem.SetActive(true);
			// PlayerPrefs.GetInt returns 0 for a missing key, so a day never written counts as
			// unclaimed.
			if (PlayerPrefs.GetInt("CollectDay" + indexTime) == 0)
			{
				collectedImg.sprite = collectedSpr[0];
				// SetNativeSize resizes the image to the new sprite, because the two marker
				// sprites may differ in size.
				collectedImg.SetNativeSize();
			}
			else
			{
				collectedImg.sprite = collectedSpr[1];
				collectedImg.SetNativeSize();
			}
		}
		else if (indexTime == TimeCurr)
		{
			if (PlayerPrefs.GetInt("CollectDay" + indexTime) != 0)
			{
				CollectItem.SetActive(true);
				collectedImg.sprite = collectedSpr[1];
				collectedImg.SetNativeSize();
			}
			else
				CollectItem.SetActive(false);
		}
		else CollectItem.SetActive(false);
	}

	/// <summary>
	/// Taps on a day other than DailyBonusControl.Instance.indextime only show notiEndless.Init(8).
	/// A repeat tap on an already claimed current day plays the sound and does nothing else.
	/// </summary>
	public void CollectedItem()
	{
		if (indexTime == DailyBonusControl.Instance.indextime)
		{
			GearBase gear = null;
			AudioControl.Instance.OnButton(0);
			if (PlayerPrefs.GetInt("CollectDay" + indexTime) == 0)
			{
				switch (TypeItem)
				{
					case 0:
						// The new total is built from the stored "gold" value, not from the Gold
						// property's current value.
						MenuControl.Instance.Gold = PlayerPrefs.GetFloat("gold") + count;
						// The first argument equals TypeItem for cases 0 to 6, so the popup shows
						// the same resource that was granted.
						MenuControl.Instance.ShowNormalItemShop(0, count);
						break;
					case 1:
						MenuControl.Instance.Gem = PlayerPrefs.GetFloat("gem") + count;
						MenuControl.Instance.ShowNormalItemShop(1, count);
						break;
					case 2:
						StaminaControl.Instance.changeStamina(count, true);
						MenuControl.Instance.ShowNormalItemShop(2, count);
						break;
					case 3:
						// Power-ups are plain int counters in PlayerPrefs, raised here by count.
						PlayerPrefs.SetInt("powerupAttack", PlayerPrefs.GetInt("powerupAttack") + count);
						MenuControl.Instance.ShowNormalItemShop(3, count);
						break;
					case 4:
						PlayerPrefs.SetInt("powerupDefense", PlayerPrefs.GetInt("powerupDefense") + count);
						MenuControl.Instance.ShowNormalItemShop(4, count);
						break;
					case 5:
						PlayerPrefs.SetInt("powerupHealths", PlayerPrefs.GetInt("powerupHealths") + count);
						MenuControl.Instance.ShowNormalItemShop(5, count);
						break;
					case 6:
						PlayerPrefs.SetInt("autoplay", PlayerPrefs.GetInt("autoplay") + count);
						MenuControl.Instance.ShowNormalItemShop(6, count);
						break;
					case 7:
						// In cases 7 to 19, the first CreateGear argument is the name-list index
						// Init uses (5, 8, 13, or 0 for case 14). The second argument pairs with
						// the list: 0 with the weapon list, 1 with helmets, 2 with bodies and 3
						// with rings.
						gear = CreateGearControl.Instance.CreateGear(5, 1, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.showInventory(gear,count);
						break;
					case 8:
						gear = CreateGearControl.Instance.CreateGear(5, 0, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.showInventory(gear, count);
						break;
					case 9:
						gear = CreateGearControl.Instance.CreateGear(5, 2, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.Gold = PlayerPrefs.GetFloat("gold") + 10000;
						PlayerPrefs.SetInt("powerupAttack", PlayerPrefs.GetInt("powerupAttack") + 5);
						// The float array holds one amount per entry of the int array, then one
						// amount per gear. Here 10000 and 5 go with indexes 0 and 3, and 1 goes
						// with the single gear.
						MenuControl.Instance.ShowAll(new int[] {0, 3 }, new GearBase[] {gear }, new float[] {10000,5,1 });
						break;
					case 10:
						gear = CreateGearControl.Instance.CreateGear(5, 3, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.showInventory(gear, count);
						break;
					case 11:
						gear = CreateGearControl.Instance.CreateGear(8, 2, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.Gem = PlayerPrefs.GetFloat("gem") + 150;
						MenuControl.Instance.ShowAll(new int[] { 1 }, new GearBase[] { gear }, new float[] { 150, 1 });
						break;
					case 12:
						gear = CreateGearControl.Instance.CreateGear(8, 0, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.showInventory(gear, count);
						break;
					case 13:
						gear = CreateGearControl.Instance.CreateGear(8, 3, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.showInventory(gear, count);
						break;
					case 14:
						gear = CreateGearControl.Instance.CreateGear(0, 4, 101, 0);
						AddGearControl.AddGear(gear);
						StaminaControl.Instance.changeStamina(100,true);
						PlayerPrefs.SetInt("autoplay", PlayerPrefs.GetInt("autoplay") + 5);
						MenuControl.Instance.ShowAll(new int[] { 2,6 }, new GearBase[] { gear }, new float[] { 100,5, 1 });
						break;
					case 15:
						gear = CreateGearControl.Instance.CreateGear(8, 1, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.showInventory(gear, count);
						break;
					case 16:
						gear = CreateGearControl.Instance.CreateGear(13, 1, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.Gem = PlayerPrefs.GetFloat("gem") + 100;
						MenuControl.Instance.ShowAll(new int[] { 1 }, new GearBase[] { gear }, new float[] { 100 ,1});
						break;
					case 17:
						gear = CreateGearControl.Instance.CreateGear(13, 2, 101, 0);
						AddGearControl.AddGear(gear);
						PlayerPrefs.SetInt("powerupAttack", PlayerPrefs.GetInt("powerupAttack") + 5);
						MenuControl.Instance.ShowAll(new int[] { 3 }, new GearBase[] { gear }, new float[] { 5 ,1});
						break;
					case 18:
						gear = CreateGearControl.Instance.CreateGear(13, 3, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.showInventory(gear, count);
						break;
					case 19:
						gear = CreateGearControl.Instance.CreateGear(13, 0, 101, 0);
						AddGearControl.AddGear(gear);
						MenuControl.Instance.showInventory(gear, count);
						break;
					default:
						break;
				}
				// The flag is written only after the grant. Once set, later taps skip the grant
				// and Init shows collectedSpr[1] for this day.
				PlayerPrefs.SetInt("CollectDay" + indexTime, 1);
				CollectItem.SetActive(true);
				collectedImg.sprite = collectedSpr[1];
				collectedImg.SetNativeSize();
				// This runs after the flag is written, so the button sees the claimed state.
				DailyBonusButton.Instance.Check();
			}
		}
		else
		{
			MenuControl.Instance.notiEndless.Init(8);
		}
	}

	/// <summary>
	/// The same-day and unclaimed checks run here, before the ad, because EndAds grants without
	/// checking again.
	/// </summary>
	public void CollectRewarded()
	{
		if (indexTime == DailyBonusControl.Instance.indextime)
		{
			if (PlayerPrefs.GetInt("CollectDay" + indexTime) == 0)
			{
				// EndAds is handed over as the callback, and the grant happens there rather than
				// here.
				AdsControl.Instance.ShowReward(EndAds, null);
				AudioControl.Instance.OnButton(0);
			}
			else
			{
				// Unlike CollectedItem, a tap on an already claimed day shows notiEndless.Init(8).
				MenuControl.Instance.notiEndless.Init(8);
			}

		}
		else
		{
			MenuControl.Instance.notiEndless.Init(8);
		}
	}

	/// <summary>
	/// Grants twice the reward. Cases 0 to 6 add count*2, and cases 7 to 19 create the gear twice
	/// and double any gold, gem, stamina or counter extras. It then sets the flag and marker the
	/// same way CollectedItem does.
	/// </summary>
	void EndAds()
	{
		// Two slots, one per copy of the gear; cases 0 to 6 leave both empty.
		GearBase[] gear = new GearBase[2];
		// The ad event is logged before any reward is given.
		FireBaseControl.Instance.LogEventAds("x2_daily_bonus");
		switch (TypeItem)
		{
			case 0:
				// For count 500, stored gold rises by 1000 and the popup shows 1000.
				MenuControl.Instance.Gold = PlayerPrefs.GetFloat("gold") + count*2;
				MenuControl.Instance.ShowNormalItemShop(0, count*2);
				break;
			case 1:
				MenuControl.Instance.Gem = PlayerPrefs.GetFloat("gem") + count*2;
				MenuControl.Instance.ShowNormalItemShop(1, count*2);
				break;
			case 2:
				StaminaControl.Instance.changeStamina(count*2, true);
				MenuControl.Instance.ShowNormalItemShop(2, count*2);
				break;
			case 3:
				PlayerPrefs.SetInt("powerupAttack", PlayerPrefs.GetInt("powerupAttack") + count*2);
				MenuControl.Instance.ShowNormalItemShop(3, count*2);
				break;
			case 4:
				PlayerPrefs.SetInt("powerupDefense", PlayerPrefs.GetInt("powerupDefense") + count*2);
				MenuControl.Instance.ShowNormalItemShop(4, count*2);
				break;
			case 5:
				PlayerPrefs.SetInt("powerupHealths", PlayerPrefs.GetInt("powerupHealths") + count*2);
				MenuControl.Instance.ShowNormalItemShop(5, count*2);
				break;
			case 6:
				PlayerPrefs.SetInt("autoplay", PlayerPrefs.GetInt("autoplay") + count*2);
				MenuControl.Instance.ShowNormalItemShop(6, count*2);
				break;
			case 7:
				gear[0] = CreateGearControl.Instance.CreateGear(5, 1, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(5, 1, 101, 0);
				AddGearControl.AddGear(gear[1]);
				// One amount of 1 for each of the two gears.
				MenuControl.Instance.ShowAllInventory(gear, new float[] { 1, 1 });
				break;
			case 8:
				gear[0] = CreateGearControl.Instance.CreateGear(5, 0, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(5, 0, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.ShowAllInventory(gear, new float[] { 1, 1 });
				break;
			case 9:
				gear[0] = CreateGearControl.Instance.CreateGear(5, 2, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(5, 2, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.Gold = PlayerPrefs.GetFloat("gold") + 20000;
				PlayerPrefs.SetInt("powerupAttack", PlayerPrefs.GetInt("powerupAttack") + 10);
				// The amounts are 20000 and 10 for indexes 0 and 3, then 1 for each of the two
				// gears.
				MenuControl.Instance.ShowAll(new int[] { 0, 3 }, gear, new float[] { 20000, 10,1,1 });
				break;
			case 10:
				gear[0] = CreateGearControl.Instance.CreateGear(5, 3, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(5, 3, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.ShowAllInventory(gear, new float[] { 1, 1 });
				break;
			case 11:
				gear[0] = CreateGearControl.Instance.CreateGear(8, 2, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(8, 2, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.Gem = PlayerPrefs.GetFloat("gem") + 300;
				// 300 goes with index 1 (gems), then 1 for each of the two gears.
				MenuControl.Instance.ShowAll(new int[] { 1 }, gear, new float[] { 300,1,1 });
				break;
			case 12:
				gear[0] = CreateGearControl.Instance.CreateGear(8, 0, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(8, 0, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.ShowAllInventory(gear, new float[] { 1, 1 });
				break;
			case 13:
				gear[0] = CreateGearControl.Instance.CreateGear(8, 3, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(8, 3, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.ShowAllInventory(gear, new float[] { 1, 1 });
				break;
			case 14:
				gear[0] = CreateGearControl.Instance.CreateGear(0, 4, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(0, 4, 101, 0);
				AddGearControl.AddGear(gear[1]);
				StaminaControl.Instance.changeStamina(200, true);
				PlayerPrefs.SetInt("autoplay", PlayerPrefs.GetInt("autoplay") + 10);
				// 200 stamina and 10 autoplay go with indexes 2 and 6, then 1 for each gear.
				MenuControl.Instance.ShowAll(new int[] { 2,6 }, gear, new float[] { 200,10, 1,1 });
				break;
			case 15:
				gear[0] = CreateGearControl.Instance.CreateGear(8, 1, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(8, 1, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.ShowAllInventory(gear, new float[] { 1, 1 });
				break;
			case 16:
				gear[0] = CreateGearControl.Instance.CreateGear(13, 1, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(13, 1, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.Gem = PlayerPrefs.GetFloat("gem") + 200;
				MenuControl.Instance.ShowAll(new int[] { 1 }, gear, new float[] { 200,1,1 });
				break;
			case 17:
				gear[0] = CreateGearControl.Instance.CreateGear(13, 2, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(13, 2, 101, 0);
				AddGearControl.AddGear(gear[1]);
				PlayerPrefs.SetInt("powerupAttack", PlayerPrefs.GetInt("powerupAttack") + 10);
				MenuControl.Instance.ShowAll(new int[] { 3 }, gear, new float[] { 10,1,1 });
				break;
			case 18:
				gear[0] = CreateGearControl.Instance.CreateGear(13, 3, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(13, 3, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.ShowAllInventory(gear, new float[] { 1, 1 });
				break;
			case 19:
				gear[0] = CreateGearControl.Instance.CreateGear(13, 0, 101, 0);
				AddGearControl.AddGear(gear[0]);
				gear[1] = CreateGearControl.Instance.CreateGear(13, 0, 101, 0);
				AddGearControl.AddGear(gear[1]);
				MenuControl.Instance.ShowAllInventory(gear, new float[] { 1, 1 });
				break;
			default:
				break;
		}
		// The same closing steps as CollectedItem, so a day claimed through the ad also shows
		// collectedSpr[1] and blocks any later claim.
		PlayerPrefs.SetInt("CollectDay" + indexTime, 1);
		CollectItem.SetActive(true);
		collectedImg.sprite = collectedSpr[1];
		collectedImg.SetNativeSize();
		DailyBonusButton.Instance.Check();
	}

	/// <summary>
	/// Amounts below 10000 are cut to whole numbers, for example 9999.9 gives "9999". Larger
	/// amounts are divided down with one decimal: 25000 gives "25.0K" and 1500000 gives "1.5M".
	/// ToString("F1") uses the current culture, so the decimal mark can be a comma.
	/// </summary>
	private string GetString(float value)
	{
		if (value < 10000)
			return ((int)value).ToString();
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
		// Anything from 10^12 upward ends in "T"; there is no larger suffix.
		value /= 1000000000000;
		return value.ToString("F1") + "T";
	}
}
