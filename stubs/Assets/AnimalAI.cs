// Replacement for the animal AI package (an asset-store package): a fleeing animal runs away from
// its target; an attacking one runs to it and, on arrival, sends itself animalReachedAttackingPoint.
// A dead animal (the game's CharacterDamage) no longer moves.
using UnityEngine;

public class Emerald_Animal_AI : MonoBehaviour
{
    public bool isAlertAttackingAnimal;
    public bool isPlayer;
    public float runSpeed = 6;
    public float attackDistance = 2;
    GameObject fleeFrom;
    GameObject attackTarget;

    public void MakeFlee(GameObject target)
    {
        fleeFrom = target;
        attackTarget = null;
    }

    public void MakeAttack(GameObject target)
    {
        attackTarget = target;
        fleeFrom = null;
    }

    void Update()
    {
        if (GetComponent<CharacterDamage>().isDied)
            return;
        if (attackTarget != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, attackTarget.transform.position, runSpeed * Time.deltaTime);
            if (Vector3.Distance(transform.position, attackTarget.transform.position) <= attackDistance)
            {
                attackTarget = null;
                SendMessage("animalReachedAttackingPoint");
            }
        }
        else if (fleeFrom != null)
        {
            transform.position += (transform.position - fleeFrom.transform.position).normalized * (runSpeed * Time.deltaTime);
        }
    }
}
