using UnityEngine;

/// <summary>
/// One skill entry. Its level, 1 to 20, is saved under key, and "ul" + key is 1 once the skill is
/// unlocked.
/// </summary>
public class itemSkill : MonoBehaviour
{
    public string key;
    public Sprite ava;
    public string nameSkill;
    public string inforSkill;
    public string currentText;
    public string targetText;
    // The requirement shown while the skill is locked.
    public string dieukien;
    public float gold;
    public int index;
    public SkillUIControl skillUI;

    /// <summary>
    /// True when the skill is unlocked, below its last level and the player has a skill point.
    /// </summary>
    public bool Check()
    {
        return PlayerPrefs.GetInt("ul" + key) == 1 && PlayerPrefs.GetInt(key) < 20 && PlayerPrefs.GetInt("skillpoint") > 0;
    }

    public void Clickme()
    {
        InfoSkillControl info = skillUI.info;
        info.gameObject.SetActive(true);
        // The panel counts levels from 0.
        if (PlayerPrefs.GetInt("ul" + key) == 1)
            info.ChangeUI(ava, nameSkill, inforSkill, PlayerPrefs.GetInt(key) - 1, currentText, targetText, gold, index);
        else
            info.ChangeUI(ava, nameSkill, inforSkill, PlayerPrefs.GetInt(key) - 1, dieukien, index);
    }
}
