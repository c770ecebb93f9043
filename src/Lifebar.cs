/*
 * Tracks health against a maximum, draws the ratio into an Image fill, and starts the
 * GameManager's game-over coroutine when health reaches zero. Other scripts reach it through the
 * static _lifebar assigned in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lifebar : MonoBehaviour 
{
	public float totalHealt;
	float actualHealt;
	public Image myImage;
	
	public static Lifebar _lifebar;

	// Use this for initialization
	void Start () 
	{
		actualHealt = totalHealt;


		if (_lifebar == null)
		{
			_lifebar = gameObject.GetComponent<Lifebar>();
		}
	}
	
	void Update () 
	{
	
	}

	public void TakeDamage(float damage)
	{
		actualHealt = actualHealt - damage;
		UpdateHealt();
	}

	public void RecoverHealth(float health)
	{
		actualHealt = actualHealt + health;
		UpdateHealt();
	}

	public void UpdateHealt()
	{
		// The ratio is taken before clamping, so 120 of 100 assigns a fill of 1.2 while
		// actualHealt is reset to 100.
		float healt = actualHealt/totalHealt;

		if (healt >= 1)
		{
			actualHealt = totalHealt;
		}

		else if(healt <= 0)
		{
			actualHealt = 0;
			// Each call at or below zero starts another GameOver coroutine.
			StartCoroutine(GameManager._gameManager.GameOver());
		}

		myImage.fillAmount = healt;
	}

	public float GetActualHealt()
	{
		return actualHealt;
	}

	public void SetTotalHealt(float totalLife)
	{
		totalHealt = totalLife;
		UpdateHealt();
	}

	public void SetTotalLife(float totalLife,float actualLife)
	{
		totalHealt = totalLife;
		actualHealt = actualLife;
		UpdateHealt();
	}
}
