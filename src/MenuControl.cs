using UnityEngine;
using UnityEngine.UI;

public class MenuControl : MonoBehaviour
{
    public static MenuControl Instance;
    public NotiControl notiEndless;
    public NotiControl getToShop;
    // The canvas that notices such as notiGem go under.
    public Transform Cv2;
    public Text goldText;
    public Text gemText;
    public GameObject rewardPopup;
    // The popup's lines, enough for the longest reward (two counts and two gears).
    public itemRewardShop[] itemReward;
    // By shop index: 0 gold, 1 gems, 2 stamina, 3 attack, 4 defense, 5 health power-ups, 6 auto play.
    public Sprite[] sprNormal;
    public string[] nameNormal;
    // By gear type: 0 weapon, 1 helmet, 2 body, 3 ring, 4 wing.
    public Sprite[] sprGear;

    public float Gold
    {
        get { return PlayerPrefs.GetFloat("gold"); }
        set
        {
            PlayerPrefs.SetFloat("gold", value);
            goldText.text = value.ToString();
        }
    }

    public float Gem
    {
        get { return PlayerPrefs.GetFloat("gem"); }
        set
        {
            PlayerPrefs.SetFloat("gem", value);
            gemText.text = value.ToString();
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // Shows the saved values on the labels.
        Gold = Gold;
        Gem = Gem;
    }

    public void ShowNormalItemShop(int index, float count)
    {
        ShowAll(new int[] { index }, new GearBase[0], new float[] { count });
    }

    public void showInventory(GearBase gear, float count)
    {
        ShowAll(new int[0], new GearBase[] { gear }, new float[] { count });
    }

    public void ShowAllInventory(GearBase[] gears, float[] counts)
    {
        ShowAll(new int[0], gears, counts);
    }

    /// <summary>
    /// Opens the reward popup with a line for each count: the first ones go with the shop indexes,
    /// the rest with the gears in order.
    /// </summary>
    public void ShowAll(int[] indexes, GearBase[] gears, float[] counts)
    {
        rewardPopup.SetActive(true);
        for (int i = 0; i < itemReward.Length; i++)
        {
            itemReward[i].gameObject.SetActive(i < counts.Length);
            if (i < indexes.Length)
            {
                itemReward[i].Init(sprNormal[indexes[i]], nameNormal[indexes[i]], counts[i]);
            }
            else if (i < counts.Length)
            {
                GearBase gear = gears[i - indexes.Length];
                itemReward[i].Init(sprGear[gear.type], gear.name, counts[i]);
            }
        }
    }
}
