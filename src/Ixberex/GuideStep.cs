using System;
using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// One row of the guide table (Resources/Table/guide): the guide it belongs to, its place in that
    /// guide, the trigger it waits for, the commands it runs and the words it shows.
    /// trigger and commands are written "Name" or "Name(p1,p2)" (commands separated by ';'), each
    /// Name a class of SydaTia.Game; words are GuideWordsPanel's args from args[1] on:
    /// "langKey,textNode,x|y|z,handFrom,handTo". A parameter starting with '@' is a node finder
    /// (GuideNodeFinder, e.g. "@GamingPanel.FindGrid:0"); any other is the text as written.
    /// </summary>
    public class GuideStep
    {
        private const string CLASS_NAMESPACE = "SydaTia.Game.";

        public int guideId;
        public int stepId;
        public string trigger;
        public string commands;
        public string words;

        /// <summary>
        /// The step's trigger with its parameters, or null when the step starts at once.
        /// </summary>
        public ITrigger CreateTrigger()
        {
            if (string.IsNullOrEmpty(trigger) || trigger.Trim().Length == 0)
            {
                return null;
            }
            object[] param;
            ITrigger result = (ITrigger)CreateByName(trigger, out param);
            result.SetParam(param);
            return result;
        }

        public List<AbstractGuideCommand> CreateCommands()
        {
            List<AbstractGuideCommand> result = new List<AbstractGuideCommand>();
            if (string.IsNullOrEmpty(commands))
            {
                return result;
            }
            foreach (string part in commands.Split(';'))
            {
                if (part.Trim().Length == 0)
                {
                    continue;
                }
                object[] param;
                AbstractGuideCommand command = (AbstractGuideCommand)CreateByName(part, out param);
                command.SetParam(param);
                result.Add(command);
            }
            return result;
        }

        /// <summary>
        /// GuideWordsPanel's args (args[0] the step id), or null when the step shows no words.
        /// </summary>
        public object[] GetWordsArgs()
        {
            if (string.IsNullOrEmpty(words) || words.Trim().Length == 0)
            {
                return null;
            }
            List<object> args = new List<object>();
            args.Add(stepId);
            args.AddRange(ParseParams(words));
            return args.ToArray();
        }

        private static object CreateByName(string spec, out object[] param)
        {
            spec = spec.Trim();
            string name = spec;
            param = new object[0];
            int open = spec.IndexOf('(');
            if (open >= 0)
            {
                name = spec.Substring(0, open).Trim();
                int close = spec.LastIndexOf(')');
                param = ParseParams(spec.Substring(open + 1, (close > open ? close : spec.Length) - open - 1));
            }

            Type type = typeof(GuideStep).Assembly.GetType(CLASS_NAMESPACE + name);
            if (type == null)
            {
                throw new ArgumentException("Guide class not found: " + CLASS_NAMESPACE + name);
            }
            return Activator.CreateInstance(type);
        }

        private static object[] ParseParams(string text)
        {
            if (text.Trim().Length == 0)
            {
                return new object[0];
            }
            string[] parts = text.Split(',');
            object[] result = new object[parts.Length];
            for (int i = 0; i < parts.Length; ++i)
            {
                string part = parts[i].Trim();
                if (part.StartsWith("@"))
                {
                    result[i] = new GuideNodeFinder(part.Substring(1));
                }
                else
                {
                    result[i] = part;
                }
            }
            return result;
        }
    }
}
