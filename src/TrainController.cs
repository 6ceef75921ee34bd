/*
 * Swaps the train's look and lets the player orbit the camera around it by dragging. Setting the
 * static trainNum and choiceTrain requests a new model; on the next Update, changeTrain restyles
 * the head and four body cars and clears the flag. Each frame touchAngleInput turns a drag of more
 * than 25 pixels into a direction, which is held until the button is released, and Left or Right
 * then spins the camera around trainMain.
 */
using UnityEngine;

public class TrainController : MonoBehaviour
{
    /// <summary>
    /// Model n (1 to 4) uses meshs and materials at index 2(n − 1) for the head and 2n − 1 for
    /// every body car, so both arrays need at least eight entries.
    /// </summary>
    public Mesh[] meshs;
	public Material[] materials;
	/// <summary>
	/// Which model to show, from 1 to 4. choiceTrain requests the swap, which happens on the next
	/// Update.
	/// </summary>
	public static int trainNum = Global.TRAINONE;
	public GameObject head;
	public GameObject body1;
	public GameObject body2;
	public GameObject body3;
	public GameObject body4;
	public Transform camera;
	/// <summary>
	/// Up and Down are detected, but Update does nothing with them; only Left and Right move the
	/// camera.
	/// </summary>
	private enum DirectInput { Null, Left, Right, Up, Down }
	private DirectInput curDirect;
	/// <summary>
	/// True from press until a direction is chosen, so one drag yields at most one direction.
	/// </summary>
	private bool activeInput;
	/// <summary>
	/// Start of the current drag in screen pixels; offsets from it decide the direction.
	/// </summary>
	private Vector3 currentPos;
	public Transform trainMain;
	public static bool choiceTrain = false;

