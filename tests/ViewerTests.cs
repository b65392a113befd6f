/*
 * Exercises the viewer scene and its shared-memory channels together. StartScene saves a figure,
 * points registry values at it, builds the scene, runs one frame and returns the ClickDraw
 * component. The tests then read its private selection and figure through Priv. Mouse input,
 * requests and answers are only seen after UniBendDrawPlayer.Frame runs, so each step is followed
 * by a frame. Each test ends with GameObject.DestroyAll so that the next StartScene starts from an
 * empty scene.
 */
using System;
using System.Windows.Forms;
using BendData;
using IPC_SharedMem;
using Microsoft.Win32;
using UnityEngine;
using Xunit;
using static BendShape.Tests.BendDataTests;

namespace BendShape.Tests
{
    public class ViewerTests
    {
        /// <summary>The player's scene, started with MakeFigure as START_UNITY_FILE.</summary>
        static ClickDraw StartScene()
        {
            // The figure comes from MakeFigure with a cut length of 5, so a later CUTLEN request
            // shows up as a changed value.
            var fn = Temp("viewer.mwb_fig");
            var fig = MakeFigure();
            fig.CutLength = 5;
            fig.SaveToFile(fn);
            // These values are written to the current user's registry and stay there after the
            // test; each StartScene overwrites them with the new temp file.
            var key = Registry.CurrentUser.CreateSubKey(@"Software\BendShape");
            key.SetValue("RUN_MODE", "RELEASE");
            key.SetValue("START_UNITY_FILE", fn);
            UniBendDrawPlayer.BuildScene();
            UniBendDrawPlayer.Frame();
            return GameObject.Find("CADPlane").GetComponent<ClickDraw>();
        }

        /// <summary>
        /// A value of -1 means no selection; after a LOAD the selection reads { -1, -1 }.
        /// </summary>
        static int[] Sel(ClickDraw cd) => Priv.Get<int[]>(cd, "SelIdx");
        static CFigure Fig(ClickDraw cd) => Priv.Get<CFigure>(cd, "figure");

        /// <summary>Screen point of a world point on the plane, for the start camera.</summary>
        static Vector3 Screen(double x, double z) => new Vector3((float)(400 + x * 600), (float)(300 + z * 600), 0);

        /// <summary>
        /// Uses three frames so that the press, the move with the button held, and the release each
        /// reach the scene separately. The left button is used unless middle is set.
        /// </summary>
        static void Drag(Vector3 from, Vector3 to, bool middle = false)
        {
            Input.SetMouse(from, !middle, middle); UniBendDrawPlayer.Frame();
            Input.SetMouse(to, !middle, middle); UniBendDrawPlayer.Frame();
            Input.SetMouse(to, false); UniBendDrawPlayer.Frame();
        }

        [Fact]
        public void Start_LoadsStartFile_AndServerAnswersCommands()
        {
            try
            {
                var cd = StartScene();
                Assert.Equal(4, Fig(cd).Segments.Count);
                using (var cli = new IPC_ShMemClient())
                {
                    Assert.True(cli.Open("BEND_UNITY"));
                    // Runs one frame so the scene's server can answer. It then checks that the
                    // answer carries the id of the request just sent.
                    string Ask(string req)
                    {
                        cli.SetReq(req);
                        UniBendDrawPlayer.Frame();
                        Assert.True(cli.IsArrivedNewAns());
                        cli.GetAns(out int id, out string ans);
                        Assert.Equal(cli.LastReqID, id);
                        return ans;
                    }
                    Assert.Equal("ACK:SEL:OK", Ask("SEL:1,3"));
                    Assert.Equal(new[] { 1, 3 }, Sel(cd));
                    Assert.Equal("ACK:CUTLEN:OK", Ask("CUTLEN:12.5"));
                    Assert.Equal(12.5, Fig(cd).CutLength);
                    var other = new CFigure();
                    other.AddSegment_RadiusLen(0, 0);
                    other.AddSegment_RadiusLen(0, 3);
                    other.SaveToFile(Temp("other.mwb_fig"));
                    // The path is wrapped in double quotes inside the LOAD request.
                    Assert.Equal("ACK:LOAD:OK", Ask("LOAD:\"" + Temp("other.mwb_fig") + "\""));
                    Assert.Equal(2, Fig(cd).Segments.Count);
                    Assert.Equal(new[] { -1, -1 }, Sel(cd));
                    Assert.Equal("ACK:QUIT:OK", Ask("QUIT:"));
                    // After QUIT, the server component has dropped its shared-memory server.
                    Assert.Null(Priv.Get<IPC_ShMemServer>(GameObject.Find("IPCServer").GetComponent<IPC_Server>(), "ipcServer"));
                }
            }
            finally { GameObject.DestroyAll(); }
        }

