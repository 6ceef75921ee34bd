using UnityEngine;

public class ChangeSkybox : MonoBehaviour
{
	public Material nightSky;
	public Material lightSky;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// Polled every frame, so toggling GameUI.isRain swaps the skybox on the next frame.
		if (GameUI.isRain)
		{
			RenderSettings.skybox = nightSky;
		}
		else
		{
			RenderSettings.skybox = lightSky;
		}
    }
}
