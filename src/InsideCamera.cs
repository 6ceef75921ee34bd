using UnityEngine;

public class InsideCamera : MonoBehaviour
{
    public GameObject insideCamera;
    float normalDistance;
    float camareFieldView;
    private Transform chenei,huoche; 

    void Start()
    {

    }
	// Update is called once per frame
    void FixedUpdate()
    {
        // Runs once per physics step while the key is held, so holding it turns the camera by 90°
        // on every step, not once per press.
        if (Input.GetKey("a"))
        {
            insideCamera.transform.Rotate(Vector3.down * 90);
        }
        if (Input.GetKey("d"))
        {
            insideCamera.transform.Rotate(Vector3.up * 90);
        }
    }
}
