/*
 * Runs a button that pays 20 gems for a rewarded ad and then locks for 15 minutes. CallCheck reads
 * the stored UTC unlock time: if it has passed or is absent, it shows the reward label and allows
 * the ad. Otherwise it shows a countdown and starts the CountDown coroutine, which ticks once a
 * second until time is up. After the ad, endShowAds adds the gems, stores the new unlock time and
 * calls CallCheck to start the countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
public class FreeGemControl : MonoBehaviour
{
	private void Awake()
	{
		FreeGemControl.Instance = this;
	}
	private void Start()
	{
		this.CallCheck();
	}
	public void CallCheck()
	{
		this.level = PlayerPrefs.GetInt("levelnv");
		if (PlayerPrefs.HasKey("timeRewardedGem"))
		{
			DateTime dateTime = Convert.ToDateTime(PlayerPrefs.GetString("timeRewardedGem"), CultureInfo.InvariantCulture);
			if (DateTime.Compare(dateTime, DateTime.UtcNow) <= 0)
			{
				this.T.text = "20 <sprite=1>";
				this.canshow = true;
				return;
			}
			this.currentCountDown = dateTime.Subtract(DateTime.UtcNow).TotalSeconds;
			// Hours are always printed as 00, so 125.4 seconds left shows "00: 02: 05".
			this.T.text = "00: " + ((int)(this.currentCountDown / 60.0)).ToString("00") + ": " + ((int)(this.currentCountDown % 60.0)).ToString("00");
			// Stopping by name first keeps only one countdown running when CallCheck is called
			// again.
			base.StopCoroutine("CountDown");
			base.StartCoroutine("CountDown");
			this.canshow = false;
			return;
		}
		else
		{
			this.T.text = "20 <sprite=1>";
			this.canshow = true;
		}
	}
	private IEnumerator CountDown()
	{
		yield return new WaitForSeconds(1f);
		this.currentCountDown -= 1.0;
		if (this.currentCountDown <= 0.0)
		{
			this.T.text = "20 <sprite=1>";
			this.canshow = true;
		}
		else
		{
			this.T.text = "00: " + ((int)(this.currentCountDown / 60.0)).ToString("00") + ": " + ((int)(this.currentCountDown % 60.0)).ToString("00");
			// Each tick starts the next one, so the loop ends only when the time reaches zero.
			base.StartCoroutine("CountDown");
		}
		yield break;
	}
	public void WatchVideo()
	{
		AudioControl.Instance.OnButton(0);
		if (this.canshow)
		{
			AdsControl.Instance.ShowReward(this.endShowAds, null);
			return;
		}
		GameStatesControl.Instance.countGemClick++;
		// While locked, clicks 2, 5, 8 and so on show a notice, and the others open the shop.
		if (GameStatesControl.Instance.countGemClick % 3 == 2)
		{
			UnityEngine.Object.Instantiate(Resources.Load("notiGem"), MenuControl.Instance.Cv2);
			return;
		}
		MenuControl.Instance.getToShop.Init(1);
	}
	private void endShowAds()
	{
		// Stops the running countdown before CallCheck starts a new one from the fresh unlock
		// time.
		base.StopAllCoroutines();
		MenuControl.Instance.Gem = PlayerPrefs.GetFloat("gem") + 20f;
		// Stored in UTC so it can be compared with DateTime.UtcNow. It is written and read back in
		// the invariant culture's date format, so a change of the device's language keeps it readable.
		PlayerPrefs.SetString("timeRewardedGem", (DateTime.UtcNow + new TimeSpan(0, 15, 0)).ToString(CultureInfo.InvariantCulture));
		NotificationControl.CallNotiOpenBox(15);
		this.CallCheck();
		MenuControl.Instance.ShowNormalItemShop(1, 20f);
		FireBaseControl.Instance.LogEventAds("free_gem_menu");
	}
	private string GetString(float value)
	{
		if (value < 10000f)
		{
			return ((int)value).ToString();
		}
		if (value < 1000000f)
		{
			// For example, 12345 becomes "12.3K", while values under 10000 are cut to a whole
			// number.
			value /= 1000f;
			return value.ToString("F1") + "K";
		}
		if (value < 1E+09f)
		{
			value /= 1000000f;
			return value.ToString("F1") + "M";
		}
		if (value < 1E+12f)
		{
			value /= 1E+09f;
			return value.ToString("F1") + "B";
		}
		value /= 1E+12f;
		return value.ToString("F1") + "T";
	}
	public static FreeGemControl Instance;
	public TextMeshProUGUI T;
	private int level;
	private double currentCountDown;
	private bool canshow;
}
