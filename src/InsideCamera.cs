using UnityEngine;

public class InsideCamera : MonoBehaviour
{
    public GameObject insideCamera;
    float normalDistance;
    float cameraFieldView;
    private Transform chenei,huoche; 

    void Start()
    {

    }
	// Update is called once per frame
    void Update()
    {
        // One press turns the camera by 90°, however long the key is held.
        if (Input.GetKeyDown("a"))
        {
            insideCamera.transform.Rotate(Vector3.down * 90);
        }
        if (Input.GetKeyDown("d"))
        {
            insideCamera.transform.Rotate(Vector3.up * 90);
        }
    }
}
