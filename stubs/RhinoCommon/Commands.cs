// Stand-in for Rhino (RhinoCommon): commands, plug-ins, the command line and its prompts. Prompts are
// answered from standard input (or, inside a script, by the words given after its file name):
// an object's name or id picks it, name=value sets an option, an empty line cancels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;

namespace Rhino.PlugIns
{
    public class PlugIn
    {
    }
}

namespace Rhino.Commands
{
    public enum Result { Success, Cancel, Nothing, Failure }
    public enum RunMode { Interactive, Scripted }
    public enum Style { None, Hidden, ScriptRunner, Transparent, DoNotRepeat, NotUndoable }

    [AttributeUsage(AttributeTargets.Class)]
    public class CommandStyleAttribute : Attribute
    {
        public CommandStyleAttribute(Style styles) { Styles = styles; }
        public Style Styles { get; }
    }

    public abstract class Command
    {
        internal static readonly List<Command> Registered = new List<Command>();
        protected Command() { Registered.Add(this); }
        public abstract string EnglishName { get; }
        protected internal abstract Result RunCommand(RhinoDoc doc, RunMode mode);
    }
}

namespace Rhino
{
    public static class RhinoApp
    {
        static readonly Queue<string> scriptWords = new Queue<string>();
        static Microsoft.Scripting.Hosting.ScriptEngine python;

        public static void WriteLine(string message) => Console.WriteLine(message);
        public static void SetCommandPrompt(string prompt) => Console.WriteLine(prompt);

        /// <summary>The next answer to a prompt: a script's next word, else a line of standard input (null at its end).</summary>
        internal static string ReadAnswer(string prompt)
        {
            if (scriptWords.Count > 0) return scriptWords.Dequeue();
            Console.Write(prompt + ": ");
            return Console.In.ReadLine()?.Trim();
        }

        /// <summary>Runs a command by name, or "-RunPythonScript "file" words…"; false when nothing could run.</summary>
        public static bool RunScript(string script, bool echo)
        {
            var words = Regex.Matches(script, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value.Trim('"')).ToList();
            if (words.Count == 0) return false;
            if (echo) WriteLine("コマンド: " + script);
            if (words[0].Equals("-RunPythonScript", StringComparison.OrdinalIgnoreCase) && words.Count > 1)
                return RunPython(words[1].Replace('\\', Path.DirectorySeparatorChar), words.Skip(2));
            // Leading underscores and hyphens are stripped before the English name is matched, so
            // a hyphen does not pick scripted mode as it does in Rhino. Rhino runs a whole macro,
            // but here only the first word is a command (or -RunPythonScript). Every later word is
            // queued as an answer to its prompts, and the command runs Scripted only when such
            // words follow.
            var cmd = Command.Registered.FirstOrDefault(c => c.EnglishName.Equals(words[0].TrimStart('_', '-'), StringComparison.OrdinalIgnoreCase));
            if (cmd == null)
            {
                WriteLine("不明なコマンド: " + words[0]);
                return false;
            }
            foreach (var w in words.Skip(1)) scriptWords.Enqueue(w);
            try
            {
                WriteLine(cmd.EnglishName + ": " + cmd.RunCommand(RhinoDoc.ActiveDoc, words.Count > 1 ? RunMode.Scripted : RunMode.Interactive));
            }
            finally
            {
                scriptWords.Clear();
            }
            return true;
        }

        /// <summary>IronPython with RhinoCommon loaded and a scriptcontext module whose doc is the active document.</summary>
        static bool RunPython(string file, IEnumerable<string> words)
        {
            if (python == null)
            {
                python = IronPython.Hosting.Python.CreateEngine();
                python.Runtime.LoadAssembly(typeof(RhinoDoc).Assembly);
            }
            IronPython.Hosting.Python.CreateModule(python, "scriptcontext").SetVariable("doc", RhinoDoc.ActiveDoc);
            foreach (var w in words) scriptWords.Enqueue(w);
            try
            {
                python.ExecuteFile(file, python.CreateScope());
                return true;
            }
            catch (Exception e)
            {
                WriteLine("Python: " + e.Message);
                return false;
            }
            finally
            {
                scriptWords.Clear();
            }
        }
    }
}

namespace Rhino.Input
{
    public enum GetResult { Cancel, Nothing, Object, Option, Point, Number, String }

    public static class RhinoGet
    {
        /// <summary>An object by its name or id; with a filter, only objects of that kind answer.</summary>
        internal static RhinoObject FindObject(string answer, ObjectType filter)
        {
            var doc = RhinoDoc.ActiveDoc;
            bool isId = Guid.TryParse(answer, out Guid id);
            return doc.Objects.FirstOrDefault(o => (isId ? o.Id == id : o.Attributes.Name == answer) && (filter == ObjectType.None || (o.ObjectType & filter) != 0));
        }

