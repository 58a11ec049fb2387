using System;
using System.IO;
using System.Reflection;
using GameLib.NotificationCenter;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// A fresh run of the game for each test: the engine reset, saves in a new folder, and the
    /// game's singletons dropped as a new process would have them.
    /// </summary>
    public abstract class GameRun : IDisposable
    {
        private const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        protected GameRun()
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Restart();
        }

        /// <summary>
        /// What quitting and starting the program again does: only the saved preferences stay, and
        /// the screen is empty.
        /// </summary>
        protected static void Restart()
        {
            Engine.Quit();
            Engine.Reset();
            // Setting the save folder, even to itself, drops the loaded preferences: they are read
            // from the file again, as a new process reads them.
            Application.persistentDataPath = Application.persistentDataPath;
            foreach (Type type in typeof(Global).Assembly.GetTypes())
            {
                for (Type b = type.BaseType; b != null; b = b.BaseType)
                {
                    if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(SingletonData<>) && !b.ContainsGenericParameters)
                    {
                        b.GetField("_instance", Static).SetValue(null, null);
                    }
                }
            }
            typeof(Global).GetField("_instance", Static).SetValue(null, null);
            FairyGUI.GRoot.inst.RemoveChildren();
            // A fresh player's first guide would hold the popups and house unlocks of every test:
            // guides stay off unless a test turns them on (GuideTests).
            Global.Instance.DontTriggerGuide = true;
            ((System.Collections.IDictionary)typeof(NotificationCenter).GetField("_observers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(NotificationCenter.Default)).Clear();
        }

        public void Dispose()
        {
            Engine.Reset();
            if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
        }
    }
}
