// Stand-in for the Unity player that runs the viewer's scene (UniBendDraw.exe). It plays the scene's
// part: the objects by name with their scripts, Awake/Start, then Update, OnRenderObject and OnGUI
// each frame until the process is ended.
using System.Threading;
using UnityEngine;

public static class UniBendDrawPlayer
{
    public static void BuildScene()
    {
        new GameObject("CADPlane").AddComponent<ClickDraw>();
        new GameObject("IPCClient").AddComponent<IPC_Client>();
        new GameObject("IPCServer").AddComponent<IPC_Server>();
        var cam = new GameObject("Main Camera");
        cam.transform.position = new Vector3(0, 1, 0);
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraOrtho>();
        GameObject.SendToAll("Start");
    }

    public static void Frame()
    {
        GameObject.SendToAll("Update");
        GameObject.SendToAll("OnRenderObject");
        GameObject.SendToAll("OnGUI");
    }

    public static void Main(string[] args)
    {
        // BendShape starts ".\Graphics\UniBendDraw.exe": under Mono the folder part of that path is not
        // taken as the application's folder, so the assemblies beside the player are found here.
        var loc = typeof(UniBendDrawPlayer).Assembly.Location;
        var dir = loc.Substring(0, loc.LastIndexOfAny(new[] { '/', '\\' }) + 1);
        System.AppDomain.CurrentDomain.AssemblyResolve += (o, e) =>
        {
            var fn = dir + new System.Reflection.AssemblyName(e.Name).Name + ".dll";
            return System.IO.File.Exists(fn) ? System.Reflection.Assembly.LoadFrom(fn) : null;
        };
        Run(args);
    }

    static void Run(string[] args)
    {
        Debug.Log("UniBendDraw player: " + string.Join(" ", args));
        BuildScene();
        for (; ; )
        {
            Frame();
            Thread.Sleep(33);
        }
    }
}
