/*
 * Keeps three mutually exclusive mood flags and mirrors them into same-named Animator bool
 * parameters. Other scripts reach it through the static charAnimState set in Start, and each frame
 * it polls the Lifebar singleton.
 */
using UnityEngine;

public class CharacterAnimState : MonoBehaviour 
{
	public bool isHappy;
	public bool isAngry;
	public bool isDead;
	Animator anim;
	public static CharacterAnimState charAnimState;

	void Start () 
	{
		anim = gameObject.GetComponent<Animator>();
		charAnimState = gameObject.GetComponent<CharacterAnimState>();
	}
	
	void Update () 
	{
		// Health from just above 0 up to 50 re-applies Angry every frame, overriding Happy; at 0
		// it stops, leaving Dead to the game-over coroutine.
		if (Lifebar._lifebar.GetActualHealt() <= 50 && Lifebar._lifebar.GetActualHealt() > 0)
		{
			ChangeAnimation("Angry");
		}
	}

	public void ChangeAnimation(string newState)
	{
		switch(newState)
		{
		case "Happy":
		{
			isHappy = true;
			isAngry = false;
			isDead = false;
			break;
		}

		case "Angry":
		{
			isHappy = false;
			isAngry = true;
			isDead = false;
			break;
		}

		case "Dead":
		{
			isHappy = false;
			isAngry = false;
			isDead = true;
			break;
		}
		}

		
		// An unknown state string leaves the flags unchanged but still pushes them to the
		// Animator.
		anim.SetBool("isHappy",isHappy);
		anim.SetBool("isAngry",isAngry);
		anim.SetBool("isDead",isDead);

	}
}
