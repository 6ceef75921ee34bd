/*
 * The in-game HUD and control panel. Start caches the HUD labels, registers a new GameMediator
 * with the facade and hides the buttons in btnNames until "start" is clicked. It also finds the
 * train's rain, cabin and camera objects by name. Update writes the speed label, handles Home
 * (pause or resume, sent as notifications) and Escape, and applies the isRain and showInside
 * flags. OnClick switches on the name of the clicked object: it flips those flags, steps
 * SplineAnimatorCopy.speed and cycles TrainController.trainNum. The score and distance properties
 * keep their values only as label text.
 */
using UnityEngine;
using System.Collections.Generic;
using IceEngine.Patterns;
using IceEngine.Utils;

public class GameUI : BaseUI
{
	private float updateNum = 0;

    private GameObject BLOOD_EFFECT;

    /// <summary>
    /// Set in Start, so it is null until the first GameUI has started.
    /// </summary>
    public static GameUI instance = null;

    private int selectCar = 0;

    /// <summary>
    /// These are names of direct children that are hidden in Start and shown by the start click;
    /// every name must exist, because the loops use each entry without a null check.
    /// </summary>
    private string[] btnNames = {"runSound", "mingdiSound", "rain", "car", "speed", "inside", "slider", "speedTitle", "speedPanel", "gift"};
    private UISpriteAnimation _scoreTimes;
    private UILabel _score;
    private UILabel _distance;
    private UILabel _time;
    private UILabel _speed;
    private Transform _life;
    private UISlider leftAcc;
    private UISlider rightAcc;
    private UISprite magnet;
    private UISprite god;
    private UIButton brake;


    private int _timeNum;
    private int _lifeNum;
    private float _speedNum;
    private float _lifeDeltaW;

	private bool showInside = false;
	private bool playRunSound = false;
	private List<Transform> btns;
	public static bool isRain = false;

	GameObject trainHead;
	GameObject rain;
	public GameObject insideBody;
	GameObject mainCamera;

	public static bool changeCar = false, changeSky = false;

	static Dictionary<string, int> magneticMap;

	void Start()
	{
        instance = this;
        // Clearing the shared back list means no panel from before this HUD stays a back target.
        BaseUI.ClearShowList();

		Transform t = this.transform;
        _speed = t.FindChild("speed").GetComponent<UILabel>();
        _score = t.FindChild("score").GetComponent<UILabel>();
        _distance = t.FindChild("distance").GetComponent<UILabel>();
        _time = t.FindChild("time").GetComponent<UILabel>();
        _scoreTimes = t.FindChild("scoreTimes").GetComponent<UISpriteAnimation>();
        Facade.Instance.RegisterMediator(new GameMediator());

		initTrain();
		// btns is built only once, so a later Start call reuses the same list.
		if (btns == null)
		{
			t = transform;
			btns = new List<Transform>();
			foreach (string btnName in btnNames)
			{
				btns.Add(t.FindChild(btnName));
			}
		}
		if (btns != null)
		{
			foreach (Transform btn in btns)
			{
				btn.gameObject.SetActive(false);
			}
		}
		isRain = false;
		showInside = false;

		// These are found by path, and Update uses rain, insideBody and mainCamera every frame, so
		// all three must exist.
		trainHead = GameObject.Find("Train/Head");
		rain = GameObject.Find("Train/Head/RainBoxes");
		insideBody = GameObject.Find("Train/Head/chenei");
		mainCamera = GameObject.FindWithTag("MainCamera");
    }

    private void initTrain()
    {
    }

    private void initSpline()
    {
    }

