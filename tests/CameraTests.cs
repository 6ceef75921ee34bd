/*
 * Drives the two camera scripts with held keys and the scroll wheel, and checks where the cameras
 * end up. Game orbits the main camera about the head transform it is given, keeping the same
 * distance, and keeps the field of view within bounds. InsideCamera turns the cabin camera a
 * quarter turn for each press, also at a frame rate where the press frame runs two physics steps.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    [Fact]
    public void KeysOrbitTheMainCameraAroundTheLocomotiveAndTheWheelSetsTheFieldOfView()
    {
        GameObject head = new GameObject("Head");
        GameObject main = new GameObject("Main Camera");
        main.tag = "MainCamera";
        main.AddComponent<Camera>();
        main.AddComponent<Game>().chetou = head.transform;
        main.transform.position = new Vector3(0, 0, -10);

        // Twenty-five frames of A leave the camera 10 from the head, the distance it started at,
        // but more than 1 toward -x.
        Hold(KeyCode.A, 25);
        Assert.Equal(10f, Vector3.Distance(main.transform.position, head.transform.position), 3);
        Assert.True(main.transform.position.x < -1);

        // From the stub camera's 60, five frames with the wheel at 1 give 65, one degree a frame.
        // A hundred more would pass 160, but the view stops at 120, and two hundred frames at -1
        // stop it at 30.
        Input.SetAxis("Mouse ScrollWheel", 1);
        Engine.RunFrames(5);
        Assert.Equal(65f, main.transform.camera.fieldOfView);
        Engine.RunFrames(100);
        Assert.Equal(120f, main.transform.camera.fieldOfView);
        Input.SetAxis("Mouse ScrollWheel", -1);
        Engine.RunFrames(200);
        Assert.Equal(30f, main.transform.camera.fieldOfView);
    }

    [Fact]
    public void OnePressTurnsTheCabinCameraAQuarter()
    {
        GameObject cabin = new GameObject("chenei");
        GameObject camera = new GameObject("Cabin Camera");
        camera.transform.parent = cabin.transform;
        cabin.AddComponent<InsideCamera>().insideCamera = camera;

        // Hold keeps the key down for six frames and then runs one released frame. The turn from
        // forward +z to +x is a single quarter, not one per frame held, and A turns it back.
        Hold(KeyCode.D, 6);
        Assert.Equal(1f, camera.transform.forward.x, 3);
        Hold(KeyCode.A, 6);
        Assert.Equal(1f, camera.transform.forward.z, 3);
        // At 25 frames a second, two physics steps run in the frame of the press.
        Time.captureFramerate = 25;
        Hold(KeyCode.D, 6);
        Assert.Equal(1f, camera.transform.forward.x, 3);
    }
}
