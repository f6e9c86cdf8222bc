/*
 * Fills a skill detail panel from values passed in by the caller, using two ChangeUI overloads
 * that share the header and level-strip logic. The first overload shows an upgradable skill with
 * its current and next values and an abbreviated gold cost. The second shows a locked skill with
 * its requirement text and disables the button. The level strip assumes 20 slots, and index picks
 * one sprite pair that is applied to every slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoSkillControl : MonoBehaviour
{
    public Image ava;
    public Text NameSkill;
    public Text InforSkill;
    public Text requireLevel;
    public Text Level;
    /// <summary>
    /// This array needs at least 20 entries, as do plevel and thisLvel, because both overloads
    /// index them from 0 to 19.
    /// </summary>
    public GameObject[] LevelImg;
    public Text CurrentText;
    public Text valueTxt;
    public Text goldText;
    public Button Goldbt;
    public Image[] plevel;
    public Image[] thisLvel;
    public Sprite[] sprlvp;
    public Sprite[] sprthislv;

    public void ChangeUI(Sprite _ava, string nameSkill, string inforSkill, int level, string currentText, string targetText, float _gold,int index)
    {
        ava.sprite = _ava;
        NameSkill.text = nameSkill;
        InforSkill.text = inforSkill;
        // level is zero-based: a level of 3 displays Lv.4 and activates slots 0 through 3.
        Level.text = "Lv." + (level + 1);
        for (int i = 0; i < 20; i++)
        {
            if (i <= level)
            {
                LevelImg[i].SetActive(true);
            }
            else
            {
                LevelImg[i].SetActive(false);
            }
            plevel[i].sprite = sprlvp[index];
            thisLvel[i].sprite = sprthislv[index];
        }
        CurrentText.text = currentText;
        valueTxt.text = targetText;
        // 19 is the last of the 20 slots, so at that level the cost text becomes Max and no
        // requirement is shown.
        if (level >= 19)
        {
            goldText.text = "Max";
            requireLevel.text = string.Empty;
        }
        else
        {
            goldText.text = GetString(_gold);
            requireLevel.text = "Require 1 skill point.";
        }
        // The button is re-enabled here because the locked overload turns it off.
        Goldbt.interactable = true;
    }

    public void ChangeUI(Sprite _ava, string nameSkill, string inforSkill, int level, string dieukien,int index)
    {
        ava.sprite = _ava;
        NameSkill.text = nameSkill;
        InforSkill.text = inforSkill;
        Level.text = "Lv." + (level + 1);
        for (int i = 0; i < 20; i++)
        {
            if (i <= level)
            {
                LevelImg[i].SetActive(true);
            }
            else
            {
                LevelImg[i].SetActive(false);
            }
            plevel[i].sprite = sprlvp[index];
            thisLvel[i].sprite = sprthislv[index];
        }
        CurrentText.text = string.Empty;
        valueTxt.text = string.Empty;
        requireLevel.text = dieukien;
        goldText.text = "Locked";
        Goldbt.interactable = false;
    }
    /// <summary>
    /// Abbreviates the value by threshold. For example, 9999.7 prints as 9999 with the fraction
    /// truncated, 25000 becomes 25.0K, and 3500000 becomes 3.5M.
    /// </summary>
    private string GetString(float value)
    {
        if (value < 10000)
            return ((int)value).ToString();
        else if (value < 1000000)
        {
            value /= 1000f;
            return value.ToString("F1") + "K";
        }
        else if (value < 1000000000)
        {
            value /= 1000000f;
            return value.ToString("F1") + "M";
        }
        else if (value < 1000000000000)
        {
            value /= 1000000000f;
            return value.ToString("F1") + "B";
        }
        else
        {
            value /= 1000000000000f;
            return value.ToString("F1") + "T";
        }
    }
}
