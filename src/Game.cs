/*
 * The orbit pivot is the chetou transform, and the camera is found by its MainCamera tag, both in
 * Start, so Start must run before Update can use them. Each frame Update applies the key rotations
 * and then calls touchAngleInput, which turns a drag into a direction stored in curDirect. Update
 * goes on rotating by that direction until the button is released, and then adjusts the field of
 * view. curDirect, activeInput and currentPos are shared by Update and touchAngleInput. Instance
 * looks for the scene's Game the first time it is read and caches it.
 */
using UnityEngine;

/// <summary>
/// Orbits the camera around the train from keys, swipes and the scroll wheel; all input is read in
/// Update.
/// </summary>
public class Game : MonoBehaviour
{
	/// <summary>
	/// huoche is the point the camera orbits, copied from chetou in Start.
	/// </summary>
	Transform huoche;
	Transform mainCamera;

    float normalDistance;
	float cameraFieldView;

	public Transform chetou;

	/// <summary>
	/// Null means no swipe is applied; activeInput is true while a press is held and not yet
	/// classified; currentPos is the press point or the point of the last classification.
	/// </summary>
	DirectInput curDirect = DirectInput.Null;
	bool activeInput;
	Vector3 currentPos;

	private static Game _instance = null;
	public static Game Instance
	{
		get
		{
			// FindObjectOfType returns null when there is no Game in the scene, so Instance can be
			// null.
			if (_instance == null)
				_instance = GameObject.FindObjectOfType(typeof(Game)) as Game;
			return _instance;
		}
	}
	
	enum DirectInput
	{
		Null,
		Left,
		Right,
		Up,
		Down
	}
	
	void Start()
	{
		huoche = chetou;
		mainCamera = GameObject.FindWithTag("MainCamera").transform;
    }

	void Update()
	{
		// A and D orbit around the vertical axis at 20 degrees per second; W and S turn around
		// world forward at only 2 degrees per second.
		if (Input.GetKey("a"))
			mainCamera.RotateAround(huoche.position, Vector3.up, 20 * Time.deltaTime);
		if (Input.GetKey("d"))
			mainCamera.RotateAround(huoche.position, Vector3.down, 20 * Time.deltaTime);

		if (Input.GetKey("w"))
			mainCamera.RotateAround(huoche.position, Vector3.forward, 2 * Time.deltaTime);
		if (Input.GetKey("s"))
			mainCamera.RotateAround(huoche.position, Vector3.back, 2 * Time.deltaTime);
		touchAngleInput();

		
		// Only Left and Right rotate here, with the same axes and rate as D and A; Up and Down are
		// recognized but leave the camera alone.
		switch (curDirect)
		{
		case DirectInput.Up:
			break;
		case DirectInput.Down:
			break;
		case DirectInput.Left:
			mainCamera.RotateAround(huoche.position, Vector3.down, 20 * Time.deltaTime);
			break;
		case DirectInput.Right:
			mainCamera.RotateAround(huoche.position, Vector3.up, 20 * Time.deltaTime);
			break;
		}

		// A swipe direction persists every frame until the button is released, so a single
		// swipe keeps the camera orbiting.
		if (Input.GetMouseButtonUp(0))
		{
			// This reset is needed because touchAngleInput returns before its own release check
			// whenever a direction is already set.
			activeInput = false;
			curDirect = DirectInput.Null;
		}

		// Field of view moves one degree per frame while the wheel turns and is kept within
		// 30 to 120 degrees.
		if (Input.GetAxis("Mouse ScrollWheel") < 0 && mainCamera.camera.fieldOfView > 30)
		{
			mainCamera.camera.fieldOfView -= 1;
		}
		if (Input.GetAxis("Mouse ScrollWheel") > 0 && mainCamera.camera.fieldOfView < 120)
		{
			mainCamera.camera.fieldOfView += 1;
		}
	}

    /// <summary>
    /// Classifies one drag. Once the pointer has moved more than 25 pixels from the press point,
    /// checked first along x and then along y, the slope angle picks a direction and activeInput is
    /// cleared so nothing more is classified until release.
    /// </summary>
    void touchAngleInput()
    {
        if (curDirect != DirectInput.Null)
            return;
        if (Input.GetMouseButtonDown(0))
        {
            activeInput = true;
            currentPos = Input.mousePosition;
        }
        if (Input.GetMouseButton(0))
        {
            if (activeInput)
            {
                float angle = CalculateAngle.getAngle(currentPos, Input.mousePosition);
                // Pressing at (100,100) and moving to (140,110) moves x by 40, and atan(10/40) is
                // about 14 degrees, so the result is Right.
                if (Input.mousePosition.x - currentPos.x > 25.0f)
                {
                    if (angle < 45.0f && angle > -45.0f)
                    {
                        curDirect = DirectInput.Right;
                        activeInput = false;
                    }
                    else if (angle >= 45.0f)
                    {
                        curDirect = DirectInput.Up;
                        activeInput = false;
                    }
                    else if (angle <= -45.0f)
                    {
                        curDirect = DirectInput.Down;
                        activeInput = false;
                    }
                }
                else if (Input.mousePosition.x - currentPos.x < -25.0f)
                {
                    if (angle < 45.0f && angle > -45.0f)
                    {
                        curDirect = DirectInput.Left;
                        activeInput = false;
                    }
                    else if (angle >= 45.0f)
                    {
                        curDirect = DirectInput.Down;
                        activeInput = false;
                    }
                    else if (angle <= -45.0f)
                    {
                        curDirect = DirectInput.Up;
                        activeInput = false;
                    }
                }
                else if (Input.mousePosition.y - currentPos.y > 25.0f)
                {
                    if (Input.mousePosition.x - currentPos.x > 0)
                    {
                        if (angle > 45.0f && angle <= 90.0f)
                        {
                            curDirect = DirectInput.Up;
                            activeInput = false;
                        }
                        else if (angle <= 45.0f && angle >= -45.0f)
                        {
                            curDirect = DirectInput.Right;
                            activeInput = false;
                        }
                    }
                    else if (Input.mousePosition.x - currentPos.x < 0)
                    {
                        if (angle < -45.0f && angle >= -89.0f)
                        {
                            curDirect = DirectInput.Up;
                            activeInput = false;
                        }
                        else if (angle >= -45.0f)
                        {
                            curDirect = DirectInput.Left;
                            activeInput = false;
                        }
                    }
                }
                else if (Input.mousePosition.y - currentPos.y < -25.0f)
                {
                    if (Input.mousePosition.x - currentPos.x > 0)
                    {
                        if (angle > -89.0f && angle < -45.0f)
                        {
                            curDirect = DirectInput.Down;
                            activeInput = false;
                        }
                        else if (angle >= -45.0f)
                        {
                            curDirect = DirectInput.Right;
                            activeInput = false;
                        }
                    }
                    else if (Input.mousePosition.x - currentPos.x < 0)
                    {
                        if (angle > 45.0f && angle < 89.0f)
                        {
                            curDirect = DirectInput.Down;
                            activeInput = false;
                        }
                        else if (angle <= 45.0f)
                        {
                            curDirect = DirectInput.Left;
                            activeInput = false;
                        }
                    }
                }
                // After a classification the reference point moves to the current pointer.
                if (!activeInput)
                {
                    currentPos = Input.mousePosition;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            activeInput = false;
            curDirect = DirectInput.Null;
        }
    }

	public void Brake()
	{
	}

	public enum SPEED_STATE
	{
		NORMAL,
		SPEED_UP,
		SLOW_DOWN,
		BRAKE
	}
}
