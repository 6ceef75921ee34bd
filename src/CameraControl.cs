/*
 * Holds references to four cameras and several scene objects; its one working method,
 * onActiveFalse, switches all four cameras on, while Start and Update do nothing.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	
	public GameObject camera0;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	
	static private GameUI ui;
	private Transform rain;

	GameObject train0;
	GameObject train1;
	GameObject train2;
	GameObject train3;
	GameObject train4;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void onActiveFalse()
	{
		camera0.SetActive(true);
		camera1.SetActive(true);
		camera2.SetActive(true);
		camera3.SetActive(true);
	}

}
