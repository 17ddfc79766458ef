/*
 * A projectile that plays an opening animation while creeping slowly, then flies at a stored
 * raycast target with a child camera, while slowing game time. setTargetObject must be called
 * before OnAnimationCompleteEvent(1) starts the flight, because FixedUpdate and that handler read
 * the stored hit and target. A contact tagged "Flesh" goes to TargetHit, which damages the target,
 * raises OnBulletCollision_Event, tweens the time scale and schedules the camera and bullet for
 * destruction. Any other contact destroys the bullet at once, and OnDestroy then raises
 * OnBulletDestroy_Event.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Bullet : MonoBehaviour
{

	private Camera cam;

	public float bulletSpeed = 40f;

	public GameObject targetEnemy = null;

	bool isDestroyMe = false;

	public float time = 1f;

	private float speed;

	GameObject headHit;

	[HideInInspector]
	public WeaponBehavior parentWeaponBehaviour;

	Quaternion bulletPreviousRotation;
	Component[] components;
	int totalComponents;

	public float camStopDistance;

	private bool startBulletMovement = false;
	private bool startBulletScale = false;

	public GameObject bulletMesh;

	private GameObject prefab_unscaledTimer;
	private UnscaledTimer camTimer;
	public event Action OnBulletCollision_Event;
	public event Action OnBulletDestroy_Event;
	public event Action AnimationCompleteEvent;

	public GameObject bulletTailObject;

	public ParticleSystem MuzzleFlash;
	public float muzzleFlashPlaybackSpeed;

	private GameObject prefab_blood;

	public ParticleSystem bloodParticle;

	Vector3 scale;

	public GameObject hitSound;
	public GameObject hitFleshSound;

	RaycastHit hit;

	private bool isGamePaused;
	private bool isGameOver;

	private CharacterDamage targetCharacter;

	/// <summary>
	/// The collider stays off until OnAnimationCompleteEvent(1), so the bullet cannot hit anything
	/// during its opening animation.
	/// </summary>
	private void Awake()
	{
		if (GetComponent<BoxCollider>())
		{
			  GetComponent<BoxCollider>().enabled = false;
		}
	}

	// Use this for initialization
	void Start()
	{

		// Slows the whole game to 0.4 speed while the bullet exists; the far-flight branch in
		// FixedUpdate sets it back to 1.
		Time.timeScale = 0.4f;

		// Assumes child 1 holds the camera and child 0 the visible mesh.
		cam = transform.GetChild(1).GetComponent<Camera>();

		bulletMesh = transform.GetChild(0).gameObject;

		prefab_unscaledTimer = GameObject.FindGameObjectWithTag("UnscaledTimer");
		// Needs an object tagged "UnscaledTimer" in the scene to clone; the clone is set to a 2
		// second interval.
		camTimer = CreateUnscaledTimer(2f);

		// Turns off collisions between layers 11 and 26 for the whole physics scene, not just this
		// bullet.
		Physics.IgnoreLayerCollision(11, 26);

		speed = bulletSpeed;

		scale = transform.GetChild(0).localScale;

		prefab_blood = GameObject.Find("!FleshSlowImpact");
	}

	private void FixedUpdate()
	{

		if (!isDestroyMe)
		{
			if (hit.collider != null)
			{
				// Looking at the point mirrored through the bullet turns its forward axis away
				// from the hit point, so local -Z faces the target. For example, at (0,0,0) with a
				// hit at (0,0,10) it looks at (0,0,-10).
				transform.LookAt((2 * transform.position) - hit.point);
			}

			transform.GetChild(0).Rotate(0, 0, 7);

			if (isGamePaused == true || isGameOver == true)
			{
				// Zero velocity while paused or over; movement resumes on the first step after
				// both flags clear.
				GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.zero);
			}

			else if (startBulletMovement)
			{
				// Speed is multiplied by the step length, so with bulletSpeed 40 in the far branch
				// (250) and a 0.02 s step the bullet moves 5 units per second along local -Z. The
				// speed chosen below takes effect on the next step.
				GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(0, 0, -speed * Time.deltaTime));

				if (Vector3.Distance(transform.position, targetEnemy.transform.position) < camStopDistance)
				{

					// Inside camStopDistance the camera is detached and stays where it is while
					// the bullet flies on into the target.
					cam.transform.parent = null;

					speed = bulletSpeed * 2;
				}
				else
				{
					speed = bulletSpeed * 6.25f;

					Time.timeScale = 1f;
				}

				if (bulletTailObject != null)
				{
					bulletTailObject.SetActive(true);
				}
			}
			else
			{
				// Before flight starts, the bullet drifts at 0.1 units per second toward the
				// target.
				GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(0, 0, -0.1f));
			}

		}
	}

	public void showCamera()
	{
		bulletPreviousRotation = transform.rotation;
	}

	/// <summary>
	/// hit_.collider must not be null; both the stored hit and its object are used later for
	/// aiming, damage and impact effects.
	/// </summary>
	public void setTargetObject(RaycastHit hit_)
	{

		hit = hit_;

		targetEnemy = hit.collider.gameObject;

	}


	/// <summary>
	/// Only the trigger path raises OnBulletCollision_Event for a non-flesh contact; this path
	/// destroys the bullet without raising it.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{

		Debug.Log("Bullet Collided: " + collision.collider.transform.name);

		if (isDestroyMe == false && collision.collider.transform.tag == "Flesh")
		{
			TargetHit(collision.collider);
		}
		else if (isDestroyMe == false)
		{
			Destroy(transform.gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		Debug.Log("Bullet...OnTriggerEnter()");

		Debug.Log("Hit Object Tag... " + other.transform.tag);

		if (isDestroyMe == false && other.transform.tag == "Flesh")
		{
			TargetHit(other);
		}
		else if (isDestroyMe == false)
		{
			if (OnBulletCollision_Event != null)
			{
				Debug.Log("OnBulletCollision");
				OnBulletCollision_Event();
			}

			Destroy(transform.gameObject);
		}

	}

	public void TargetHit(Collider collider)
	{

		// Setting the flag first stops FixedUpdate and makes later contacts ignored; the kinematic
		// body stops at the point of impact.
		isDestroyMe = true;// always destroy the bullet

		transform.GetComponent<Rigidbody>().isKinematic = true;

		if (bulletTailObject != null)
		{
			bulletTailObject.SetActive(false);
		}

		// Damage and effects run only with a target, which must carry CharacterDamage, and with
		// parentWeaponBehaviour assigned.
		if (targetEnemy)
		{
			GetComponent<Animation>().Stop();
			camTimer.StartTimer();

			targetCharacter = targetEnemy.GetComponent<CharacterDamage>();
			targetCharacter.ApplyDamage(parentWeaponBehaviour.damage, Vector3.zero, Vector3.zero, targetCharacter.transform, false);

			components = targetEnemy.transform.root.GetComponentsInChildren<Rigidbody>();
			totalComponents = components.Length;

			bulletMesh.SetActive(false);

			if (OnBulletCollision_Event != null)
			{
				OnBulletCollision_Event();
			}

			// WaitForSeconds counts scaled time, so slow motion stretches this 4 second delay in
			// real time.
			StartCoroutine(EnableFiring(4f));

			// Detect the impact type
			parentWeaponBehaviour.WeaponEffectsComponent.ImpactEffects(hit, false);

		}

		// Camera and mesh children are scheduled for removal even when no target was set.
		Destroy(cam.gameObject, 3);

		var childs = transform.GetComponentsInChildren<MeshRenderer>();

		for (int i = 0; i < childs.Length; i++)
		{
			Destroy(childs[i].gameObject, 3);
		}

		// Drops time scale to 0.01 over 0.3 real seconds, then the second tween starts 1.4 s later
		// and raises it from 0.3 to 1; both call setTimeScale on this object.
		iTween.ValueTo(transform.gameObject, iTween.Hash("from", Time.timeScale, "to", 0.01f, "time", 0.3f, "onupdate", "setTimeScale", "ignoretimescale", true));
		iTween.ValueTo(transform.gameObject, iTween.Hash("from", 0.3f, "to", 1, "delay", 1.4f, "time", 0.05f, "onupdate", "setTimeScale", "ignoretimescale", true));

	}

	// The tweens' onupdate: the time scale follows the tweened value.
	void setTimeScale(float value)
	{
		Time.timeScale = value;
	}

	/// <summary>
	/// Walks from the collider up through its parents and returns true at the first transform whose
	/// tag equals the trimmed name, or false once it passes the root.
	/// </summary>
	public bool FindTagOfParentObject(string typeName, Collider collider_)
	{

		var hitObject = collider_.transform;

		while (hitObject != null)
		{

			if (hitObject.tag == typeName.Trim())
			{
				return true; // Found the type - return the component
			}
			hitObject = hitObject.parent; // Not found - continue search
		}
		return false;
	}

	public void OnAnimationCompleteEvent(int state)
	{
		if (state == 1)
		{
			startBulletMovement = true;

			// Re-aims at the target's transform position rather than the raycast point.
			transform.LookAt((2 * transform.position) - hit.collider.transform.position);

			if (GetComponent<BoxCollider>())
			{
				GetComponent<BoxCollider>().enabled = true;
			}


			if (AnimationCompleteEvent != null)
			{
				AnimationCompleteEvent();
			}

		}
		else
		{
			// Any state other than 1 only raises startBulletScale.
			startBulletScale = true;
		}
	}

	public IEnumerator EnableFiring(float time)
	{
		yield return new WaitForSeconds(time);

		// When headHit is set, it is lowered by one unit on y before cleanup.
		if (headHit)
		{
			headHit.transform.position = new Vector3(headHit.transform.position.x, headHit.transform.position.y - 1, headHit.transform.position.z);
		}

		if (cam != null)
		{
			Destroy(cam.gameObject);
		}

		if (this.transform.gameObject != null)
		{
			Destroy(this.transform.gameObject);
		}

	}

	/// <summary>
	/// Runs on every destruction path, so listeners get OnBulletDestroy_Event whether or not a
	/// target was hit.
	/// </summary>
	void OnDestroy()
	{
		Debug.Log("Bullet Destroyed ");

		if (OnBulletDestroy_Event != null)
		{
			OnBulletDestroy_Event();
		}
	}

	#region  Utils

	private UnscaledTimer CreateUnscaledTimer(float delay_)
	{
		var _prefab_unscaledTimer = Instantiate(prefab_unscaledTimer, Vector3.zero, Quaternion.identity);
		// Parenting the clone to the bullet means it is destroyed along with the bullet.
		_prefab_unscaledTimer.transform.parent = transform;

		// Looks the component up by name; the cast gives null if the tagged object has no
		// UnscaledTimer.
		UnscaledTimer _unscaledTimer = (UnscaledTimer)_prefab_unscaledTimer.GetComponent("UnscaledTimer");

		_unscaledTimer.SetTimeDuration(delay_);

		return _unscaledTimer;
	}

	#endregion

}
