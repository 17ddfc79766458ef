using UnityEngine;

/// <summary>
/// Has no behaviour yet beyond an empty Start.
/// </summary>
public class CollisionDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
