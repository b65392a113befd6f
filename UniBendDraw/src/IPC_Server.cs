/*
 * Serves requests that arrive through shared memory and applies them to the ClickDraw on
 * "CADPlane". Each frame, Update checks for a new request, splits it into a command and a
 * parameter at the first colon, and runs it. It then writes an answer under the same request ID.
 * SEL, LOAD and CUTLEN change the selection, the loaded figure or the cut length, and QUIT closes
 * the server once its answer is written. Activity goes into a rolling 30-line log shown in debug
 * mode.
 */
using System.Collections.Generic;
using UnityEngine;

using IPC_SharedMem;

public class IPC_Server : MonoBehaviour {

    private List<string> PrintStrings = new List<string>();
    private string StrBuff = "";

    private IPC_ShMemServer ipcServer = null;
    private bool isQuit = false;

    GameObject cadPlane;
    private ClickDraw ClickDrawScript;

    void Start ()
    {
        Print("Start().");

        cadPlane = GameObject.Find("CADPlane");
        ClickDrawScript = cadPlane.GetComponent<ClickDraw>();

        ipcServer = new IPC_ShMemServer();
        if (ipcServer != null)
        {
            ipcServer.Open(ShMem_Name.UNITY_MEM);
            Print("ipcServer Open:BEND_UNITY");
        }

    }
    void OnDestroy()
    {
        Debug.Log("OnDestroy");
        if (ipcServer != null)
        {
            Print("ipcServer Dispose");
            ipcServer.Dispose();
            ipcServer = null;
        }
    }

    public void Print(string s)
    {
        Debug.Log(s);
        PrintStrings.Add(s);
        if (PrintStrings.Count > 30)
        {
            PrintStrings.RemoveAt(0);
        }
        StrBuff = string.Join("\n", PrintStrings.ToArray());
    }

    private bool isDebugMode()
    {
        return ClickDrawScript.isDebugMode();
    }

    void OnGUI()
    {
        if (isDebugMode())
        {
            GUI.TextArea(new Rect(800, 10, 300, 500), StrBuff);
        }
    }

    void Update()
    {
        if (ipcServer == null)
        {
            return;
        }

        if (ipcServer.IsArrivedNewReq())
        {
            var s = "<< NEW REQUEST >> ";
            Print(s);

            string response = "";
            bool isError = false;

            string recvCmdStr = null;
            int recvCmdID = 0;
            // The answer is written with the request's own ID, so the sender can match it to its
            // request.
            ipcServer.GetReq(out recvCmdID, out recvCmdStr);
            ReceiveResponse(recvCmdStr, ref response, ref isError);

            ipcServer.SetAns(recvCmdID, response);
            // The server is disposed only after the QUIT answer has been written, and from then on
            // Update returns early.
            if (isQuit)
            {
                ipcServer.Dispose();
                ipcServer = null;
            }

            s = "<< END >> ";
            Print(s);
        }
    }

    private void ReceiveResponse(string received, ref string response, ref bool isError)
    {
        Print( " Receive= " + received );
        // Splits at the first colon only, so a path keeps its own colons. For example,
        // LOAD:"C:\ABC\DEF.TXT" gives cmd LOAD and the quoted path as param. Text with no colon
        // gives an empty cmd, which matches no branch but is still acknowledged.
        int idx = received.IndexOf(':');
        string cmd = "";
        string param = "";
        if (idx >= 0)
        {
            //---COMMAND
            cmd = received.Substring(0, idx);
            param = received.Substring(idx + 1);
        }
        Print("cmd=" +cmd);
        Print("param=" +param);
        Command(cmd, param, ref response, ref isError);
        Print( " Process:response= " + response + ": isError=" + isError.ToString() );
    }

    private void Command(string cmd, string param, ref string response, ref bool isErrorRetry)
    {
        if (cmd == "SEL")
        {
            // A parameter that is not exactly two comma-separated parts, or a part that is not an
            // integer, leaves the selection unchanged.
            var splits = param.Split(',');
            if (splits.Length == 2)
            {
                Print("split="+ splits);
                Print(">> Select Index :" + splits[0] + " to " + splits[1]);
                try
                {
                    int startIdx = int.Parse(splits[0]);
                    int endIdx = int.Parse(splits[1]);
                    // The index range is not checked, and the client is not notified, so a
                    // selection coming from outside is never echoed back.
                    ClickDrawScript.SetSelection(startIdx, endIdx);
                }
                catch (System.FormatException)
                {
                }
            }
        }
        else if (cmd == "LOAD")
        {
            // Strips double quotes from both ends of the path. An empty path just clears the
            // figure.
            var s = param.Trim(new char[] { '"' });
            Print( ">> Load From File :" + s);
            ClickDrawScript.LoadFromFile(s);
        }
        else if (cmd == "CUTLEN")
        {
            // Parsing uses the current culture's decimal separator. A value that does not parse
            // leaves the cut length unchanged and is still answered.
            try
            {
                var d = double.Parse(param);
                Print(">> CutLength :" + param);
                ClickDrawScript.SetCutLength(d);
            }
            catch (System.FormatException)
            {
            }
        }
        else if (cmd == "QUIT")
        {
            Print(">> Quit-->TaskStop() :" + param);
            // The server is closed in Update once QUIT has been answered.
            isQuit = true;
        }

        // Every request gets the same success answer, whether or not its command was recognized or
        // its parameter parsed.
        response = "ACK:" + cmd + ":OK";
        isErrorRetry = false;
    }
}
