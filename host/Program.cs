// The example that plays the engine's part: it lists the scenes as the build settings would, loads
// the first one, runs the frame loop and turns typed lines into input for the stand-ins:
//   tap <name>                  tap the visible object of that name (a.b.c for a path, a.2 for a
//                               component's child by index, e.g. cellList.2)
//   touch <x> <y>               touch and release at a point of the screen
//   drag <x1> <y1> <x2> <y2>    touch at the first point, move to the second, release
//   type <name> <text>          type text into the input field of that name
//   wait <seconds>              let the game run
//   print                       print the screen
//   quit                        leave the game
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Program
    {
        public const float FrameTime = 1f / 30f;

        /// <summary>The scenes in build order, which is the order of the SceneName values.</summary>
        public static void RegisterScenes()
        {
            SceneManager.AddToBuild("Start", "StartController, Game");
            SceneManager.AddToBuild("Loading", "GlobalController, Game");
            SceneManager.AddToBuild("BlackScene", "PretreatEducationController, Game", "TransitionController, Game");
        }

        public static void Start()
        {
            RegisterScenes();
            SceneManager.LoadScene(0);
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds && !Engine.quitting; t += FrameTime) Engine.Frame(FrameTime);
        }

        public static int Main()
        {
            Start();
            Run(1f);
            string line;
            while (!Engine.quitting && (line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                try
                {
                    Console.WriteLine(Execute(words));
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
                {
                    Console.WriteLine("? " + line);
                }
                catch (Exception e)
                {
                    // As the engine's console would: the error of the input's handler is logged
                    // and the game goes on.
                    Console.Error.WriteLine("Error: " + e);
                }
            }
            Engine.Quit();
            return 0;
        }

        private static float ParseFloat(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        public static string Execute(string[] words)
        {
            switch (words[0])
            {
                case "tap":
                    GObject target = Find(GRoot.inst, words[1]);
                    if (target == null) return "no visible object named " + words[1];
                    Stage.inst.Tap(target);
                    Run(FrameTime);
                    return "tapped " + words[1];
                case "touch":
                    string[] p = words[1..].SelectMany(w => w.Split(' ')).ToArray();
                    var point = new Vector2(ParseFloat(p[0]), ParseFloat(p[1]));
                    Stage.inst.TouchBegin(point);
                    Stage.inst.TouchEnd(point);
                    Run(FrameTime);
                    return "touched " + point;
                case "drag":
                    string[] d = words[1..].SelectMany(w => w.Split(' ')).ToArray();
                    var from = new Vector2(ParseFloat(d[0]), ParseFloat(d[1]));
                    var to = new Vector2(ParseFloat(d[2]), ParseFloat(d[3]));
                    Stage.inst.TouchBegin(from);
                    for (int i = 1; i <= 10; i++)
                    {
                        Stage.inst.TouchMove(Vector2.Lerp(from, to, i / 10f));
                        Run(FrameTime);
                    }
                    Stage.inst.TouchEnd(to);
                    Run(FrameTime);
                    return "dragged " + from + " to " + to;
                case "type":
                    if (!(Find(GRoot.inst, words[1]) is GTextInput input)) return "no input field named " + words[1];
                    input.Type(words.Length > 2 ? words[2] : string.Empty);
                    Run(FrameTime);
                    return "typed into " + words[1];
                case "wait":
                    Run(ParseFloat(words[1]));
                    return "waited " + words[1] + " s";
                case "print":
                    return Print();
                case "quit":
                    Engine.Quit();
                    return "bye";
                default:
                    return "? " + string.Join(" ", words);
            }
        }

        /// <summary>The topmost visible object with that name, or at that dotted path.</summary>
        public static GObject Find(GComponent root, string path)
        {
            string[] parts = path.Split('.');
            GObject found = FindName(root, parts[0]);
            foreach (string part in parts.Skip(1))
            {
                GComponent c = found as GComponent;
                found = c == null ? null : int.TryParse(part, out int i) ? (i < c.numChildren ? c.GetChildAt(i) : null) : FindName(c, part);
            }
            return found;
        }

        private static GObject FindName(GComponent com, string name)
        {
            for (int i = com.numChildren - 1; i >= 0; i--)
            {
                GObject child = com.GetChildAt(i);
                if (!child.internalVisible) continue;
                if (child.name == name) return child;
                if (child is GComponent c && FindName(c, name) is GObject deeper) return deeper;
            }
            return null;
        }

        /// <summary>The screen as text: each visible object with its texts, pages and values.</summary>
        public static string Print()
        {
            var sb = new StringBuilder("--- screen ---\n");
            Print(GRoot.inst, 0, sb);
            return sb.ToString().TrimEnd();
        }

        private static void Print(GObject obj, int depth, StringBuilder sb)
        {
            if (!obj.internalVisible || obj.name == "modalLayer") return;
            sb.Append(' ', depth * 2).Append(obj.GetType().Name).Append(' ').Append(obj.name);
            if (obj is GTextField || obj is GLabel) AppendValue(sb, "text", obj.text);
            if (obj is GProgressBar bar) sb.Append($" value={bar.value:0.##}/{bar.max:0.##}");
            if (obj is GButton button && button.selected) sb.Append(" selected");
            if (obj is GLoader loader && loader.url != null) sb.Append(" url=").Append(loader.url);
            if (obj is GComponent com)
            {
                foreach (Controller c in com.Controllers) sb.Append(' ').Append(c.name).Append('=').Append(c.selectedPage);
            }
            sb.Append('\n');
            if (obj is GComponent parent && !(obj is GButton && depth > 0 && parent.numChildren <= 3))
            {
                foreach (GObject child in parent.GetChildren()) Print(child, depth + 1, sb);
            }
        }

        private static void AppendValue(StringBuilder sb, string key, string value)
        {
            if (!string.IsNullOrEmpty(value)) sb.Append(' ').Append(key).Append("=\"").Append(value.Replace("\n", "\\n")).Append('"');
        }
    }
}
