// Plain stand-in for the Taltetix ad SDK: each call logs what it was asked; no ad is shown and no
// store is opened.
using UnityEngine;

public enum AD_MODE
{
    PUB_EX,
    GRID
}

public enum AD_POS
{
    MID_BOTTOM,
    MID_CENTER
}

public class TaltetixFacade
{
    private static TaltetixFacade instance;

    public static TaltetixFacade Instance
    {
        get
        {
            if (instance == null)
                instance = new TaltetixFacade();
            return instance;
        }
    }

    public void Init()
    {
        Debug.Log("Taltetix: Init");
    }

    public void ShowAd(AD_MODE mode, AD_POS pos)
    {
        Debug.Log("Taltetix: ShowAd " + mode + " at " + pos);
    }

    public void OnQuit()
    {
        Debug.Log("Taltetix: OnQuit");
        Application.Quit();
    }

    public void GotoGooglePlay()
    {
        Debug.Log("Taltetix: GotoGooglePlay market://details?id=" + Application.bundleIdentifier);
    }
}

/// <summary>The behaviour that takes the SDK's callbacks.</summary>
public class FacadeListener : MonoBehaviour
{
    private static FacadeListener instance;

    public static FacadeListener Instance
    {
        get
        {
            if (instance == null)
                instance = new GameObject("FacadeListener").AddComponent<FacadeListener>();
            return instance;
        }
    }
}
