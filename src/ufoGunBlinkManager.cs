/*
 * Shows the same random single-button blink, but switches every 0.2 seconds.
 */
using UnityEngine;

public class ufoGunBlinkManager : MonoBehaviour {
	public GameObject[] buttons;
	private int randNumber;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < buttons.Length; i++) 
		{
			buttons[i].SetActive(false);
		}
		// InvokeRepeating finds the method by name, so SwitchButtons must keep this name; the
		// first call happens at once.
		InvokeRepeating ("SwitchButtons", 0.0f, 0.2f);
	}

	void SwitchButtons () 
	{
		for (int i = 0; i < buttons.Length; i++) 
		{
			buttons[i].SetActive(false);
		}
		randNumber = Random.Range(0, buttons.Length);
		buttons[randNumber].SetActive(true);
	}

}
