/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class UFOcontrolsManager : MonoBehaviour {

	void Start () {
		
	}
	
	
	void Update () {
		
	}
}
