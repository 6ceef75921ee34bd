/*
 * Runs startup once per process: the static hasInit flag makes any later copy disable itself in
 * Awake. The first copy enables the facade listener, checks the connection and initializes
 * TaltetixFacade through a callback scheduled with IceTimer. Update then disables the component
 * after its first frame.
 */
using UnityEngine;
using IceEngine.Utils;
using System;

public class InitTaltetix : MonoBehaviour
{
	static private Action ec;

    void Awake()
    {
        if (hasInit)
        {
            this.enabled = false;
            return;
        }

        hasInit = true;

        FacadeListener.Instance.enabled = true; //操作通道
        NetUtil.checkConnection(null);

        IceTimer.Start(0.5f, 1, null, delegate() 
        {
			TaltetixFacade.Instance.Init(); 
        });
    }

	static bool hasInit = false;

    void Update()
    {
        this.enabled = false;
    }
}
