/*
 * Trigger zone that redirects animals tagged "Flesh" through changeDestination: above level 4 to a
 * random entry of newTargets, otherwise back and forth between two targets.
 */
using UnityEngine;

public class DestinationChanger : MonoBehaviour {

	public GameObject target1;
	public GameObject target2;
	public GameObject[] newTargets;
		
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag.Equals("Flesh"))
		{
			if(AnimalsConstants.currentLevelNumber > 4)
			{
				other.gameObject.GetComponent<Level1AnimationHandler>().changeDestination(newTargets[Random.Range(0, newTargets.Length)]);
				// Disables this trigger for one second, until ActivateBoxCollider runs, so it does
				// not redirect the same animal again at once.
				gameObject.GetComponent<BoxCollider>().enabled = false;
				Invoke("ActivateBoxCollider", 1);
			}
			else
			{
				// Depends on object names: Destination1 sends the animal to target2 and
				// Destination2 to target1; any other name does nothing.
				if(gameObject.name.Equals("Destination1"))
				{
					other.gameObject.GetComponent<Level1AnimationHandler>().changeDestination(target2);
				}
				else if(gameObject.name.Equals("Destination2"))
				{
					other.gameObject.GetComponent<Level1AnimationHandler>().changeDestination(target1);
				}
			}
		}
	}

	void ActivateBoxCollider()
	{
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}
}
