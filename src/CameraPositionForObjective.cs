/*
 * Holds a position and a rotaion vector set in the inspector; it has no logic.
 */
using UnityEngine;

public class CameraPositionForObjective : MonoBehaviour {

	public Vector3 position;
	public Vector3 rotaion;
}
