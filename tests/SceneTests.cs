/*
 * Builds the whole scene with Scene.Build, lets one frame run, and then acts as a user through
 * scene.Play. Its action strings name a wait in frames, a click on a HUD button, a key with an
 * optional hold length, a slider value, or a drag with an offset and a length. Results are read
 * from the HUD's labels and objects, the scene's cameras and train, the game's static fields, and
 * the console text that GameTest gathers in log. Some tests set Time.captureFramerate so that a
 * press falls in a frame with two physics steps or with none.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The game's jobs, on the scene that the start loads, driven as a user would.</summary>
public class SceneTests : GameTest
{
    /// <summary>
    /// A bare BaseUI subclass, so a second UI can be shown above the HUD in the back-command test.
    /// </summary>
    class Panel : BaseUI
    {
    }

    readonly Scene scene;

    public SceneTests()
    {
        scene = Scene.Build();
        // This first frame has already run when a test starts, and the launch test reads the log
        // it left.
        Engine.RunFrames(1);
    }

    GameObject Hud(string name)
    {
        // Only direct children of the HUD are searched. A missing name makes FindChild return
        // null, so the test fails with a NullReferenceException.
        return scene.hud.transform.FindChild(name).gameObject;
    }

    string Label(string name)
    {
        return Hud(name).GetComponent<UILabel>().text;
    }

    void Play(params string[] actions)
    {
        foreach (string action in actions)
            scene.Play(action);
    }

    [Fact]
    public void LaunchTurnsTheListenerOnChecksTheNetworkAndInitsTheAdSdkOnceHalfASecondIn()
    {
        Assert.True(((FacadeListener)UnityEngine.Object.FindObjectOfType(typeof(FacadeListener))).enabled);
        Assert.Contains("NetUtil: network", log.ToString());
        // Frames here are 0.02 s (a wait of 100 is 2 s in the ride test). The constructor's frame
        // plus 22 is 0.46 s, before the init, and five more reach 0.56 s, past it.
        Play("wait:22");
        Assert.DoesNotContain("Taltetix: Init", log.ToString());
        Play("wait:5");
        // A second InitTaltetix added later must not init again: the log ends with exactly one
        // match.
        new GameObject("Taltetix again").AddComponent<InitTaltetix>();
        Play("wait:50");
        Assert.Single(Regex.Matches(log.ToString(), "Taltetix: Init"));
    }

    [Fact]
    public void StartHidesTheTitleShowsTheButtonsAndAsksForTheGridAd()
    {
        Assert.False(Hud("rain").activeSelf);
        Play("click:start");
        Assert.False(Hud("name").activeSelf || Hud("start").activeSelf);
        Assert.True(Hud("rain").activeSelf && Hud("slider").activeSelf && Hud("gift").activeSelf);
        Assert.Contains("ShowAd GRID at MID_CENTER", log.ToString());
    }

    [Fact]
    public void RainTogglesTheRainBoxesAndTheNightSky()
    {
        Play("click:start", "click:rain");
        Assert.True(scene.rainBoxes.activeSelf);
        Assert.Equal("night", RenderSettings.skybox.name);
        Play("click:rain");
        Assert.False(scene.rainBoxes.activeSelf);
        Assert.Equal("light", RenderSettings.skybox.name);
    }

    [Fact]
    public void InsideSwapsTheMainCameraForTheCabin()
    {
        Play("click:start", "click:inside");
        Assert.True(scene.cabin.activeSelf);
        Assert.False(scene.mainCamera.activeSelf);
        Play("click:inside");
        Assert.False(scene.cabin.activeSelf);
        Assert.True(scene.mainCamera.activeSelf);
    }

    [Fact]
    public void CarCyclesTheFourModels()
    {
        Play("click:start");
        string[] meshes = { "mesh2", "mesh4", "mesh6", "mesh0" };
        string[] bodyMaterials = { "material3", "material5", "material7", "material1" };
        float[] headLengths = { 1.25f, 0.9f, 1.06f, 1f };
        // The expected number, (i + 1) % 4 + 1, runs 2, 3, 4, 1, so the count starts at 1 and
        // wraps after the fourth model. Each step also swaps the head mesh, the Body4 material and
        // the head's length scale.
        for (int i = 0; i < 4; i++)
        {
            Play("click:car");
            Assert.Equal((i + 1) % 4 + 1, TrainController.trainNum);
            Assert.Equal(meshes[i], scene.head.GetComponent<MeshFilter>().mesh.name);
            Assert.Equal(bodyMaterials[i], scene.train.transform.FindChild("Body4").GetComponent<MeshRenderer>().material.name);
            Assert.Equal(headLengths[i], scene.head.transform.localScale.z);
        }
    }

    [Fact]
    public void FastAndSlowStepTheSpeedByThreeAndSlowStopsAtZero()
    {
        // This runs without clicking start. Each fast adds 3, giving 6, and three slows give 3,
        // then 0, then still 0 rather than -3.
        Play("click:fast", "click:fast");
        Assert.Equal("6", Label("speed"));
        Play("click:slow");
        Assert.Equal("3", Label("speed"));
        Play("click:slow", "click:slow");
        Assert.Equal("0", Label("speed"));
    }

    [Fact]
    public void TheSliderSetsTheSpeedLabelAndTheNeedle()
    {
        // The needle turns a third of a degree per speed unit: from 10 to 310 the speed gains 300
        // and the needle 100°, from 111.3° to 211.3°.
        Play("click:start", "slider:0", "wait:60");
        Assert.Equal("10", Label("speed"));
        Assert.Equal(111.3f, Hud("speedTitle").transform.eulerAngles.z, 1);
        Play("slider:1", "wait:1");
        Assert.Equal("310", Label("speed"));
        Assert.Equal(211.3f, Hud("speedTitle").transform.eulerAngles.z, 1);
    }

    [Fact]
    public void TheTrainRidesItsPathAtTheSpeed()
    {
        Play("click:start", "wait:1");
        Vector3 before = scene.train.transform.position;
        Play("wait:100");
        // 0.0031 of the 400-unit path a second, for 2 s, along the first side.
        Assert.Equal(2.48f, scene.train.transform.position.x - before.x, 2);
        Assert.Equal(1f, scene.train.transform.forward.x, 3);
    }

    [Fact]
    public void HomePausesAndResumes()
    {
        Play("click:start", "key:home");
        Vector3 paused = scene.train.transform.position;
        Play("wait:20");
        Assert.True(Global.m_gamePause);
        Assert.Equal(paused.x, scene.train.transform.position.x);
        Assert.Contains("ShowAd PUB_EX at MID_BOTTOM", log.ToString());
        Play("key:home", "wait:20");
        Assert.False(Global.m_gamePause);
        Assert.True(scene.train.transform.position.x > paused.x);
        // At 25 frames a second, two physics steps run in the frame of the press.
        Time.captureFramerate = 25;
        // The press frame runs two physics steps, and the game must still end up paused, so the
        // press toggles the pause once.
        Play("key:home");
        Assert.True(Global.m_gamePause);
    }

    [Fact]
    public void ResetZeroesTheCountersAndEasesToTheStartSpeed()
    {
        GameUI ui = GameUI.instance;
        ui.score = 5;
        ui.distance = 7;
        ui.time = 61000;
        // The score and distance labels and the time string go back to zero. The 61000 ms would
        // otherwise show as a minute and a second.
        ui.Reset();
        Assert.Equal(new[] { "0", "0", "00:00:00" }, new[] { Label("score"), Label("distance"), ui.timeStr });
        // At 0.02 s a frame, 99 frames are 1.98 s and 101 are 2.02 s. So the ease to
        // START_CAR_SPEED.z ends about two seconds after Reset.
        Play("wait:99");
        Assert.True(ui.speed < Global.START_CAR_SPEED.z);
        Play("wait:2");
        Assert.Equal(Global.START_CAR_SPEED.z, ui.speed, 3);
    }

    [Fact]
    public void StartGameEasesTheSpeedUp()
    {
        GameUI.instance.StartGame();
        Play("wait:50");
        // 39 after 50 frames and 80 after 102, about one and two seconds in.
        Assert.Equal("39", Label("speed"));
        Play("wait:52");
        Assert.Equal("80", Label("speed"));
    }

    [Theory]
    [InlineData(-100, 5, 1)]
    [InlineData(100, 5, -1)]
    [InlineData(0, 100, 0)]
    [InlineData(30, 100, 0)]
    [InlineData(-30, -100, 0)]
    public void ASideSwipeOrbitsTheCameraUntilLetGo(int dx, int dy, int way)
    {
        Play("drag:" + dx + "," + dy + ":10", "wait:1");
        float x = scene.mainCamera.transform.position.x;
        // x is rounded to three places before its sign is taken, so a float residue near zero
        // counts as 0.
        Assert.Equal(way, System.Math.Sign(System.Math.Round(x, 3)));
        Play("wait:20");
        // Twenty more frames after the release leave x exactly where it was, so the orbit stops
        // when the drag ends.
        Assert.Equal(x, scene.mainCamera.transform.position.x);
    }

    [Fact]
    public void AtTwiceThePhysicsRateASwipeIsSeenAndLetGo()
    {
        // The press and the release fall in frames that run no physics step.
        Time.captureFramerate = 100;
        Play("drag:-100,5:9", "wait:20");
        // Game and TrainController each orbit it by 20° a second for the 0.1 s from swipe to release.
        Vector3 camera = scene.mainCamera.transform.position;
        // Two orbits of 20° a second over 0.1 s add up to 4°. Atan2(x, -z) reads the camera's
        // angle from the -z axis toward +x, in degrees.
        Assert.Equal(4.0, System.Math.Atan2(camera.x, -camera.z) * 180 / System.Math.PI, 2);
    }

    [Fact]
    public void WAndSMoveTheFreeCamera()
    {
        Play("key:w:50");
        Assert.Equal(-20f, scene.freeCamera.transform.position.z, 3);
        // One hold of S moves the camera back by 10, from the -20 that W left to -30.
        Play("key:s:50");
        Assert.Equal(-30f, scene.freeCamera.transform.position.z, 3);
    }

    [Fact]
    public void TheFollowCameraTrailsTheHeadAndLooksAtIt()
    {
        Play("click:start", "wait:100");
        Vector3 toHead = scene.head.transform.position - scene.followCamera.transform.position;
        Assert.InRange(toHead.magnitude, 7.4f, 7.6f);
        // After 2 s of riding, the camera is 7.4 to 7.6 from the head, and its forward vector is
        // within 0.001 of the unit vector toward the head.
        Assert.InRange(Vector3.Distance(scene.followCamera.transform.forward, toHead * (1 / toHead.magnitude)), 0f, 0.001f);
    }

    [Fact]
    public void EscapeQuits()
    {
        // At 100 frames a second, the frame of the press runs no physics step.
        Time.captureFramerate = 100;
        Play("key:escape");
        float time = Time.time;
        Play("wait:5");
        Assert.True(Engine.hasQuit);
        // After the quit, five waits leave Time.time unchanged, so no more frames advance time.
        Assert.Equal(time, Time.time);
    }

    [Fact]
    public void GiftAsksForTheStorePage()
    {
        Play("click:start", "click:gift");
        // The store link is built from Global.APP_ID.
        Assert.Contains("GotoGooglePlay market://details?id=" + Global.APP_ID, log.ToString());
    }

    [Fact]
    public void BackHidesTheTopShownUiPassingOverOneHiddenAnotherWay()
    {
        GameUI ui = GameUI.instance;
        ui.Show();
        Panel panel = new GameObject("Panel").AddComponent<Panel>();
        panel.Show();
        // The panel stays in the shown UIs but its object is now inactive. The back command skips
        // it and hides the HUD under it, and hud.active reads activeInHierarchy.
        panel.gameObject.SetActive(false);
        BaseUI.OnBackCommand();
        Assert.False(scene.hud.active);
    }

    [Fact]
    public void OnActiveFalseTurnsAllFourCamerasOn()
    {
        GameObject[] cameras = { scene.mainCamera, scene.followCamera, scene.freeCamera, scene.cabinCamera };
        foreach (GameObject camera in cameras)
            camera.SetActive(false);
        // onActiveFalse is sent to the camera control object, and it must turn on all four cameras
        // switched off above.
        scene.cameraControl.SendMessage("onActiveFalse");
        Assert.All(cameras, camera => Assert.True(camera.activeSelf));
    }

    [Fact]
    public void UpdateUISpriteSkinsTheWholeTree()
    {
        UpdateUISprite skin = scene.hud.GetComponent<UpdateUISprite>();
        // At build, the script logs the HUD tree's child count and gives every sprite its atlas
        // and every label its font.
        Assert.Contains("child count, 18", log.ToString());
        Assert.Same(skin.atlas, Hud("gift").GetComponent<UISprite>().atlas);
        Assert.Same(skin.font, Hud("score").GetComponent<UILabel>().font);

        GameObject root = new GameObject("Root");
        GameObject sprite = new GameObject("Sprite");
        sprite.transform.parent = root.transform;
        sprite.AddComponent<UISprite>().depth = 1;
        UpdateUISprite again = new GameObject("Again").AddComponent<UpdateUISprite>();
        again.root = root.transform;
        again.atlas = skin.atlas;
        again.depthAdd = 2;
        // Without a font, the second skin logs an error and leaves the sprite's depth at 1.
        Play("wait:1");
        Assert.Contains("Error: must assigned UIFont first", log.ToString());
        Assert.Equal(1, sprite.GetComponent<UISprite>().depth);
        again.font = skin.font;
        // With a font assigned and the script enabled again, the next frame adds depthAdd to the
        // sprite's depth, 1 + 2 = 3.
        again.enabled = true;
        Play("wait:1");
        Assert.Equal(3, sprite.GetComponent<UISprite>().depth);
        Assert.Contains("child count, 1", log.ToString());
    }
}
