/*
 * Activates the check marker at start if any skill's Check returns true; CheckMe hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillButton : MonoBehaviour
{
    public GameObject ObjCheck;
    public SkillUIControl skillUI;
	
	public void Start()
	{
		for (int i = 0; i < skillUI.skillObj.Length; i++)
		{
			if (skillUI.skillObj[i].Check())
			{
				ObjCheck.SetActive(true);
				// One true result is enough, so scanning stops.
				break;
			}
		}
	}

    public void CheckMe()
    {
        ObjCheck.SetActive(false);
    }
}
