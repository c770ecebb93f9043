using UnityEngine;

public class MakeDamage : MonoBehaviour
{
	public Lifebar lifeBar;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void MakeDamageMethod()
	{
		// Fixed damage of one point per call.
		lifeBar.TakeDamage(1.0f);
	}
}
