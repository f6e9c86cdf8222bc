using UnityEngine;

public class SkillUIControl : MonoBehaviour
{
    public itemSkill[] skillObj;
    // The panel that a chosen entry fills.
    public InfoSkillControl info;
}
