/*
 * Connects to shared memory as a client so that messages can be sent and answers read back.
 * ClickDraw sends selection changes through it, and every send, answer and status line goes into a
 * rolling log. In debug mode, OnGUI shows that log. Update polls for a new answer once per frame.
 */
using System.Collections.Generic;
using UnityEngine;


using IPC_SharedMem;

public class IPC_Client : MonoBehaviour {

    private List<string> DisplayStrings = new List<string>();
    private string StrBuff = "";

    private IPC_ShMemClient ipcClient = null;
    private ClickDraw ClickDrawScript;

    private bool SelfCheck = false;
    private string MemName;

    void Start ()
    {
        // With SelfCheck set, the client opens the same memory name that IPC_Server opens, so it
        // talks to this app's own server.
        if (SelfCheck)
        {
            MemName = ShMem_Name.UNITY_MEM;
        }
        else
        {
            MemName = ShMem_Name.DOTNET_MEM;
        }
        var cadPlane = GameObject.Find("CADPlane");
        ClickDrawScript = cadPlane.GetComponent<ClickDraw>();
        StartClient();
    }

    private bool isDebugMode()
    {
        return ClickDrawScript.isDebugMode();
    }

    void OnDestroy()
    {
        StopClient();
        Debug.Log("OnDestroy");
    }

    public void Print(string s)
    {
        Debug.Log(s);
        DisplayStrings.Add(s);
        // Keeps only the newest 30 lines and rebuilds the shown text after each line is added.
        if (DisplayStrings.Count > 30)
        {
            DisplayStrings.RemoveAt(0);
        }
        StrBuff = string.Join("\n", DisplayStrings.ToArray());
    }

    void OnGUI()
    {
        if (isDebugMode())
        {
            GUI.TextArea(new Rect(100, 10, 300, 500), StrBuff);
        }
    }

    void Update()
    {
        if (ipcClient == null)
        {
            return;
        }
        if (ipcClient.IsArrivedNewAns())
        {
            string resCmdStr = null;
            int resCmdID = 0;
            ipcClient.GetAns(out resCmdID, out resCmdStr);
            string s = "ANS: id=" + resCmdID.ToString() + " str=" + resCmdStr + " ";
            Print(s);
        }
    }

    public void StartClient()
    {
        if (ipcClient == null)
        {
            ipcClient = new IPC_ShMemClient();
            if (ipcClient != null)
            {
                // If the open fails, the client is disposed and set back to null, so StartClient
                // or OnStartClick can try again later.
                if (ipcClient.Open(MemName))
                {
                    Print("Client: Open: "+ MemName);
                }
                else
                {
                    Print("Client Error MemoryName = " + MemName);
                    ipcClient.Dispose();
                    ipcClient = null;
                }
            }
        }
    }

    public void StopClient()
    {
        Print("StopClient");
        if (ipcClient != null)
        {
            ipcClient.Dispose();
            ipcClient = null;
            Print("Client: Disposed: " + MemName);
        }
    }

    /// <summary>
    /// Every message is logged, but nothing is sent and false is returned while no client is open.
    /// </summary>
    public bool Send(string s)
    {
        Print("Send :" + s);
        if (ipcClient != null)
        {
            ipcClient.SetReq(s);
            return true;
        }
        return false;
    }

    public bool SendSEL(int startIdx, int endIdx)
    {
        // Sends the two inclusive indices in the form "SEL:start,end"; nothing selected gives
        // "SEL:-1,-1".
        string s = string.Format("SEL:{0},{1}", startIdx, endIdx);
        return Send(s);
    }

    public void OnStartClick()
    {
        StartClient();
    }

    /// <summary>
    /// These button handlers send fixed sample messages.
    /// </summary>
    public void OnSendClick()
    {
        Send("SEL:0,10");
    }

    public void OnLoadClick()
    {
        Send("LOAD:\"C:\\ABC\\DEF.TXT\"");
    }

    public void OnQuitClick()
    {
        Send("QUIT:");
    }

    public void OnEndClick()
    {
        StopClient();
    }
}
