/*
 * Plays the assigned clip through the object's audio source, then reloads the current scene for
 * Reset or loads MainScene for Start; none only plays the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ButtonType {Start,Reset,none}

public class ButtonAction : MonoBehaviour 
{
	public ButtonType KindOfAction;
	public AudioClip audClip;
	// Use this for initialization
	void Start () 
	{
		
	}

	public void DoButtonAction()
	{
		audio.PlayOneShot(audClip);

		switch(KindOfAction)
		{
		case ButtonType.Reset:
		{
			Application.LoadLevel(Application.loadedLevel);
			break;
		}

		case ButtonType.Start:
		{
			Application.LoadLevel("MainScene");
			break;
		}
		}
	}
	
	void Update()
	{
		
	}
}
