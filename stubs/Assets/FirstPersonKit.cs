// Replacement for the first-person kit the game is built on (an asset-store package): the player,
// input, weapon, weapon-effects and camera-kick components, with only the members the scripts call.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public InputControl InputComponent;
    public PlayerWeapons PlayerWeaponsComponent;
    public SmoothMouseLook MouseLookComponent;
    public WeaponBehavior WeaponBehaviorComponent;
    public bool bulletCamStarted;
}

public class InputControl : MonoBehaviour
{
    public bool sprint_now;

    /// <summary>Shows weapon n, counted from 1, hides the others and makes it the player's weapon.</summary>
    public void ShowWeaopen(int n)
    {
        GameObject[] weapons = GetComponent<PlayerWeapons>().weaponOrder;
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].SetActive(i == n - 1);
        }
        GetComponent<FPSPlayer>().WeaponBehaviorComponent = weapons[n - 1].GetComponent<WeaponBehavior>();
    }
}

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon = 1;
    public GameObject[] weaponOrder;
}

public class WeaponBehavior : MonoBehaviour
{
    public int damage;
    public bool burstAndAuto;
    public WeaponEffects WeaponEffectsComponent;
    public GameplayManager gameplayManager;
    public GameObject bulletPrefab;

    /// <summary>
    /// The shot the fire button triggers, at what the camera's ray reports. A living animal hit first
    /// offers the bullet cam; when that declines, or the animal is dead, the damage and impact
    /// effect apply here.
    /// </summary>
    public void Fire()
    {
        if (!gameObject.activeInHierarchy)
            return;
        RaycastHit hit;
        Physics.Raycast(transform.position, transform.forward, out hit);
        CharacterDamage animal = hit.collider != null ? hit.collider.GetComponent<CharacterDamage>() : null;
        if (animal != null && (animal.isDied || !gameplayManager.HandleBulletTimeDelegate(this, hit, bulletPrefab)))
        {
            animal.ApplyDamage(damage, transform.forward, transform.position, transform, animal.isHeadshot(hit.collider));
            WeaponEffectsComponent.ImpactEffects(hit, true);
        }
        gameplayManager.alertNPCs(hit);
    }
}

public class WeaponEffects : MonoBehaviour
{
    public GameObject impactEffect;

    /// <summary>Puts a copy of the impact effect at the hit point.</summary>
    public void ImpactEffects(RaycastHit hit, bool playSound)
    {
        Instantiate(impactEffect, hit.point, Quaternion.identity).SetActive(true);
    }
}

public class CameraKick : MonoBehaviour
{
    public GameObject playerObj;
}
