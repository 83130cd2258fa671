using System.IO;
using LitJson;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Holds the one saved record of type T, kept as JSON in "&lt;TypeName&gt;.json" under the save folder.
    /// It is loaded on first use: from the file, or empty (InitWithEmptyData) when there is none.
    /// </summary>
    public class DataClassHandler<T> where T : IDataClass, new()
    {
        protected static T m_Data;

        static DataClassHandler()
        {
            // EInt is saved as a plain number.
            JsonMapper.RegisterExporter<EInt>((v, w) => w.Write((int)v));
            JsonMapper.RegisterImporter<int, EInt>(v => v);
        }

        public static T data
        {
            get
            {
                if (m_Data == null)
                {
                    Load();
                }
                return m_Data;
            }
        }

        static string savePath
        {
            get { return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json"); }
        }

        /// <summary>
        /// (Re)reads the record from the save folder; unsaved changes of the loaded record are dropped.
        /// </summary>
        public static void Load()
        {
            if (File.Exists(savePath))
            {
                m_Data = JsonMapper.ToObject<T>(File.ReadAllText(savePath));
            }
            else
            {
                m_Data = new T();
                m_Data.InitWithEmptyData();
            }
            m_Data.OnDataLoadFinish();
        }

        public static void Save()
        {
            if (m_Data == null)
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(savePath));
            File.WriteAllText(savePath, JsonMapper.ToJson(m_Data));
            if (m_Data.dirtyRecorder != null)
            {
                m_Data.dirtyRecorder.isDirty = false;
            }
        }

        /// <summary>
        /// Checks once a second (real time) and saves while the record's dirty recorder is set.
        /// </summary>
        public static void EnableAutoSave()
        {
            Timer.S.Post2Really(OnAutoSaveTick, 1f, -1);
        }

        static void OnAutoSaveTick(int count)
        {
            if (m_Data != null && m_Data.dirtyRecorder != null && m_Data.dirtyRecorder.isDirty)
            {
                Save();
            }
        }
    }
}
