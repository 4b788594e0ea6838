using System;
using System.Collections.Generic;
using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Runs the guides of the guide table (Resources/Table/guide), one guide at a time in id order,
    /// skipping those already finished. Each step waits for its trigger (a step without one starts
    /// at once), then shows its words (GuideWordsPanel) and starts its commands; the first command
    /// to call FinishStep ends the step, and every command of it then gets OnFinish(false). When a
    /// guide's last step ends, the guide is recorded finished in PlayerPrefs, so it is not shown
    /// again, and the next unfinished guide starts.
    /// </summary>
    [TMonoSingleton("[App]/GuideMgr")]
    public class GuideMgr : TMonoSingleton<GuideMgr>
    {
        private const string TABLE_PATH = "Table/guide";
        private const string FINISH_KEY = "ps_guide_finish_";

        private SortedDictionary<int, List<GuideStep>> m_Guides;
        private bool m_IsStarted;
        private int m_GuideId = -1;
        private int m_StepIndex;
        private ITrigger m_Trigger;
        private List<AbstractGuideCommand> m_Commands;

        public bool IsGuideFinish(int guideId)
        {
            return PlayerPrefs.GetInt(FINISH_KEY + guideId, 0) == 1;
        }

        /// <summary>
        /// The guide now running (waiting for a step's trigger or running its commands), or -1.
        /// </summary>
        public int currentGuideId
        {
            get { return m_GuideId; }
        }

        /// <summary>
        /// The step id of the running guide's current step, or -1.
        /// </summary>
        public int currentStepId
        {
            get
            {
                if (m_GuideId < 0)
                {
                    return -1;
                }
                return m_Guides[m_GuideId][m_StepIndex].stepId;
            }
        }

        /// <summary>
        /// Starts the first unfinished guide; later calls do nothing. GuideModule calls it once the
        /// game has started.
        /// </summary>
        public void StartGuide()
        {
            if (m_IsStarted)
            {
                return;
            }
            m_IsStarted = true;
            LoadGuides();
            RunNextGuide();
        }

        private void LoadGuides()
        {
            m_Guides = new SortedDictionary<int, List<GuideStep>>();
            TextAsset asset = Resources.Load<TextAsset>(TABLE_PATH);
            if (asset == null)
            {
                Log.e("Guide table missing: " + TABLE_PATH);
                return;
            }

            Dictionary<string, int> head = new Dictionary<string, int>();
            head.Add("guide", 0);
            head.Add("step", 1);
            head.Add("trigger", 2);
            head.Add("commands", 3);
            head.Add("words", 4);

            DataStreamReader reader = new DataStreamReader(asset.bytes);
            int rowCount = reader.GetRowCount();
            int[] fieldIndex = reader.GetFieldIndex(head);
            for (int i = 0; i < rowCount; ++i)
            {
                GuideStep step = new GuideStep();
                int column;
                while ((column = reader.MoreFieldOnRow()) != -1)
                {
                    switch (fieldIndex[column])
                    {
                        case 0:
                            step.guideId = reader.ReadInt();
                            break;
                        case 1:
                            step.stepId = reader.ReadInt();
                            break;
                        case 2:
                            step.trigger = reader.ReadString();
                            break;
                        case 3:
                            step.commands = reader.ReadString();
                            break;
                        case 4:
                            step.words = reader.ReadString();
                            break;
                    }
                }

                List<GuideStep> steps;
                if (!m_Guides.TryGetValue(step.guideId, out steps))
                {
                    steps = new List<GuideStep>();
                    m_Guides.Add(step.guideId, steps);
                }
                steps.Add(step);
            }

            foreach (List<GuideStep> steps in m_Guides.Values)
            {
                steps.Sort((a, b) => a.stepId.CompareTo(b.stepId));
            }
        }

        private void RunNextGuide()
        {
            m_GuideId = -1;
            foreach (int guideId in m_Guides.Keys)
            {
                if (!IsGuideFinish(guideId))
                {
                    m_GuideId = guideId;
                    break;
                }
            }

            if (m_GuideId < 0)
            {
                return;
            }

            Log.i("Guide {0} start", m_GuideId);
            m_StepIndex = 0;
            StartStep();
        }

        private void StartStep()
        {
            GuideStep step = m_Guides[m_GuideId][m_StepIndex];
            m_Trigger = step.CreateTrigger();
            if (m_Trigger == null)
            {
                RunStepCommands();
                return;
            }
            m_Trigger.Start(OnTriggerReport);
        }

        private void OnTriggerReport(bool isReady, ITrigger trigger)
        {
            if (!isReady || trigger != m_Trigger)
            {
                return;
            }
            m_Trigger.Stop();
            m_Trigger = null;
            RunStepCommands();
        }

        private void RunStepCommands()
        {
            GuideStep step = m_Guides[m_GuideId][m_StepIndex];
            Log.i("Guide {0} step {1}", m_GuideId, step.stepId);
            List<AbstractGuideCommand> commands = step.CreateCommands();
            m_Commands = commands;
            for (int i = 0; i < commands.Count; ++i)
            {
                // A command may end the step while it starts; the rest then do not start.
                if (m_Commands != commands)
                {
                    return;
                }
                commands[i].Start(OnCommandFinishStep);
            }

            if (m_Commands == commands)
            {
                ShowWords(step);
            }
        }

        private void OnCommandFinishStep(AbstractGuideCommand command)
        {
            if (m_Commands == null || !m_Commands.Contains(command))
            {
                return;
            }

            List<AbstractGuideCommand> commands = m_Commands;
            m_Commands = null;
            for (int i = 0; i < commands.Count; ++i)
            {
                commands[i].Finish(false);
            }
            TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.GuideWordsPanel);

            ++m_StepIndex;
            if (m_StepIndex < m_Guides[m_GuideId].Count)
            {
                StartStep();
                return;
            }

            Log.i("Guide {0} finish", m_GuideId);
            PlayerPrefs.SetInt(FINISH_KEY + m_GuideId, 1);
            RunNextGuide();
        }

        private void ShowWords(GuideStep step)
        {
            object[] args = step.GetWordsArgs();
            if (args == null)
            {
                return;
            }
            // The words only point the way: a node the panel cannot place its hint on (it throws)
            // must not stop the step.
            try
            {
                TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.GuideWordsPanel, null, args);
            }
            catch (Exception e)
            {
                Exception cause = e.InnerException != null ? e.InnerException : e;
                Log.w("Guide words of step {0} not placed: {1}", step.stepId, cause.Message);
            }
        }
    }
}
