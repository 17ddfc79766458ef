/*
 * Measures elapsed real time with Time.unscaledTime, so the bullet's time-scale changes do not
 * affect it. StartTimer begins counting, and pause and resume leave paused spans out of the count.
 * Toggle reports each time another timeDelay interval has passed. The elapsed getters return -1
 * until they have run once on a started, unpaused timer.
 */
using UnityEngine;

public class UnscaledTimer : MonoBehaviour
{
	public bool isStarted = false;
	public bool isPaused = false;
	private float timeDelay;

	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;

	public void reset()
	{
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.unscaledTime;
		startTime = 0;
	}

	public void Stop()
	{
		reset();
		isPaused = false;
		isStarted = false;
	}

	/// <summary>
	/// Ignored while already running, so a second call does not restart the count.
	/// </summary>
	public void StartTimer()
	{

		if (isStarted)
		{
			return;
		}

		reset();

		startTime = 0;
		start = Time.unscaledTime;
		isStarted = true;
		isPaused = false;
	}

	public void pause()
	{
		start_paused_seconds = Time.unscaledTime;
		isPaused = true;
	}

	/// <summary>
	/// Adds the span since pause; for example, pausing at 10 s and resuming at 13 s adds 3 s to
	/// paused_seconds.
	/// </summary>
	public void resume()
	{
		isPaused = false;
		paused_seconds += (Time.unscaledTime - start_paused_seconds);
	}

	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}

	/// <summary>
	/// A later start shortens the elapsed time; if start passes the current time, the timer resets
	/// and is no longer started.
	/// </summary>
	public void Increment(float t)
	{

		start += t;

		if (start > Time.unscaledTime)
		{
			reset();
		}

	}

	public void Decrement(float t)
	{

		start -= t;

		if (start < 0)
		{
			reset();
		}

	}

	public int GetElapsedTime()
	{

		// The cast truncates; while paused or stopped, the last computed value is returned.
		if (!isPaused && isStarted)
		{
			seconds = Time.unscaledTime - start - paused_seconds;
			return (int)seconds;
		}

		return (int)seconds;
	}

	public float GetElapsedSeconds()
	{

		if (!isPaused && isStarted)
		{
			seconds = (Time.unscaledTime - start) - paused_seconds;
			return (float)seconds;
		}

		return (float)seconds;
	}

	public bool Toggle()
	{

		// Returns true when interval time has passed and false otherwise.

		if (!isPaused && isStarted)
		{
			seconds = (Time.unscaledTime - start) - paused_seconds;

			// startTime holds the elapsed time at the last true result; with timeDelay 2, a true
			// at 2.1 s means the next true comes at 4.1 s or later.
			if (seconds - startTime >= timeDelay)
			{

				startTime = seconds;
				return true;
			}

			return false;
		}
		return false;
	}


}
