/*
 * Every 0.5 seconds, shows one randomly chosen button and hides the rest.
 */
using UnityEngine;

public class ufoButtonBlinkManager : MonoBehaviour {
	public GameObject[] buttons;
	private int randNumber;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < buttons.Length; i++) 
		{
			buttons[i].SetActive(false);
		}
		InvokeRepeating ("SwitchButtons", 0.0f, 0.5f);
	}

	void SwitchButtons () 
	{
		for (int i = 0; i < buttons.Length; i++) 
		{
			buttons[i].SetActive(false);
		}
		// The integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1;
		// the same button may be chosen twice in a row.
		randNumber = Random.Range(0, buttons.Length);
		buttons[randNumber].SetActive(true);
	}

}
