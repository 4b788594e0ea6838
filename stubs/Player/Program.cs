// Stands in for the engine's player: it loads the first scene (one GameObject carrying SydaTia.Game.AppLoader),
// runs frames in real time at about 60 a second, and reads commands from standard input in place of the touch
// screen and the display, one a line:
//   click NAME      taps (touch events over the UI, then the click) the active, interactable Button whose object is named NAME (or whose path ends with NAME)
//   toggle NAME     clicks (flips) the active, interactable Toggle found the same way
//   wait SECONDS    runs frames for that long
//   screen          prints the active objects under the UI root "UIRoot", indented by depth, with their texts
//   quit            stops (so does the end of input)
// Options: --data DIR  the save folder (Application.persistentDataPath), ./save/ by default.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        private const double FrameSeconds = 1.0 / 60.0;

        private static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        private static double s_LastFrame;

        public static int Main(string[] args)
        {
            string dataDir = "./save/";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length)
                {
                    dataDir = args[++i];
                }
            }
            Directory.CreateDirectory(dataDir);
            Application.persistentDataPath = Path.GetFullPath(dataDir);

            // Standard input is read on its own thread, so frames keep running while no command comes.
            BlockingCollection<string> commands = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string input;
                while ((input = Console.In.ReadLine()) != null)
                {
                    commands.Add(input);
                }
                commands.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();

            new GameObject("AppLoader").AddComponent<SydaTia.Game.AppLoader>();
            s_LastFrame = s_Clock.Elapsed.TotalSeconds - FrameSeconds;

            while (true)
            {
                int waitMs = (int)Math.Max(0, (s_LastFrame + FrameSeconds - s_Clock.Elapsed.TotalSeconds) * 1000);
                string line;
                if (commands.TryTake(out line, waitMs))
                {
                    if (!RunCommand(line.Trim()))
                    {
                        break;
                    }
                }
                else if (commands.IsCompleted)
                {
                    break;
                }
                else
                {
                    Frame();
                }
            }
            PlayerLoop.SendApplicationQuit();
            return 0;
        }

        /// <summary>One frame, stepped by the real time since the last one.</summary>
        private static void Frame()
        {
            double now = s_Clock.Elapsed.TotalSeconds;
            PlayerLoop.Step((float)(now - s_LastFrame));
            s_LastFrame = now;
        }

        /// <summary>Runs one command; false when the Player should stop.</summary>
        private static bool RunCommand(string line)
        {
            if (line.Length == 0)
            {
                return true;
            }
            Console.WriteLine("> " + line);
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "quit":
                    return false;
                case "click":
                    Click<Button>(arg);
                    break;
                case "toggle":
                    Click<Toggle>(arg);
                    break;
                case "wait":
                    float seconds;
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    {
                        Console.WriteLine("wait: not a number of seconds: " + arg);
                        break;
                    }
                    double end = s_Clock.Elapsed.TotalSeconds + seconds;
                    while (s_Clock.Elapsed.TotalSeconds < end)
                    {
                        Thread.Sleep((int)Math.Max(0, (s_LastFrame + FrameSeconds - s_Clock.Elapsed.TotalSeconds) * 1000));
                        Frame();
                    }
                    break;
                case "screen":
                    PrintScreen();
                    break;
                default:
                    Console.WriteLine("unknown command: " + verb + " (click NAME, toggle NAME, wait SECONDS, screen, quit)");
                    break;
            }
            return true;
        }

        /// <summary>Sends a click, as a touch would, to the first active, interactable T named name.</summary>
        private static void Click<T>(string name) where T : Selectable
        {
            foreach (T target in UnityEngine.Object.FindObjectsOfType<T>())
            {
                if (target.IsActive() && target.IsInteractable() && Matches(target.transform, name))
                {
                    // A tap on the screen: the touch events see it over the UI, the button gets the click.
                    Gesture gesture = new Gesture(target.transform.position, true);
                    EasyTouch.RaiseTouchStart(gesture);
                    PointerEventData data = new PointerEventData(EventSystem.current);
                    data.pointerPress = target.gameObject;
                    ExecuteEvents.Execute(target.gameObject, data, ExecuteEvents.pointerClickHandler);
                    EasyTouch.RaiseTouchUp(gesture);
                    return;
                }
            }
            Console.WriteLine("no active, interactable " + typeof(T).Name + " named " + name);
        }

        private static bool Matches(Transform t, string name)
        {
            return t.name == name || PathOf(t).EndsWith("/" + name, StringComparison.Ordinal);
        }

        private static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }

        private static void PrintScreen()
        {
            GameObject root = GameObject.Find("UIRoot");
            if (root == null)
            {
                Console.WriteLine("(no UIRoot)");
                return;
            }
            StringBuilder sb = new StringBuilder();
            PrintObject(root.transform, 0, sb);
            Console.Write(sb.ToString());
        }

        private static void PrintObject(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            sb.Append(' ', depth * 2).Append(t.name);
            Text text = t.GetComponent<Text>();
            TMPro.TextMeshPro tmp = t.GetComponent<TMPro.TextMeshPro>();
            string shown = text != null && text.enabled ? text.text : tmp != null && tmp.enabled ? tmp.text : null;
            if (shown != null)
            {
                sb.Append(" \"").Append(shown.Replace("\n", "\\n")).Append('"');
            }
            Toggle toggle = t.GetComponent<Toggle>();
            if (toggle != null)
            {
                sb.Append(toggle.isOn ? " [on]" : " [off]");
            }
            Button button = t.GetComponent<Button>();
            if (button != null && !button.interactable)
            {
                sb.Append(" [not interactable]");
            }
            sb.Append('\n');
            for (int i = 0; i < t.childCount; i++)
            {
                PrintObject(t.GetChild(i), depth + 1, sb);
            }
        }
    }
}
