/*
 * Raises the static onAnimalAttack event with this animal's GameObject when
 * animalReachedAttackingPoint is called, so listeners know which animal attacked.
 */
using UnityEngine;

public class AttacingAnimal : MonoBehaviour {

    public delegate void AnimalAttack(GameObject animal);
    public static event AnimalAttack onAnimalAttack;

	// Use this for initialization
	void Start () {
	
	}

	public void animalReachedAttackingPoint()
	{
        if (onAnimalAttack != null)
            onAnimalAttack(gameObject);
	}
}
