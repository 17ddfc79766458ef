using UnityEngine;

/// <summary>
/// Walks a living animal toward the destination it was last sent to.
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
        if (destination != null && !GetComponent<CharacterDamage>().isDied)
            transform.position = Vector3.MoveTowards(transform.position, destination.transform.position, walkSpeed * Time.deltaTime);
    }
}
