using Rhino;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Input;
using Rhino.Input.Custom;

namespace RhBend
{
    /// <summary>
    /// <para>Every RhinoCommon .rhp assembly must have one and only one PlugIn-derived
    /// class. DO NOT create instances of this class yourself. It is the
    /// responsibility of Rhino to create an instance of this class.</para>
    /// <para>To complete plug-in information, please also see all PlugInDescription
    /// attributes in AssemblyInfo.cs (you might need to click "Project" ->
    /// "Show All Files" to see it in the "Solution Explorer" window).</para>
    /// </summary>
    public class RhBendPlugIn : Rhino.PlugIns.PlugIn
    {
        public RhBendPlugIn()
        {
            Instance = this;
            BendData.CBendRegistry.AppRegistry_SetDefault();
        }

        ///<summary>Gets the only instance of the RhBendPlugIn plug-in.</summary>
        public static RhBendPlugIn Instance
        {
            get; private set;
        }

        public static string AssemblyFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        public static string GetScriptFolder()
        {
            // Scripts live in a "scripts" folder beside the plug-in assembly, joined with a
            // Windows backslash.
            return AssemblyFolder + @"\scripts";
        }

        public static bool RunScript(string aScriptName, string aParam = null, bool bEcho = true)
        {
            string fnStr = GetScriptFolder() + @"\" + aScriptName;
            // The path is quoted so folders with spaces reach the script runner as one argument;
            // aParam is appended raw, so the caller quotes its own values.
            string paramStr = @"-RunPythonScript " + "\"" + fnStr + "\"";
            if (aParam != null)
            {
                paramStr += @" " + aParam;
            }
            // Returns whether the command line ran, not any result from the script itself.
            return RhinoApp.RunScript(paramStr, bEcho);
        }

        public bool RunModule(string ModuleName, string param)
        {
            bool bEcho = true;
            bool bRedraw = true;

            // Redraw is switched on before the script runs, and the finally block leaves it on
            // even if the script throws.
            RhinoDoc.ActiveDoc.Views.RedrawEnabled = bRedraw;
            try
            {
                // ModuleName is given without extension; ".py" is added here.
                return RunScript(ModuleName + ".py", param, bEcho);
            }
            finally
            {
                RhinoDoc.ActiveDoc.Views.RedrawEnabled = true;
            }
        }
    }
}
