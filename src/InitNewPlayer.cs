/*
 * Seeds PlayerPrefs with starting save data the first time the game runs. The TheFirst key serves
 * as the marker, since GetInt returns 0 for a key that does not exist. On later runs it sets ftur
 * to 7. If firtInven is still 0, it also writes the firtInven flag and the equipment indexes from
 * first-run setup, so a save without them gets the same values.
 */
using UnityEngine;

public class InitNewPlayer : MonoBehaviour
{
    void Awake()
    {
        if (PlayerPrefs.GetInt("TheFirst") == 0)
        {
            PlayerPrefs.SetInt("tur", 0);
            // Setting the marker here means this block runs once per stored profile, and clearing
            // PlayerPrefs makes it run again.
            PlayerPrefs.SetInt("TheFirst", 1);
            PlayerPrefs.SetString("selectmap", "mapnormal1");
            PlayerPrefs.SetInt("unlockleveleasy", 90);
            PlayerPrefs.SetInt("levelnv", 1);
            PlayerPrefs.SetFloat("exp", 0);
            PlayerPrefs.SetString("name", "Dark Legend");
            PlayerPrefs.SetInt("skill1", 1);
            PlayerPrefs.SetInt("skill2", 1);
            PlayerPrefs.SetInt("skill3", 1);
            PlayerPrefs.SetInt("Passiveskill1", 1);
            PlayerPrefs.SetInt("Passiveskill2", 1);
            PlayerPrefs.SetInt("Passiveskill3", 1);
            PlayerPrefs.SetInt("Passiveskill5", 1);
            PlayerPrefs.SetInt("attack1", 1);
            PlayerPrefs.SetFloat("skill1countdown", 30f);
            PlayerPrefs.SetFloat("skill2countdown", 25f);
            PlayerPrefs.SetFloat("skill3countdown", 40f);
            PlayerPrefs.SetFloat("Passiveskill5value", 3f);
            PlayerPrefs.SetInt("indexweapon", 0);
            PlayerPrefs.SetInt("indexhelmet", 0);
            PlayerPrefs.SetInt("indexbody", 0);
            PlayerPrefs.SetInt("ulattack1", 1);
            PlayerPrefs.SetInt("ulskill1", 1);
            PlayerPrefs.SetInt("ulskill2", 0);
            PlayerPrefs.SetInt("ulskill3", 0);
            PlayerPrefs.SetInt("ulPassiveskill1", 0);
            PlayerPrefs.SetInt("ulPassiveskill2", 0);
            PlayerPrefs.SetInt("ulPassiveskill3", 0);
            PlayerPrefs.SetInt("ulPassiveskill5", 1);
            PlayerPrefs.SetFloat("gold", 0);
            PlayerPrefs.SetFloat("gem", 0);
            PlayerPrefs.SetInt("unlocklevelnormal", 1);
            PlayerPrefs.SetFloat("volumnMusic", 1f);
            PlayerPrefs.SetFloat("volumnFX", 1f);
            // These writes overwrite the 0 values stored earlier for the same three keys, so 100
            // is the value that ends up saved.
            PlayerPrefs.SetInt("indexbody", 100);
            PlayerPrefs.SetInt("indexhelmet", 100);
            PlayerPrefs.SetInt("indexweapon", 100);
            PlayerPrefs.SetInt("firtInven", 1);
            PlayerPrefs.SetInt("ftur", 0);
        }
        else
        {
            PlayerPrefs.SetInt("ftur", 7);
            // Once firtInven is 1, later runs leave the three equipment indexes untouched here.
            if (PlayerPrefs.GetInt("firtInven") == 0)
            {
                PlayerPrefs.SetInt("firtInven", 1);
                PlayerPrefs.SetInt("indexbody", 100);
                PlayerPrefs.SetInt("indexhelmet", 100);
                PlayerPrefs.SetInt("indexweapon", 100);
            }
        }
    }
}