    void Update()
    {
        // The label shows SplineAnimatorCopy.speed times 100000, cut to an integer: a speed of
        // 0.0015 shows as 150.
        _speed.text = ((int)(SplineAnimatorCopy.speed * 100000)).ToString();
		if (Input.GetKeyDown(KeyCode.Home))
		{
            // GameMediator sets Global.m_gamePause when it receives these notifications, so each
            // Home press switches to the other state; an ad is requested only when pausing.
            if (Global.m_gamePause)
            {
                Facade.Instance.SendNotification(Notifications.RESUME_GAME);
            }
            else
            {
                Facade.Instance.SendNotification(Notifications.PAUSE_GAME);
                TaltetixFacade.Instance.ShowAd(AD_MODE.PUB_EX, AD_POS.MID_BOTTOM);
            }
		}
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            TaltetixFacade.Instance.OnQuit();
        }
		// Rain and cabin view are reapplied every frame from the flags, so the flags are
		// the single source of truth.
		if (isRain)
		{
			rain.gameObject.SetActive(true);
		}
		else
		{
			rain.gameObject.SetActive(false);
		}
		if (showInside)
		{
			insideBody.gameObject.SetActive(true);
			mainCamera.SetActive(false);
        }
        else
		{
			insideBody.gameObject.SetActive(false);
			mainCamera.SetActive(true);
        }
    }

    public void Reset(bool resetAll = true)
    {
        // With resetAll set to false, time, score and distance are kept; either way speed is
        // tweened to Global.START_CAR_SPEED.z over 2 seconds.
        if (resetAll)
        {
            time = 0;
            score = 0;
            distance = 0;
        }
		// Tweens the property named "speed" by reflection.
		Go.to(this, 2f, new GoTweenConfig().floatProp("speed", Global.START_CAR_SPEED.z));
    }

    public void StartGame()
    {
		Go.to(this, 2f, new GoTweenConfig().floatProp("speed", Global.START_CAR_SPEED.z));
    }

    /// <summary>
    /// The speed in the HUD's units, as Update shows it; setting it sets SplineAnimatorCopy.speed.
    /// </summary>
    public float speed
    {
        get
        {
            return SplineAnimatorCopy.speed * 100000;
        }
        set
        {
            SplineAnimatorCopy.speed = value / 100000;
        }
    }

    public int score
    {
        get
        {
            // The value lives only in the label text, so the label must hold an integer string or
            // int.Parse throws.
            return int.Parse(_score.text);
        }
        set
        {
            _score.text = value.ToString();
        }
    }

    public int scoreTimes
    {
        get
        {
            // scoreTimes counts from 1 while animation frames count from 0: setting 3 stops on
            // frame 2.
            return _scoreTimes.currentFrame + 1;
        }
        set
        {
            _scoreTimes.gotoAndStop(value - 1);
        }
    }

    public int distance
    {
        get
        {
            return int.Parse(_distance.text);
        }
        set
        {
            _distance.text = value.ToString();
        }
    }

    public int time
    {
        get
        {
            return _timeNum;
        }
        set
        {
            // An unchanged value returns early, so the label is formatted again only when the time
            // changes.
            if (_timeNum == value)
                return;
            _timeNum = value;
            _time.text = TimeUtil.FormatMilliSecondsToString(_timeNum);
        }
    }

	public string timeStr
	{
		get
		{
			return _time.text;
		}
	}
	
	private void OnClick()
	{
		// The name of the last hit collider chooses the action, and names with no case do nothing.
		GameObject go = UICamera.lastHit.collider.gameObject;
		switch (go.name)
		{
		    case "start":
                Transform t = transform;
    			t.FindChild("name").gameObject.SetActive(false);
    			t.FindChild("start").gameObject.SetActive(false);
    			if (btns != null)
    			{
    				foreach (Transform btn in btns)
    				{
    					btn.gameObject.SetActive(true);
    				}
    			}
                TaltetixFacade.Instance.ShowAd(AD_MODE.GRID, AD_POS.MID_CENTER);
    			break;
		    case "front":
                
			    break;
		    case "back":
                
			    break;
		    case "up":
                
			    break;
		    case "outside":
			    break;
		    case "inside":
			    showInside = !showInside;
			    break;
		    case "fast":
			    // A step is added only while speed is below 0.004, so the highest value it can
			    // reach is just above that, for example 0.00399 to 0.00402. SliderSpeed also
			    // writes this value every frame while it is enabled.
			    if (SplineAnimatorCopy.speed < 0.004f)
			    {
				    SplineAnimatorCopy.speed += 3e-05f;
			    }
			    break;
		    case "slow":
                // Subtracting only when speed is at least one step keeps it from going below zero.
                if (SplineAnimatorCopy.speed >= 3e-05f)
                {
				    SplineAnimatorCopy.speed -= 3e-05f;
			    }
			    break;
		    case "rain":
			    isRain = !isRain;
			    break;
		    case "car":
			    TrainController.choiceTrain = true;
			    // The choice goes up by one until Global.TRAINFOUR and then wraps to
			    // Global.TRAINONE.
			    if (TrainController.trainNum < Global.TRAINFOUR)
			    {
				    TrainController.trainNum += 1;
			    }
			    else
			    {
				    TrainController.trainNum = Global.TRAINONE;
			    }
                break;
		    case "gift":
                Debug.Log("gift!!!!!!!!!!!!!");
                TaltetixFacade.Instance.GotoGooglePlay();
                break;
		}
	}
}
