using UnityEngine;

public class Boss3Control : MonoBehaviour
{
    public float damageSkill3;

    /// <summary>
    /// The third skill strikes the player at point and takes its damage off the player's health.
    /// </summary>
    public void AttackPlayerSkill3(Transform point)
    {
        InitUIPlayerControl ui = InitUIPlayerControl.Instance;
        ui.health -= damageSkill3;
        ui.healthText.text = ui.health.ToString();
    }
}
