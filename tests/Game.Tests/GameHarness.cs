using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using HedgehogTeam.EasyTouch;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Runs the game as the Player does, with the frame clock stepped by the test: a fresh engine, fresh
    /// singletons and an empty save folder for each test that calls NewGame.
    /// </summary>
    public static class GameHarness
    {
        public const float Frame = 1f / 60f;

        /// <summary>Empties the engine and the game's static state and points the save at a new folder.</summary>
        public static string NewGame()
        {
            PlayerLoop.Reset();
            ResetStatics();
            string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Application.persistentDataPath = dir;
            return dir;
        }

        /// <summary>
        /// Starts the game from AppLoader, as the Player does, and steps frames until the main screen is open.
        /// buildScene runs first, for the scene content a test needs (grid cells under PlaneGridMgr).
        /// </summary>
        public static GamingPanel Boot(Action buildScene = null)
        {
            if (buildScene != null)
            {
                buildScene();
            }
            new GameObject("AppLoader").AddComponent<AppLoader>();
            StepUntil(() => UIMgr.S.FindPanel(UIID.GamingPanel) != null, 10f);
            Step(0.5f);
            return (GamingPanel)UIMgr.S.FindPanel(UIID.GamingPanel);
        }

        /// <summary>Restarts the game on the same save folder, as a second run of the Player would.</summary>
        public static GamingPanel Restart(Action buildScene = null)
        {
            PlayerLoop.SendApplicationQuit();
            string dir = Application.persistentDataPath;
            PlayerLoop.Reset();
            ResetStatics();
            Application.persistentDataPath = dir;
            return Boot(buildScene);
        }

        /// <summary>Builds spawn and shoot cells under PlaneGridMgr's parents, as the game scene holds them.</summary>
        public static void BuildGrid(int spawnCount, int shootCount)
        {
            AddCells("m_TransPlaneSpawnParent", spawnCount, 0f);
            AddCells("m_TransPlaneShootParent", shootCount, 5f);
        }

        private static void AddCells(string parentField, int count, float z)
        {
            Transform parent = (Transform)typeof(PlaneGridMgr)
                .GetField(parentField, BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(PlaneGridMgr.S);
            for (int i = 0; i < count; i++)
            {
                GameObject cell = new GameObject("Grid" + i);
                cell.transform.SetParent(parent, false);
                cell.transform.localPosition = new Vector3(i * 2f, 0f, z);
                cell.AddComponent<GridItem>();
            }
        }

        public static void Step(float seconds)
        {
            for (float t = 0f; t < seconds; t += Frame)
            {
                PlayerLoop.Step(Frame);
            }
        }

        public static void StepUntil(Func<bool> done, float maxSeconds)
        {
            for (float t = 0f; t < maxSeconds; t += Frame)
            {
                if (done())
                {
                    return;
                }
                PlayerLoop.Step(Frame);
            }
            Assert.True(done(), "not reached within " + maxSeconds + " s");
        }

        /// <summary>Taps the active, interactable Button or Toggle named name, as the Player's click does.</summary>
        public static void Click(string name)
        {
            foreach (Selectable target in UnityEngine.Object.FindObjectsOfType<Selectable>())
            {
                if (target.IsActive() && target.IsInteractable() && target.name == name)
                {
                    Gesture gesture = new Gesture(target.transform.position, true);
                    EasyTouch.RaiseTouchStart(gesture);
                    Press(target);
                    EasyTouch.RaiseTouchUp(gesture);
                    return;
                }
            }
            Assert.Fail("no active, interactable button named " + name);
        }

        /// <summary>The click alone, on one given button (rows and panels share button names), then a frame.</summary>
        public static void Press(Selectable target)
        {
            Assert.True(target.IsActive() && target.IsInteractable(), target.name + " is not clickable");
            PointerEventData data = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            data.pointerPress = target.gameObject;
            ExecuteEvents.Execute(target.gameObject, data, ExecuteEvents.pointerClickHandler);
            PlayerLoop.Step(Frame);
        }

        /// <summary>The objects whose handlers the event bus holds for id.</summary>
        public static List<object> ListenerOwners(EventID id)
        {
            Dictionary<int, List<OnEvent>> all = (Dictionary<int, List<OnEvent>>)typeof(Ixberex.EventSystem)
                .GetField("m_AllListeners", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Ixberex.EventSystem.S);
            List<OnEvent> listeners;
            return all.TryGetValue((int)id, out listeners) ? listeners.Select(l => l.Target).ToList() : new List<object>();
        }

        public static T Panel<T>(UIID id) where T : AbstractPanel
        {
            return UIMgr.S.FindPanel(id) as T;
        }

        public static GameData Data
        {
            get { return DataClassHandler<GameData>.data; }
        }

        /// <summary>
        /// The state that outlives the engine's objects: plain singletons, the save data and the touch events.
        /// </summary>
        private static void ResetStatics()
        {
            foreach (Type type in typeof(GameplayMgr).Assembly.GetTypes())
            {
                for (Type t = type.BaseType; t != null; t = t.BaseType)
                {
                    if (t.IsGenericType && !t.ContainsGenericParameters
                        && t.GetGenericTypeDefinition() == typeof(TSingleton<>))
                    {
                        t.GetField("m_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                    }
                }
            }
            typeof(DataClassHandler<GameData>).GetField("m_Data", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, null);
            // The tables load again on each start; the plane sounds are added to, not replaced.
            ((System.Collections.IDictionary)typeof(TDPlaneTable)
                .GetField("m_DicPlaneAudis", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            foreach (FieldInfo f in typeof(HedgehogTeam.EasyTouch.EasyTouch)
                .GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(null, null);
                }
            }
        }
    }
}
