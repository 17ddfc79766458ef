/*
 * Only holds an array of animal GameObjects set in the inspector; it has no behavior.
 */
using UnityEngine;

public class GamePlayLevel : MonoBehaviour {

	public GameObject[] AnimalsArr;
}