        [Fact]
        public void LeftDrag_SendsSelOfEndPointsInBox()
        {
            using (var srv = new IPC_ShMemServer())
            {
                try
                {
                    Assert.True(srv.Open("BEND_DOTNET"));
                    var cd = StartScene();
                    // The box runs from screen (403,303) to (421,285), since each world unit is
                    // 600 pixels around (400,300). It contains endpoints 1 and 2 of the start
                    // figure, and the viewer reports them to BEND_DOTNET as a SEL request.
                    Drag(Screen(0.005, 0.005), Screen(0.035, -0.025));
                    Assert.Equal(new[] { 1, 2 }, Sel(cd));
                    Assert.True(srv.IsArrivedNewReq());
                    srv.GetReq(out int id, out string req);
                    Assert.Equal("SEL:1,2", req);
                    Drag(Screen(0.035, -0.025), Screen(0.005, 0.005));   // 逆向きのドラッグ
                    Assert.Equal(new[] { 1, 2 }, Sel(cd));
                }
                finally { GameObject.DestroyAll(); }
            }
        }

        [Fact]
        public void Wheel_ZoomsAboutCursor_MiddleDragPans()
        {
            try
            {
                StartScene();
                var cam = Camera.main;
                var at = Screen(0.1, 0.1);
                // One wheel step of 0.1 at the cursor takes orthographicSize from 0.5 to 0.43.
                Input.SetMouse(at, false, false, 0.1f);
                UniBendDrawPlayer.Frame();
                Input.SetMouse(at, false);
                Assert.Equal(0.5f * 0.86f, cam.orthographicSize, 4);
                // The ray under the cursor still hits world (0.1, 0.1), so the zoom keeps the
                // point under the cursor fixed.
                var o = cam.ScreenPointToRay(at).origin;
                Assert.Equal((0.1, 0.1), (Math.Round(o.x, 4), Math.Round(o.z, 4)));
                var before = cam.transform.position;
                Drag(at, at + new Vector3(100, 0, 0), middle: true);
                // A 100-pixel middle drag moves the camera the other way by 100 × 2 × 0.43 / 600 ≈
                // 0.143 world units.
                Assert.Equal(before.x - 100 * 2 * cam.orthographicSize / 600, cam.transform.position.x, 4);
            }
            finally { GameObject.DestroyAll(); }
        }

        [Fact]
        public void BendShapeAndViewer_ShareSelections()
        {
            var p = BendShapeTests.ProjectWithFigure();
            using (var frm = BendShapeTests.NewMainForm(p))
            {
                try
                {
                    Priv.Call(frm, "StartMemServer");
                    var cd = StartScene();
                    // The timer tick connects the form's client to the viewer's server, which
                    // StartScene has just created.
                    Priv.Call(frm, "TimerClientStart_Tick", null, EventArgs.Empty);
                    Assert.NotNull(Priv.Get<IPC_ShMemClient>(frm, "ShMemClient"));

                    Priv.Call(frm, "GVFigure_SetSelection", 2, 3, true);
                    // The selection tick sends rows 2 and 3 to the viewer, and the frame lets the
                    // viewer apply them.
                    Priv.Call(frm, "TimerSelection_Tick", null, EventArgs.Empty);
                    UniBendDrawPlayer.Frame();
                    Assert.Equal(new[] { 2, 3 }, Sel(cd));

                    Drag(Screen(0.005, 0.005), Screen(0.035, -0.025));
                    // SV_Request handles the viewer's SEL:1,2 on the form side and selects only
                    // grid rows 1 and 2.
                    Priv.Call(frm, "SV_Request");
                    var gv = Priv.Get<DataGridView>(frm, "GVFigure");
                    Assert.True(gv.Rows[1].Selected && gv.Rows[2].Selected && !gv.Rows[3].Selected);
                    UniBendDrawPlayer.Frame();   // 答えは viewer の IPC_Client に届く
                    // This frame consumes the form's answer, so the viewer's client has no new
                    // answer pending.
                    Assert.False(Priv.Get<IPC_ShMemClient>(GameObject.Find("IPCClient").GetComponent<IPC_Client>(), "ipcClient").IsArrivedNewAns());
                }
                finally
                {
                    GameObject.DestroyAll();
                    // Disposed after the scene is destroyed, since the form's objects are not
                    // covered by DestroyAll.
                    Priv.Get<IPC_ShMemClient>(frm, "ShMemClient").Dispose();
                    Priv.Get<IPC_ShMemServer>(frm, "ShMemServer").Dispose();
                }
            }
        }
    }
}
