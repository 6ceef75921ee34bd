/*
 * Each frame sets the train speed from a UISlider and turns the title dial toward an angle that
 * matches that speed.
 */
using UnityEngine;

public class SliderSpeed : MonoBehaviour
{
	private UISlider mSlider;
	private float speedValue;
	public GameObject title;
	Transform to;

	// Use this for initialization
	void Start()
	{
		mSlider = this.GetComponent<UISlider>();
	}

	// Update is called once per frame
	void Update()
	{
		speedValue = mSlider.sliderValue;
		// A slider at 0 gives 0.0001 and a slider at 1 gives 0.0031.
		SplineAnimatorCopy.speed = speedValue * 0.003f + 0.0001f;
		float speedRatio = SplineAnimatorCopy.speed / 300f;
		// The target angle works out to about -86667 times speed, minus 240: -248.7 at 0.0001 and
		// about -508.7 at 0.0031. Lerp clamps Time.time to 1, so after the first second the dial
		// snaps straight to the target.
		float title_rotate = -speedRatio * 2.6e7f - 240f;
		title.transform.rotation = Quaternion.Lerp(title.transform.rotation, Quaternion.Euler(new Vector3(0f, 0f, title_rotate)), Time.time);
	}

}
