/*
 * Reports a Player-tagged collider entering this trigger to the boss, passing this transform.
 */
using UnityEngine;

public class Skill3BossControl : MonoBehaviour
{
    public Boss3Control boss;

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            boss.AttackPlayerSkill3(transform);
        }
    }
}