	void Start()
	{

	}
	/// <summary>
	/// A trainNum outside 1 to 4 matches no case, so choiceTrain stays true and the call repeats
	/// every frame with no effect.
	/// </summary>
	private void changeTrain()
	{
		if (TrainController.choiceTrain == true)
		{
			switch (TrainController.trainNum)
			{
				case Global.TRAINONE:
					// Scale is set on all five parts every time, so a stretch from a previous
					// model never carries over; only z differs between models.
					head.transform.localScale = new Vector3(1, 1, 1);
					body1.transform.localScale = new Vector3(1, 1, 1);
					body2.transform.localScale = new Vector3(1, 1, 1);
					body3.transform.localScale = new Vector3(1, 1, 1);
					body4.transform.localScale = new Vector3(1, 1, 1);
					head.GetComponent<MeshFilter>().mesh = this.meshs[0];
					body1.GetComponent<MeshFilter>().mesh = this.meshs[1];
					body2.GetComponent<MeshFilter>().mesh = this.meshs[1];
					body3.GetComponent<MeshFilter>().mesh = this.meshs[1];
					body4.GetComponent<MeshFilter>().mesh = this.meshs[1];
					head.GetComponent<MeshRenderer>().material = this.materials[0];
					body1.GetComponent<MeshRenderer>().material = this.materials[1];
					body2.GetComponent<MeshRenderer>().material = this.materials[1];
					body3.GetComponent<MeshRenderer>().material = this.materials[1];
					body4.GetComponent<MeshRenderer>().material = this.materials[1];
					// Cleared only after a model is applied, so the swap runs once per request.
					TrainController.choiceTrain = false;
					break;
				case Global.TRAINTWO:
					head.transform.localScale = new Vector3(1, 1, 1.25f);
					body1.transform.localScale = new Vector3(1, 1, 1.1f);
					body2.transform.localScale = new Vector3(1, 1, 1.1f);
					body3.transform.localScale = new Vector3(1, 1, 1.1f);
					body4.transform.localScale = new Vector3(1, 1, 1.1f);
					head.GetComponent<MeshFilter>().mesh = this.meshs[2];
					body1.GetComponent<MeshFilter>().mesh = this.meshs[3];
					body2.GetComponent<MeshFilter>().mesh = this.meshs[3];
					body3.GetComponent<MeshFilter>().mesh = this.meshs[3];
					body4.GetComponent<MeshFilter>().mesh = this.meshs[3];
					head.GetComponent<MeshRenderer>().material = this.materials[2];
					body1.GetComponent<MeshRenderer>().material = this.materials[3];
					body2.GetComponent<MeshRenderer>().material = this.materials[3];
					body3.GetComponent<MeshRenderer>().material = this.materials[3];
					body4.GetComponent<MeshRenderer>().material = this.materials[3];
					TrainController.choiceTrain = false;
					break;
				case Global.TRAINTHREE:
					head.transform.localScale = new Vector3(1, 1, 0.9f);
					body1.transform.localScale = new Vector3(1, 1, 1.25f);
					body2.transform.localScale = new Vector3(1, 1, 1.3f);
					body3.transform.localScale = new Vector3(1, 1, 1.3f);
					body4.transform.localScale = new Vector3(1, 1, 1.3f);
					head.GetComponent<MeshFilter>().mesh = this.meshs[4];
					body1.GetComponent<MeshFilter>().mesh = this.meshs[5];
					body2.GetComponent<MeshFilter>().mesh = this.meshs[5];
					body3.GetComponent<MeshFilter>().mesh = this.meshs[5];
					body4.GetComponent<MeshFilter>().mesh = this.meshs[5];
					head.GetComponent<MeshRenderer>().material = this.materials[4];
					body1.GetComponent<MeshRenderer>().material = this.materials[5];
					body2.GetComponent<MeshRenderer>().material = this.materials[5];
					body3.GetComponent<MeshRenderer>().material = this.materials[5];
					body4.GetComponent<MeshRenderer>().material = this.materials[5];
					TrainController.choiceTrain = false;
					break;
				case Global.TRAINFOUR:
					head.transform.localScale = new Vector3(1, 1, 1.06f);
					body1.transform.localScale = new Vector3(1, 1, 1.15f);
					body2.transform.localScale = new Vector3(1, 1, 1.32f);
					body3.transform.localScale = new Vector3(1, 1, 1.17f);
					body4.transform.localScale = new Vector3(1, 1, 1.3f);
					head.GetComponent<MeshFilter>().mesh = this.meshs[6];
					body1.GetComponent<MeshFilter>().mesh = this.meshs[7];
					body2.GetComponent<MeshFilter>().mesh = this.meshs[7];
					body3.GetComponent<MeshFilter>().mesh = this.meshs[7];
					body4.GetComponent<MeshFilter>().mesh = this.meshs[7];
					head.GetComponent<MeshRenderer>().material = this.materials[6];
					body1.GetComponent<MeshRenderer>().material = this.materials[7];
					body2.GetComponent<MeshRenderer>().material = this.materials[7];
					body3.GetComponent<MeshRenderer>().material = this.materials[7];
					body4.GetComponent<MeshRenderer>().material = this.materials[7];
					TrainController.choiceTrain = false;
					break;
			}
		}
	}
    void Update()
    {
		if (TrainController.choiceTrain == true)
		{
			this.changeTrain();
		}
        // Reading input before the switch lets a direction chosen this frame act in the same
        // frame.
        this.touchAngleInput();
        switch (curDirect)
        {
            case DirectInput.Up:
                break;
            case DirectInput.Down:
                break;
            case DirectInput.Left:
                // Turns 20° per second around the vertical axis through trainMain for as long as
                // the direction holds: a 1.5 s hold turns 30°.
                this.camera.transform.RotateAround(trainMain.transform.position, Vector3.down, Time.deltaTime * 20);
                break;
            case DirectInput.Right:
                this.camera.transform.RotateAround(trainMain.transform.position, Vector3.up, Time.deltaTime * 20);
                break;

        }

        //触屏取消
        if (Input.GetMouseButtonUp(0))
        {
            activeInput = false;
            curDirect = DirectInput.Null;
        }
    }
    private void touchAngleInput()
    {
        // Once a direction is set, no new gesture is read until release clears it.
        if (curDirect != DirectInput.Null)
            return;
        // A press records the drag's start and arms activeInput; the checks below then run in the
        // same frame, where the offset is still zero.
        if (Input.GetMouseButtonDown(0))
        {
            this.activeInput = true;
            currentPos = Input.mousePosition;
        }
        if (Input.GetMouseButton(0) && activeInput)
        {
            float angle = CalculateAngle.getAngle(this.currentPos, Input.mousePosition);
            //滑动距离超过 25 时判定方向
            if (Input.mousePosition.x - currentPos.x > 25)
            {
                if (angle < 45 && angle > -45)
                {
                    curDirect = DirectInput.Right;
                    activeInput = false;
                }
                else if (angle >= 45)
                {
                    curDirect = DirectInput.Up;
                    activeInput = false;
                }
                else if (angle <= -45)
                {
                    curDirect = DirectInput.Down;
                    activeInput = false;
                }
            }
            else if (Input.mousePosition.x - currentPos.x < -25)
            {
                if (angle < 45 && angle > -45)
                {
                    curDirect = DirectInput.Left;
                    activeInput = false;
                }
                else if (angle >= 45)
                {
                    curDirect = DirectInput.Down;
                    activeInput = false;
                }
                else if (angle <= -45)
                {
                    curDirect = DirectInput.Up;
                    activeInput = false;
                }
            }
            else if (Input.mousePosition.y - currentPos.y > 25)
            {
                if (Input.mousePosition.x - currentPos.x > 0)
                {
                    if (angle > 45 && angle <= 90)
                    {
                        curDirect = DirectInput.Up;
                        activeInput = false;
                    }
                    else if (angle <= 45 && angle >= -45)
                    {
                        curDirect = DirectInput.Right;
                        activeInput = false;
                    }
                }
                else if (Input.mousePosition.x - currentPos.x < 0)
                {
                    if (angle < -45 && angle >= -89)
                    {
                        curDirect = DirectInput.Up;
                        activeInput = false;
                    }
                    else if (angle >= -45)
                    {
                        curDirect = DirectInput.Left;
                        activeInput = false;
                    }
                }
            }
            else if (Input.mousePosition.y - currentPos.y < -25)
            {
                if (Input.mousePosition.x - currentPos.x > 0)
                {
                    if (angle > -89 && angle < -45)
                    {
                        curDirect = DirectInput.Down;
                        activeInput = false;
                    }
                    else if (angle >= -45)
                    {
                        curDirect = DirectInput.Right;
                        activeInput = false;
                    }

                }
                else if (Input.mousePosition.x - currentPos.x < 0)
                {
                    if (angle > 45 && angle < 89)
                    {
                        curDirect = DirectInput.Down;
                        activeInput = false;
                    }
                    else if (angle <= 45)
                    {
                        curDirect = DirectInput.Left;
                        activeInput = false;
                    }
                }
            }

            // After a direction is picked, the start point moves to the current position, so any
            // later drag is measured from here.
            if (!activeInput)
            {
                currentPos = Input.mousePosition;
            }
        }
        // Release clears the direction in the same frame. Update repeats this check, so the
        // reset happens either way.
        if (Input.GetMouseButtonUp(0))
        {
            activeInput = false;
            curDirect = DirectInput.Null;
        }
    }

}
