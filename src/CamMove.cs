/*
 * While W is held the object moves forward along its own axis at 10 units per second, and while S
 * is held it moves backward at the same rate.
 */
using UnityEngine;

public class CamMove : MonoBehaviour {
	
	void Start ()
	{
		Debug.Log("Press 'W' to move foreward and 'S' to move back!");
	}
	
	
	void Update ()
	{
		if (Input.GetKey(KeyCode.W))
		{
			transform.position += transform.forward * 10f * Time.deltaTime;
		}
		if (Input.GetKey(KeyCode.S))
		{
			transform.position += transform.forward * (-10f) * Time.deltaTime;
		}
	}
}
