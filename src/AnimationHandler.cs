/*
 * Drives a legacy Animation component for one animal: Start registers the clips from eight
 * inspector arrays, and each Play method picks a random clip from its matching array. On the
 * levels listed in Start the animal begins running; on other levels a coroutine plays idle clips
 * in sequence and reschedules itself. The isAlert flag is shared state: once alert, death, stop or
 * the bullet-cam run sets it, the idle loop ends and later alerts are ignored. The alert path
 * plays one alert clip, then a run clip, and turns on splineMove and CharacterDamage's running
 * flag.
 */
using UnityEngine;
using System.Collections;

public class AnimationHandler : MonoBehaviour {

	public AnimationClip[] IdleAnimationsArr;
	public AnimationClip[] AlertAnimationsArr;
	public AnimationClip[] DeathAnimationsArr;
	public AnimationClip[] RunningDeathAnimationsArr;
	public AnimationClip[] HurtAnimationsArr;
	public AnimationClip[] WalkAnimationsArr;
	public AnimationClip[] RunAnimationsArr;
	public AnimationClip[] AttackAnimationsArr;
	Animation anim;
	bool isAlert;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
		
		// Each clip is added under its category prefix plus its array index, so the third walk
		// clip is added as "walk2"; the prefixes differ in case between categories.
		for (int i = 0; i < IdleAnimationsArr.Length; i++) {
			anim.AddClip(IdleAnimationsArr[i], "Idle" + i);
		}		
		for (int i = 0; i < AlertAnimationsArr.Length; i++) {
			anim.AddClip(AlertAnimationsArr[i], "Alert" + i);
		}		
		for (int i = 0; i < DeathAnimationsArr.Length; i++) {
			anim.AddClip(DeathAnimationsArr[i], "Death" + i);
		}		
		for (int i = 0; i < RunningDeathAnimationsArr.Length; i++) {
			anim.AddClip(RunningDeathAnimationsArr[i], "RunningDeath" + i);
		}		
		for (int i = 0; i < HurtAnimationsArr.Length; i++) {
			anim.AddClip(HurtAnimationsArr[i], "hurt" + i);
		}		
		for (int i = 0; i < WalkAnimationsArr.Length; i++) {
			anim.AddClip(WalkAnimationsArr[i], "walk" + i);
		}		
		for (int i = 0; i < RunAnimationsArr.Length; i++) {
			anim.AddClip(RunAnimationsArr[i], "run" + i);
		}		
		for (int i = 0; i < AttackAnimationsArr.Length; i++) {
			anim.AddClip(AttackAnimationsArr[i], "Attack" + i);
		}
		// Levels listed here start with a run clip at once; every other level starts the idle loop
		// at a random clip.
		switch(AnimalsConstants.currentLevelNumber)
		{
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
		case 12:
		case 13:
		case 14:
		case 16:		
		case 17:
		case 19:
		case 20:
			PlayRunAnimation();
			break;
		default:
			// Random.Range with ints excludes its upper bound, so the start index runs from 0 to
			// Length - 1.
			IdleIndex = Random.Range(0, IdleAnimationsArr.Length);
			StartCoroutine(IdleAnimationOneByOne(0.0f));
			break;			
		}

	}
	/// <summary>
	/// Static, so all AnimationHandler instances share and advance one idle counter, and each Start
	/// on a default level overwrites it.
	/// </summary>
	private static int IdleIndex = 0;
	public void PlayIdleAnimation()
	{
		Debug.Log("Idle Anim");
		anim.Play(IdleAnimationsArr[Random.Range(0, IdleAnimationsArr.Length)].name);
	}
	public void PlayDeathAnimation()
	{
		// Setting isAlert first stops the idle loop and blocks a later alert from overriding the
		// death clip; a pending run step of an earlier alert is stopped too.
		isAlert = true;
		StopAllCoroutines();
		anim.enabled = true;
		anim.Play(DeathAnimationsArr[Random.Range(0, DeathAnimationsArr.Length)].name);
	}
	public void PlayRunningDeathAnimation()
	{
		isAlert = true;
		StopAllCoroutines();
		anim.enabled = true;
		anim.Play(RunningDeathAnimationsArr[Random.Range(0, RunningDeathAnimationsArr.Length)].name);
	}
	public void PlayAlertAnimation()
	{
		// Runs once per animal, because isAlert blocks any repeat. The run step waits for the
		// chosen alert clip's length, so running follows the alert clip.
		if(!isAlert)
		{
			Debug.Log("Alert Anim"+gameObject.name);
			isAlert = true;
			StopCoroutine("IdleAnimationOneByOne");
			int index = Random.Range(0, AlertAnimationsArr.Length);
			anim.Play(AlertAnimationsArr[index].name);
			StartCoroutine(runAfterAlert(AlertAnimationsArr[index].length));
		}
	}
	public void PlayhurtAnimation()
	{
		anim.Play(HurtAnimationsArr[Random.Range(0, HurtAnimationsArr.Length)].name);
	}
	
	public void PlayWalkAnimation()
	{
		anim.Play(WalkAnimationsArr[Random.Range(0, WalkAnimationsArr.Length)].name);
	}
	public void PlayRunAnimation()
	{
		anim.Play(RunAnimationsArr[Random.Range(0, RunAnimationsArr.Length)].name);
	}
	public void PlayAttackAnimation()
	{
		anim.Play(AttackAnimationsArr[Random.Range(0, AttackAnimationsArr.Length)].name);
	}
	public void StopAllAnimations()
	{
		// Marks the animal alert and stops its coroutines, so a pending idle or alert step cannot
		// restart a clip after the component is disabled.
		isAlert = true;
		StopAllCoroutines();
		anim.Stop();
		EnabledisableAnimationComponent(false);
	}
	
	public void EnabledisableAnimationComponent(bool status)
	{
		anim.enabled = status;
	}
	/// <summary>
	/// Skips the alert clip. It re-enables the Animation component, which StopAllAnimations may
	/// have disabled, and starts running with no delay.
	/// </summary>
	public void RunAfterBulletCam()
	{
		if(!isAlert)
		{
			isAlert = true;
			EnabledisableAnimationComponent(true);
			StartCoroutine(runAfterAlert(0.0f));
		}
	}
	/// <summary>
	/// After the delay it switches to a run clip and enables the splineMove component and
	/// CharacterDamage.IsRuuning, so both components must be on this object.
	/// </summary>
	IEnumerator runAfterAlert(float delay)
	{
		yield return new WaitForSeconds(delay);
		PlayRunAnimation();
		StopCoroutine("IdleAnimationOneByOne");
		gameObject.GetComponent<SWS.splineMove>().enabled=true;
		gameObject.GetComponent<CharacterDamage>().IsRuuning = true;
	}
	/// <summary>
	/// Plays idle clips in array order and restarts itself after each clip's length. With three
	/// clips and IdleIndex 2 it plays clips 2, 0, 1, 2 and so on. The isAlert check after each wait
	/// ends the loop.
	/// </summary>
	IEnumerator IdleAnimationOneByOne(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		if(!isAlert)
		{
			int index = IdleIndex % IdleAnimationsArr.Length;
			anim.Play(IdleAnimationsArr[index].name);
			IdleIndex ++;
			StartCoroutine(IdleAnimationOneByOne(IdleAnimationsArr[index].length));
		}
	}
}
