// Stand-in for the Unity player (no Unity counterpart): builds the first scene (AppLoader), runs frames, takes commands from stdin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using HedgehogTeam.EasyTouch;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Drives the game from standard input in place of the Unity player: it creates the AppLoader
    /// object, runs one frame, then reads one command a line until quit or end of input. Unlike
    /// Unity, the engine advances only when a command asks: wait passes its seconds to
    /// EngineHost.RunFor, and each click, toggle, type or tap is followed by one
    /// EngineHost.RunFrame call through Act.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            new GameObject("AppLoader").AddComponent<AppLoader>();
            EngineHost.RunFrame();
            string line;
            while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (words[0] == "quit")
                {
                    break;
                }
                try
                {
                    Run(words[0], words.Length > 1 ? words[1].Trim() : "");
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            EngineHost.Quit();
            return 0;
        }

        private static void Run(string command, string arg)
        {
            switch (command)
            {
                case "wait":
                    EngineHost.RunFor(float.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                case "click":
                    // Unlike a real click, which Unity delivers through the EventSystem to
                    // whatever is under the pointer, the button is picked by name or path suffix
                    // as the last active, enabled and interactable match, and its onClick is
                    // invoked directly, with no raycast and no blocking by overlapping UI.
                    Button button = Find<Button>(arg, b => b.interactable);
                    if (button != null)
                    {
                        Act(button.onClick.Invoke);
                    }
                    else
                    {
                        Console.WriteLine(Find<Button>(arg, b => true) != null ? "button " + arg + " is disabled" : "no button " + arg);
                    }
                    break;
                case "toggle":
                    Toggle toggle = Find<Toggle>(arg, t => true);
                    if (toggle == null)
                    {
                        Console.WriteLine("no toggle " + arg);
                        break;
                    }
                    Act(() => toggle.isOn = !toggle.isOn);
                    break;
                case "type":
                    string[] parts = arg.Split(' ', 2);
                    InputField field = Find<InputField>(parts[0], f => true);
                    if (field == null)
                    {
                        Console.WriteLine("no input field " + parts[0]);
                        break;
                    }
                    Act(() =>
                    {
                        field.text = parts.Length > 1 ? parts[1] : "";
                        field.onEndEdit.Invoke(field.text);
                    });
                    break;
                case "tap":
                    Tap(arg);
                    break;
                case "show":
                    Show(arg);
                    break;
                case "pause":
                case "resume":
                    EngineHost.SendApplicationMessage("OnApplicationPause", command == "pause");
                    EngineHost.SendApplicationMessage("OnApplicationFocus", command == "resume");
                    break;
                default:
                    Console.WriteLine("unknown command " + command);
                    break;
            }
        }

        /// <summary>`tap X Y` (world point) or `tap NAME` (that object's position), as a touch through EasyTouch.</summary>
        private static void Tap(string arg)
        {
            string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Vector3 world;
            if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            {
                world = new Vector3(x, y, 0);
            }
            else
            {
                GameObject go = FindObject(arg);
                if (go == null)
                {
                    Console.WriteLine("no object " + arg);
                    return;
                }
                world = go.transform.position;
            }
            Act(() => EasyTouch.SimulateTouch(Camera.main.WorldToScreenPoint(world)));
        }

        /// <summary>An input action (its exception logged, as Unity does), then one frame.</summary>
        private static void Act(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            EngineHost.RunFrame();
        }

        /// <summary>Prints the active hierarchy (all roots, or the subtree of NAME), one object a line.</summary>
        private static void Show(string name)
        {
            if (name == "")
            {
                foreach (GameObject go in EngineHost.AllGameObjects.Where(g => g.transform.parent == null && g.activeSelf))
                {
                    Print(go.transform, 0);
                }
                return;
            }
            GameObject found = FindObject(name);
            if (found == null)
            {
                Console.WriteLine("no object " + name);
                return;
            }
            Print(found.transform, 0);
        }

        private static void Print(Transform t, int depth)
        {
            StringBuilder sb = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
            foreach (Component c in t.GetComponents<Component>())
            {
                if (c is Text text)
                {
                    sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
                }
                else if (c is Button b)
                {
                    sb.Append(b.interactable ? " [Button]" : " [Button disabled]");
                }
                else if (c is Toggle tg)
                {
                    sb.Append(tg.isOn ? " [Toggle on]" : " [Toggle off]");
                }
                else if (c is InputField f)
                {
                    sb.Append(" [InputField \"").Append(f.text).Append("\"]");
                }
            }
            Console.WriteLine(sb.ToString());
            for (int i = 0; i < t.childCount; i++)
            {
                if (t.GetChild(i).gameObject.activeSelf)
                {
                    Print(t.GetChild(i), depth + 1);
                }
            }
        }

        private static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }

        /// <summary>Active objects whose name or path ends with NAME, in creation order.</summary>
        private static IEnumerable<GameObject> Matching(string name)
        {
            return EngineHost.AllGameObjects.Where(g => g.activeInHierarchy && ("/" + PathOf(g.transform)).EndsWith("/" + name, StringComparison.Ordinal));
        }

        /// <summary>The last made active object whose name or path ends with NAME.</summary>
        private static GameObject FindObject(string name)
        {
            return Matching(name).LastOrDefault();
        }

        private static T Find<T>(string name, Func<T, bool> ok) where T : Behaviour
        {
            return Matching(name).Select(g => g.GetComponent<T>()).LastOrDefault(c => c != null && c.enabled && ok(c));
        }
    }
}
