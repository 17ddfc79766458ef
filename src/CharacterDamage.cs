using UnityEngine;

/// <summary>
/// An animal's health. A hit lowers hitPoints; a survivor plays its hurt clip, and at zero the
/// animal dies once, counts as a kill, and the kill that meets the level's target wins the level.
/// </summary>
public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100;
    public bool IsRuuning;
    public bool isDied;
    public bool headShotLevel;
    public Collider headCollider;

    public bool isHeadshot(Collider collider)
    {
        return collider == headCollider;
    }

    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isHeadShot)
    {
        if (isDied)
            return;
        hitPoints -= damage;
        AnimationHandler animationHandler = GetComponent<AnimationHandler>();
        if (hitPoints > 0)
        {
            animationHandler.PlayhurtAnimation();
            return;
        }
        isDied = true;
        if (IsRuuning)
            animationHandler.PlayRunningDeathAnimation();
        else
            animationHandler.PlayDeathAnimation();
        GetComponent<SWS.splineMove>().Stop();
        AnimalsConstants.TotalKills++;
        GameplayManager.animalisDead(gameObject, isHeadShot, false);
        if (AnimalsConstants.TotalKills == AnimalsConstants.NumberOfKillsInEachLevels[AnimalsConstants.currentLevelNumber - 1])
            GameplayManager.gameOver(true);
    }
}
