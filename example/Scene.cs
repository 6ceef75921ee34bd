/*
 * Builds the train ride's scene out of engine objects and drives it from text actions. Build makes
 * a closed square track, a five-car train, four cameras, sky and HUD objects, and returns the
 * Scene holding the objects that Play and Describe reach. Play turns one action string into input
 * that is set before a number of engine frames and cleared after them. Describe reads the
 * resulting state back as one line. Build only creates components, so their Start runs on the
 * first frame the caller runs.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The scene that Unity would load, built on the engine stand-in with the objects and names that
/// the scripts look up, and the user's actions on it.
/// </summary>
public class Scene
{
    /// <summary>
    /// Kept so Play and Describe can reach these objects after Build; cabin is the object named
    /// chenei.
    /// </summary>
    public GameObject train, head, cabin, cabinCamera, rainBoxes;
    public GameObject mainCamera, followCamera, freeCamera, cameraControl, hud;

    public static Scene Build()
    {
        // Set before any component exists, so scripts that read Application.bundleIdentifier on
        // their first frame already see it.
        Application.bundleIdentifier = Global.APP_ID;
        Scene s = new Scene();
        s.train = new GameObject("Train");
        SplineAnimatorCopy spline = s.train.AddComponent<SplineAnimatorCopy>();
        spline.nodes = new Transform[4];
        // Nodes go to (0,0,0), (100,0,0), (100,0,100) and (0,0,100), a closed square 400 units
        // round that SplineAnimatorCopy walks in order and then back to Node0.
        for (int i = 0; i < 4; i++)
            spline.nodes[i] = Child(null, "Node" + i, new Vector3(i == 1 || i == 2 ? 100 : 0, 0, i >= 2 ? 100 : 0)).transform;

        TrainController controller = s.train.AddComponent<TrainController>();
        // All eight mesh and material slots must be filled before Car reads slots 0 and 1 from
        // them below.
        controller.meshs = new Mesh[8];
        controller.materials = new Material[8];
        for (int i = 0; i < 8; i++)
        {
            controller.meshs[i] = new Mesh { name = "mesh" + i };
            controller.materials[i] = new Material { name = "material" + i };
        }
        // Cars sit 12 units apart along local z behind the head, all children of Train, so they
        // move with it.
        s.head = controller.head = Car(s.train, "Head", 0, controller, 0);
        controller.body1 = Car(s.train, "Body1", -12, controller, 1);
        controller.body2 = Car(s.train, "Body2", -24, controller, 1);
        controller.body3 = Car(s.train, "Body3", -36, controller, 1);
        controller.body4 = Car(s.train, "Body4", -48, controller, 1);
        controller.trainMain = s.train.transform;
        s.rainBoxes = Child(s.head, "RainBoxes", new Vector3(0, 5, 0));
        // The cabin camera sits at (0,2,3) under the cabin, which sits at (0,2,3) under the head,
        // so it starts 4 up and 6 ahead of the head's origin before any rotation or scaling.
        s.cabin = Child(s.head, "chenei", new Vector3(0, 2, 3));
        s.cabinCamera = Child(s.cabin, "Cabin Camera", new Vector3(0, 2, 3));
        s.cabinCamera.AddComponent<Camera>();
        s.cabin.AddComponent<InsideCamera>().insideCamera = s.cabinCamera;

        // The main camera is a root object 40 behind and 10 above the train's start; it is aimed
        // at the head at once, and the train controller gets its transform.
        s.mainCamera = Child(null, "Main Camera", new Vector3(0, 10, -40));
        s.mainCamera.tag = "MainCamera";
        s.mainCamera.AddComponent<Camera>();
        s.mainCamera.AddComponent<Game>().chetou = s.head.transform;
        s.mainCamera.transform.LookAt(s.head.transform);
        controller.camera = s.mainCamera.transform;
        s.followCamera = Child(null, "Follow Camera", new Vector3(0, 3, -8));
        s.followCamera.AddComponent<Camera>();
        s.followCamera.AddComponent<CameraFollow>().Target = s.head.transform;
        s.freeCamera = Child(null, "Free Camera", new Vector3(0, 5, -30));
        s.freeCamera.AddComponent<Camera>();
        s.freeCamera.AddComponent<CamMove>();
        s.cameraControl = new GameObject("CameraControl");
        CameraControl cameras = s.cameraControl.AddComponent<CameraControl>();
        cameras.camera0 = s.mainCamera;
        cameras.camera1 = s.followCamera;
        cameras.camera2 = s.freeCamera;
        cameras.camera3 = s.cabinCamera;

        ChangeSkybox sky = new GameObject("Sky").AddComponent<ChangeSkybox>();
        sky.nightSky = new Material { name = "night" };
        sky.lightSky = new Material { name = "light" };
        new GameObject("Taltetix").AddComponent<InitTaltetix>();

        s.hud = new GameObject("HUD");
        // Every label starts at 0 except time, which starts at 00:00:00, and name is then
        // overwritten with SpeedNight.
        foreach (string name in new[] { "name", "speed", "score", "distance", "time" })
            Child(s.hud, name, Vector3.zero).AddComponent<UILabel>().text = name == "time" ? "00:00:00" : "0";
        s.hud.transform.FindChild("name").GetComponent<UILabel>().text = "SpeedNight";
        foreach (string name in new[] { "speedTitle", "speedPanel", "start", "runSound", "mingdiSound", "rain", "car", "inside", "gift", "fast", "slow", "slider" })
        {
            GameObject widget = Child(s.hud, name, Vector3.zero);
            widget.AddComponent<UISprite>();
            // speedTitle and speedPanel get no Collider, so UICamera.Click ignores them; every
            // other widget in this list can be clicked.
            if (name != "speedTitle" && name != "speedPanel")
                widget.AddComponent<Collider>();
        }
        GameObject slider = s.hud.transform.FindChild("slider").gameObject;
        slider.AddComponent<UISlider>();
        slider.AddComponent<SliderSpeed>().title = s.hud.transform.FindChild("speedTitle").gameObject;
        Child(s.hud, "scoreTimes", Vector3.zero).AddComponent<UISpriteAnimation>();
        s.hud.AddComponent<GameUI>();
        UpdateUISprite skin = s.hud.AddComponent<UpdateUISprite>();
        skin.root = s.hud.transform;
        skin.atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
        skin.font = new GameObject("Font").AddComponent<UIFont>();
        return s;
    }

    /// <summary>
    /// With a null parent the object stays at the root; the position is set after parenting, so it
    /// is relative to the parent.
    /// </summary>
    private static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.localPosition = localPosition;
        return go;
    }

    /// <summary>A car of the train showing model 1: mesh and material slot 0 for the head, 1 for the bodies.</summary>
    private static GameObject Car(GameObject train, string name, float z, TrainController controller, int slot)
    {
        GameObject car = Child(train, name, new Vector3(0, 0, z));
        car.AddComponent<MeshFilter>().mesh = controller.meshs[slot];
        car.AddComponent<MeshRenderer>().material = controller.materials[slot];
        return car;
    }

    /// <summary>
    /// click:NAME, key:NAME[:N], drag:DX,DY[:N], wheel:D[:N], slider:V or wait:N, as the README tells.
    /// </summary>
    public void Play(string action)
    {
        // For example, key:w:30 splits into key, w and 30, so W is held for 30 frames; without a
        // third part one frame runs, wait reads its count from the second part, and click and
        // slider ignore any third part.
        string[] parts = action.Split(':');
        int frames = parts.Length > 2 ? int.Parse(parts[2]) : 1;
        switch (parts[0])
        {
            case "click":
                UICamera.Click(hud.transform.FindChild(parts[1]).gameObject);
                Engine.RunFrames(1);
                break;
            case "key":
                KeyCode key = Input.KeyByName(parts[1]);
                Input.SetKey(key, true);
                Engine.RunFrames(frames);
                // The key is released only after the frames have run, so Input reports its Up in
                // the first frame of the next action that runs frames.
                Input.SetKey(key, false);
                break;
            case "drag":
                string[] by = parts[1].Split(',');
                // The press starts at the screen middle and is held there for one frame before the
                // pointer jumps; drag:40,-10:5 moves it 40 right and 10 down, runs 5 frames and
                // then releases the button.
                Vector3 middle = new Vector3(Global.HALF_SRC_WIDTH, Global.HALF_SRC_HEIGHT, 0);
                Input.mousePosition = middle;
                Input.SetMouseButton(0, true);
                Engine.RunFrames(1);
                Input.mousePosition = middle + new Vector3(Number(by[0]), Number(by[1]), 0);
                Engine.RunFrames(frames);
                Input.SetMouseButton(0, false);
                break;
            case "wheel":
                // The scroll axis holds D for every one of these frames and is reset to 0
                // afterwards, so scripts see it only during them.
                Input.SetAxis("Mouse ScrollWheel", Number(parts[1]));
                Engine.RunFrames(frames);
                Input.SetAxis("Mouse ScrollWheel", 0);
                break;
            case "slider":
                // The UISlider clamps the value to 0..1, so slider:1.5 sets 1.
                hud.transform.FindChild("slider").GetComponent<UISlider>().sliderValue = Number(parts[1]);
                Engine.RunFrames(1);
                break;
            case "wait":
                Engine.RunFrames(int.Parse(parts[1]));
                break;
            default:
                // Main does not catch this, so any unknown verb ends the run.
                throw new ArgumentException("unknown action: " + action);
        }
    }

    private static float Number(string text)
    {
        // The invariant culture keeps 0.5 meaning one half whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>One line of what the screen shows.</summary>
    public string Describe()
    {
        Transform ui = hud.transform;
        // hud shows title while the start widget is active and buttons otherwise; needle is
        // speedTitle's z angle to one decimal; cabinTurn is the cabin camera's local yaw in whole
        // degrees.
        return String.Format(CultureInfo.InvariantCulture,
            "hud={0} speed={1} needle={2:F1} rain={3} sky={4} cabin={5} main={6} train={7} mesh={8} scale={9} pos={10} camera={11} fov={12} follow={13} free={14} cabinTurn={15:F0} paused={16}",
            ui.FindChild("start").gameObject.activeSelf ? "title" : "buttons",
            ui.FindChild("speed").GetComponent<UILabel>().text,
            ui.FindChild("speedTitle").transform.eulerAngles.z,
            OnOff(rainBoxes), RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name,
            OnOff(cabin), OnOff(mainCamera),
            TrainController.trainNum, head.GetComponent<MeshFilter>().mesh.name, head.transform.localScale,
            train.transform.position, mainCamera.transform.position, mainCamera.transform.camera.fieldOfView,
            followCamera.transform.position, freeCamera.transform.position,
            cabinCamera.transform.localRotation.eulerAngles.y, Global.m_gamePause ? "yes" : "no");
    }

    private static string OnOff(GameObject go)
    {
        // activeSelf is the object's own flag, so a child whose parent is inactive still reports
        // on.
        return go.activeSelf ? "on" : "off";
    }
}
