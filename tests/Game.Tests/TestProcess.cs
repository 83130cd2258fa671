using System;
using System.IO;
using System.Reflection;
using Ixberex;
using SydaTia.Game;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// Each test runs as a new process of the program would: its own save folder, a fresh engine,
    /// no singletons or static listeners left by earlier tests, and the saves read again.
    /// </summary>
    static class TestProcess
    {
        public static string Start(string save = null)
        {
            save = save ?? Path.Combine(Path.GetTempPath(), "test_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SAVE_DIR", save);
            EngineHost.Reset();
            MonoSingleton.isApplicationQuit = false;
            foreach (Type t in typeof(AppLoader).Assembly.GetTypes())
            {
                Type b = t.BaseType;
                if (b != null && b.IsGenericType && !t.IsGenericTypeDefinition && (b.GetGenericTypeDefinition() == typeof(TSingleton<>) || b.GetGenericTypeDefinition() == typeof(TMonoSingleton<>)))
                {
                    b.GetField("m_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                }
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly && !t.IsGenericTypeDefinition)
                    {
                        f.SetValue(null, null);
                    }
                }
            }
            DataClassHandler<CreditLocalData>.Load();
            DataClassHandler<GameData>.Load();
            DataClassHandler<CreditJackpotData>.Load();
            return save;
        }
    }
}
