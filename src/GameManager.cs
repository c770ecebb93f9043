/*
 * Holds the first GameManager as a static instance and offers a coroutine that sets the Dead
 * animation, waits one second, then shows the game-over screen and hides the clock object.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour 
{
	public static GameManager _gameManager;
	public GameObject gameOverScreen;
	public GameObject DisableClock;
	// Use this for initialization
	void Start () 
	{
		if (_gameManager == null)
		{
			_gameManager = gameObject.GetComponent<GameManager>();		
		}
	}
	
	void Update ()
	{
		
	}

	public IEnumerator GameOver()
	{
		CharacterAnimState.charAnimState.ChangeAnimation("Dead");
		yield return new WaitForSeconds(1.0f);
		gameOverScreen.SetActive(true);
		DisableClock.SetActive(false);
	}
}
