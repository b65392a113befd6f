/*
 * Shows a bend figure on a flat plane and lets the user select a run of its segments by dragging a
 * box. Start reads the run mode and a start-up file path from the registry, then loads that file.
 * The selection lives in SelIdx and can come from three places: a mouse drag, which also reports
 * it through IPC_Client, from IPC_Server without a report back, or from a reload that clears it.
 * OnRenderObject draws a fixed grid, the figure's end points as one polyline, the selection marks,
 * the cut-length mark and the drag box. Figure coordinates are divided by 1000, with figure X
 * going to world x and figure Y going to world z.
 */
using UnityEngine;
using BendData;
using MathNet.Spatial.Euclidean;
using Quaternion = UnityEngine.Quaternion;
using Microsoft.Win32;

public class ClickDraw : MonoBehaviour
{
    CFigure figure = new CFigure();

    /// <summary>
    /// Stays "DEBUG" unless the registry holds another value, and it is trimmed after reading. Both
    /// IPC scripts show their log boxes only in this mode.
    /// </summary>
    private string RUN_MODE = "DEBUG";

    GameObject IpcClient;
    private IPC_Client IPC_ClientScript;
    GameObject IpcServer;
    private IPC_Server IPC_ServerScript;

    private RegistryKey AppRegKey;

    /// <summary>
    /// Holds the start and end segment indices, both inclusive, or -1 when nothing is selected.
    /// </summary>
    private int[] SelIdx = new int[2] { -1, -1 };

    private Color cLine = new Color(0, 1, 1);
    private Color cSelLine = new Color(1, 1, 0);
    private Color cBreakPoint = new Color(1, 1, 1);

    void Start () {
        AppRegKey = Registry.CurrentUser.CreateSubKey(CBendRegistry.AppSubKey);
        RUN_MODE = (string)AppRegKey.GetValue("RUN_MODE", RUN_MODE);
        RUN_MODE = RUN_MODE.Trim();

        // The IPC scripts are looked up before LoadFromFile runs, because loading logs through
        // both of them.
        IpcClient = GameObject.Find("IPCClient");
        IPC_ClientScript = IpcClient.GetComponent<IPC_Client>();
        IpcServer = GameObject.Find("IPCServer");
        IPC_ServerScript = IpcServer.GetComponent<IPC_Server>();

        // An empty path, which is also the default, loads nothing and leaves the figure empty.
        var filename = (string)AppRegKey.GetValue("START_UNITY_FILE", ""); 
        AppRegKey.Close();
        LoadFromFile(filename);
    }

    public bool isDebugMode()
    {
        return RUN_MODE == "DEBUG";
    }

    public void Print(string s)
    {
        IPC_ClientScript.Print(s);
    }

    public bool LoadFromFile(string filename)
    {
        try
        {
            // The selection and the old segments are cleared first. A failed or skipped load
            // therefore leaves an empty figure, and the method returns false.
            SetSelection(-1, -1);

            figure.Segments.Clear();

            if (filename != "")
            {
                Print("LoadFromFile() Loading==>" + filename);
                figure = CFigure.New_FromFile(filename);

                IPC_ServerScript.Print("LOAD SUCCESS:" + filename);
                IPC_ServerScript.Print("CutLength = " + figure.CutLength.ToString());
            }
        }
        catch (System.Exception ex)
        {
            Print("Error : LoadFromFile : Exception:" + ex.Message);
        }

        return IsExistData();
    }
    public void SetCutLength(double val)
    {
        figure.CutLength = val;
        IPC_ServerScript.Print("Update CutLength = " + figure.CutLength.ToString());
    }

    public bool IsExistData()
    {
        if (figure == null)
        {
            return false;
        }
        return figure.Segments.Count > 0;
    }



    public void SetSelection(int startIdx, int endIdx, bool bClientNotify = false)
    {
        SelIdx[0] = startIdx;
        SelIdx[1] = endIdx;
        if (bClientNotify)
        {
            IPC_ClientScript.SendSEL(startIdx, endIdx);
        }
    }

