using System;
using UnityEngine;

/// <summary>
/// Walks a living animal toward the destination it was last sent to, playing its walk clip until it
/// gets there.
/// </summary>
public class Level1AnimationHandler : MonoBehaviour
{
    public float walkSpeed = 2;
    GameObject destination;

    public void changeDestination(GameObject target)
    {
        destination = target;
        GetComponent<AnimationHandler>().PlayWalkAnimation();
    }

    void Update()
    {
        if (destination == null || GetComponent<CharacterDamage>().isDied)
            return;
        transform.position = Vector3.MoveTowards(transform.position, destination.transform.position, walkSpeed * Time.deltaTime);
        // The idle loop goes on while the animal walks, so the walk clip takes back each idle clip.
        AnimationHandler handler = GetComponent<AnimationHandler>();
        Animation anim = GetComponent<Animation>();
        if (Vector3.Distance(transform.position, destination.transform.position) > 0 && Array.Exists(handler.IdleAnimationsArr, clip => anim.IsPlaying(clip.name)))
            handler.PlayWalkAnimation();
    }
}
