/*
 * Drives a count-up or count-down clock shown as minutes : seconds. A descending one starts at a
 * random 5 to 10 seconds; at zero it stops, sounds the alarm, turns red and deals damage every
 * second. Reset acts only after the countdown reaches zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour 
{
	public Text timerT;
	public bool descendant;
	public bool isTimerRunning;
	public AudioClip alrmSnd;
	float TimeAmount;
	float currentTime;
	int aux;
	public float DmgAmount;

	void Awake () 
	{

	}

	void Start () 
	{
		if (descendant)
		{
			TimeAmount = Random.Range(5f,10f);
			currentTime = TimeAmount;
		}
	}

	void LateUpdate () 
	{
		 if (!descendant && isTimerRunning)
		{
			AscendantTimer();
		}

		else if(isTimerRunning)
		{
			DescendantTimer();
		}
	}

	void AscendantTimer()
	{
		currentTime = currentTime + Time.deltaTime;
		UpdateTimerText();
	}

	void DescendantTimer()
	{
		if (currentTime <= 0)
		{
			currentTime = 0;
			UpdateTimerText();
			isTimerRunning = false;
			Alarm();
		}

		else if (currentTime > 0)
		{
			currentTime = currentTime - Time.deltaTime;
		}

		UpdateTimerText();
	}

	void Alarm()
	{
		if (alrmSnd != null)
		{
			audio.clip = alrmSnd; 
		}

		audio.Play();
		StartCoroutine("DealDamage");
		timerT.color = Color.red;

	}

	public void Reset()
	{
		if (currentTime > 0)
		{
			return;
		}

		else if (currentTime <= 0)
		{
			StopCoroutine("DealDamage");
			audio.Stop();
			
			animation.Play("anim1");
			
			TimeAmount = Random.Range(5f,10f);
			currentTime = TimeAmount;

			isTimerRunning = true;
			timerT.color = Color.black;
		}

		
	}


	IEnumerator DealDamage()
	{

		while(true)
		{
			yield return new WaitForSeconds(1);

			Lifebar._lifebar.TakeDamage(DmgAmount);

			// Damage grows by one per tick and is not restored by Reset, so a DmgAmount of 2 hits
			// for 2, 3, 4 and onward.
			DmgAmount++;

		}
	}

	void Update () 
	{
	
	}

	void UpdateTimer(){}

	void UpdateTimerText()
	{
		// The time is truncated to whole seconds, so 75.6 shows as 01 : 15.
		timerT.text = ((int)currentTime/60).ToString("00") + " : " + ((int)currentTime%60).ToString("00");
	}
}