    private bool isDragging = false;
    private Vector3 x1;
    private Vector3 x2;

    /// <summary>
    /// Nothing reacts to the mouse until a figure with segments is loaded.
    /// </summary>
    void Update()
    {
        if (!IsExistData())
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Print("MouseButtonDown(0)");
            Vector3 mousePos = Input.mousePosition;
            RaycastHit hit;
            // A drag starts only when the press lands on a collider. Starting one clears the old
            // selection.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(mousePos), out hit))
            {
                isDragging = true;
                x1 = hit.point;
                x2 = x1;
                SetSelection(-1, -1);
            }
        }
        if (Input.GetMouseButton(0) && isDragging)
        {
            Print("MouseButtonDown(0) && Dragging");
            Vector3 mousePos = Input.mousePosition;
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(mousePos), out hit))
            {
                // If the ray misses while dragging, the corner stays where it last hit.
                x2 = hit.point;
            }
        }
        if (Input.GetMouseButtonUp(0) && isDragging)
        {
            Print("MouseButtonUp(0) && Dragging");
            int idx1 = -1;
            int idx2 = -1;
            // Finds the first unbroken run of segments whose end points lie inside the box. For
            // example, with six segments and only ends 2, 3 and 4 inside, idx1 is 2 and idx2 is 4.
            // Any later run is ignored because the loop breaks.
            for (int i = 0; i < figure.Segments.Count; i++)
            {
                var seg = figure.Segments[i];
                var p = new Vector3((float)seg.EndPos.X / 1000, 0, (float)seg.EndPos.Y / 1000);
                // The box runs between the two drag corners, so a drag in any direction selects.
                bool in1 = (p.x >= System.Math.Min(x1.x, x2.x) && p.x <= System.Math.Max(x1.x, x2.x)
                    && p.z >= System.Math.Min(x1.z, x2.z) && p.z <= System.Math.Max(x1.z, x2.z));
                if (in1 && idx1 == -1)
                {
                    idx1 = i;
                }
                if (!in1 && idx1 != -1 && idx2 == -1)
                {
                    idx2 = i - 1;
                    break;
                }
            }
            // When the run reaches the last segment, the loop never sees an outside point, so the
            // end index becomes Count − 1. When no point is inside, both indices stay -1.
            if (idx1 != -1 && idx2 == -1)
            {
                idx2 = figure.Segments.Count - 1;
            }
            // Only selections made by dragging are sent to the client.
            SetSelection(idx1, idx2, true);
            isDragging = false;
        }
    }

    static Material lineMaterial;
    static void CreateLineMaterial()
    {
        // Uses Unity's built-in colored shader with culling off and depth writes off, so lines
        // show from both sides and do not hide geometry behind them.
        lineMaterial = new Material(Shader.Find("Hidden/Internal-Colored"));
        lineMaterial.hideFlags = HideFlags.HideAndDontSave;
        lineMaterial.SetInt("_Cull", (int)UnityEngine.Rendering.CullMode.Off);
        lineMaterial.SetInt("_ZWrite", 0);
    }

    public void OnRenderObject()
    {
        if (!lineMaterial)
        {
            CreateLineMaterial();
        }
        lineMaterial.SetPass(0);

        GL.PushMatrix();
        try
        {
            // Vertices are given in this object's local space. The grid spans ±0.2 with 0.01
            // spacing, and the 0.001 slack keeps the last line at +0.2 despite float rounding as i
            // accumulates.
            GL.MultMatrix(transform.localToWorldMatrix);
            GL.Begin(GL.LINES);
            GL.Color(new Color(0.5f, 0.5f, 0.9f));

            const float r = 0.2f;
            const float d = 0.01f;
            for (float i = -r; i < r + 0.001f; i += d)
            {
                GL.Vertex3(i, 0, -r);
                GL.Vertex3(i, 0, r);
                GL.Vertex3(-r, 0, i);
                GL.Vertex3(r, 0, i);
            }
            GL.End();

            if (!IsExistData())
            {
                return;
            }
            GL.Begin(GL.LINE_STRIP);
            GL.Color(cLine);
            for (int i = 0; i < figure.Segments.Count; i++)
            {
                var seg = figure.Segments[i];
                var p2 = new Vector3((float)seg.EndPos.X / 1000, 0, (float)seg.EndPos.Y / 1000);
                // GL.Color applies to the vertices that follow. At the selection start and end,
                // the point is emitted twice with the color switched in between, so the color
                // changes sharply at that point instead of blending along the next line.
                if (SelIdx[0] >= 0)
                {
                    if (i == SelIdx[0])
                    {
                        GL.Vertex(p2);
                        GL.Color(cSelLine);
                    }
                    if (i == SelIdx[1])
                    {
                        GL.Vertex(p2);
                        GL.Color(cLine);
                    }
                }
                GL.Vertex(p2);
            }
            GL.End();

            if (SelIdx[0] >= 0)
            {
                GL.Color(cSelLine);
                PlotMark(SelIdx[0]);
            }

            if (SelIdx[1] >= 0)
            {
                GL.Color(cSelLine);
                PlotMark(SelIdx[1]);
            }

            // The cut mark is two triangles at the cut point, one along the direction from
            // GetLengthPoint and one along its negation.
            if (figure.CutLength > 0)
            {
                GL.Color(cBreakPoint);
                Vector3D pos, dir;
                figure.GetLengthPoint(figure.CutLength, out pos, out dir);
                Vector3 vectorPos = new Vector3((float)pos.X / 1000, 0, (float)pos.Y / 1000);
                Vector3 vectorDir = new Vector3((float)dir.X / 1000, 0, (float)dir.Y / 1000);
                PlotMark(10f, vectorPos, vectorDir);
                PlotMark(10f, vectorPos, -vectorDir);
            }

            // The box's corners are taken straight from the two hit points, with its other two
            // corners made by swapping their z values.
            if (isDragging)
            {
                GL.Begin(GL.LINE_STRIP);
                GL.Color(new Color(1, 1, 0, 1));
                var z11 = x1;
                var z12 = new Vector3(x1.x, 0, x2.z);
                var z22 = x2;
                var z21 = new Vector3(x2.x, 0, x1.z);
                GL.Vertex(z11);
                GL.Vertex(z12);
                GL.Vertex(z22);
                GL.Vertex(z21);
                GL.Vertex(z11);
                GL.End();
            }
        }
        finally
        {
            GL.PopMatrix();
        }
    }
    /// <summary>
    /// Marks segment i's end point with a small triangle, of size 3, pointing along the direction
    /// that CalcDir gives for i.
    /// </summary>
    public void PlotMark(int i)
    {
        GL.Color(cSelLine);
        var curve = figure.Segments[i];
        var v = figure.CalcDir(i);
        var vs = new Vector3((float)curve.EndPos.X / 1000, 0, (float)curve.EndPos.Y / 1000);
        var ve = new Vector3((float)v.X / 1000, 0, (float)v.Y / 1000);
        PlotMark(3f, vs, ve);
    }

    /// <summary>
    /// Draws an equilateral triangle with one corner at p. The other corners are the scaled
    /// direction turned 60° and 120° around the y axis, so each side is size / 1000; size 3 gives
    /// sides of 0.003. A zero direction normalizes to zero, so nothing visible is drawn.
    /// </summary>
    public void PlotMark(float size, Vector3 p, Vector3 dir)
    {
        var a = dir;
        a.Normalize();
        a = a * size / 1000;
        Vector3 p2;
        var rot60 = Quaternion.AngleAxis(60.0f, new Vector3(0, 1, 0));
        p2 = p + rot60 * a;
        var p3 = p + rot60 * rot60 * a;
        GL.Begin(GL.LINE_STRIP);
        GL.Vertex(p);
        GL.Vertex(p2);
        GL.Vertex(p3);
        GL.Vertex(p);
        GL.End();
    }
}