        /// <summary>
        /// acceptNothing is ignored, so an empty answer gives Result.Cancel here. In Rhino, when
        /// acceptNothing is true, an empty answer ends the prompt with Result.Nothing.
        /// </summary>
        public static Result GetOneObject(string prompt, bool acceptNothing, ObjectType filter, out ObjRef rhObject)
        {
            var go = new Custom.GetObject { GeometryFilter = filter };
            go.SetCommandPrompt(prompt);
            rhObject = go.Get() == GetResult.Object ? go.Object(0) : null;
            return go.CommandResult();
        }

        /// <summary>
        /// Here, and in GetNumber and GetString, acceptNothing is ignored and an empty answer
        /// always cancels. A point is typed as x,y or x,y,z with invariant-culture numbers, and
        /// text that does not parse throws rather than prompting again as Rhino does.
        /// </summary>
        public static Result GetPoint(string prompt, bool acceptNothing, out Point3d point)
        {
            point = Point3d.Unset;
            string a = RhinoApp.ReadAnswer(prompt);
            if (string.IsNullOrEmpty(a)) return Result.Cancel;
            point = Point3d.Parse(a);
            return Result.Success;
        }

        public static Result GetNumber(string prompt, bool acceptNothing, ref double outputNumber)
        {
            string a = RhinoApp.ReadAnswer(prompt);
            if (string.IsNullOrEmpty(a)) return Result.Cancel;
            outputNumber = double.Parse(a, System.Globalization.CultureInfo.InvariantCulture);
            return Result.Success;
        }

        public static Result GetString(string prompt, bool acceptNothing, ref string outputString)
        {
            string a = RhinoApp.ReadAnswer(prompt);
            if (string.IsNullOrEmpty(a)) return Result.Cancel;
            outputString = a;
            return Result.Success;
        }
    }
}

namespace Rhino.Input.Custom
{
    public class OptionDouble
    {
        readonly double lower = double.MinValue, upper = double.MaxValue;
        public OptionDouble(double initialValue) { CurrentValue = initialValue; }
        public OptionDouble(double initialValue, double lowerLimit, double upperLimit) : this(initialValue) { lower = lowerLimit; upper = upperLimit; }
        public double CurrentValue { get; set; }
        internal bool TrySet(double v)
        {
            if (v < lower || v > upper) return false;
            CurrentValue = v;
            return true;
        }
    }

    public class GetObject
    {
        string prompt = "";
        readonly Dictionary<string, OptionDouble> options = new Dictionary<string, OptionDouble>();
        readonly List<ObjRef> picked = new List<ObjRef>();
        Result result = Result.Cancel;

        public ObjectType GeometryFilter { get; set; }
        public int ObjectCount => picked.Count;
        public void SetCommandPrompt(string prompt) { this.prompt = prompt; }
        /// <summary>There is no selection before a command here, so picks always come from the prompt.</summary>
        public void EnablePreSelect(bool enable, bool ignoreUnacceptablePreselectedObjects) { }
        public int AddOptionDouble(string englishName, ref OptionDouble numberValue)
        {
            options[englishName] = numberValue;
            return options.Count;
        }
        public Result CommandResult() => result;
        public ObjRef Object(int index) => picked[index];

        public GetResult Get() => GetMultiple(1, 1);

        public GetResult GetMultiple(int minimumNumber, int maximumNumber)
        {
            picked.Clear();
            result = Result.Cancel;
            string opts = string.Join(" ", options.Select(o => o.Key + "=" + o.Value.CurrentValue));
            while (picked.Count < Math.Max(1, maximumNumber))
            {
                string a = RhinoApp.ReadAnswer(prompt + (opts == "" ? "" : " (" + opts + ")"));
                if (string.IsNullOrEmpty(a)) return GetResult.Cancel;
                int eq = a.IndexOf('=');
                if (eq > 0 && options.TryGetValue(a.Substring(0, eq), out var opt))
                {
                    if (double.TryParse(a.Substring(eq + 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v) && opt.TrySet(v))
                    {
                        result = Result.Success;
                        return GetResult.Option;
                    }
                    RhinoApp.WriteLine("値が範囲外です: " + a);
                    continue;
                }
                var o = RhinoGet.FindObject(a, GeometryFilter);
                if (o == null) RhinoApp.WriteLine("見つかりません: " + a);
                else picked.Add(new ObjRef(o));
            }
            result = Result.Success;
            return GetResult.Object;
        }
    }
}
