/*
 * Loads a level's JSON through a ResLoader, builds its objects under a new child of the map root,
 * and answers queries about the loaded level. Init must run first, since it creates the loader and
 * sets the root. LoadLevelByInfo swaps levels above Define.MAX_LEVEL_BY_QUE for a random one and
 * parses the data into curLevelInfo. It then destroys the previous level object and creates each
 * placed object, either through BallGameMgr or from a prefab. The floor and target queries read
 * curLevelInfo and give empty results when it is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class LevelLoadModule
    {
        private Transform m_MapRoot;
        /// <summary>
        /// Created by Init; every load goes through it, so load methods called before Init throw.
        /// </summary>
        private ResLoader m_Loader;
        public GameObject GoCurLevelGo;

        private int testLevel = 20;
        /// <summary>
        /// Lowest level number in the random pool used past the queued levels.
        /// </summary>
        private int m_RandomStartNum = 10;
        public LevelInfo curLevelInfo;
        /// <summary>
        /// Number of unlock target lists in the loaded level, or 0 before any level is loaded or
        /// when the level has none.
        /// </summary>
        public int floorCount
        {
            get
            {
                if (curLevelInfo!=null && curLevelInfo.levelUnlockTargetInfoLists != null)
                {
                    return curLevelInfo.levelUnlockTargetInfoLists.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Level numbers not yet drawn by GetRandomLevel; refilled when it runs out.
        /// </summary>
        private List<int> m_LstRandom = new List<int>();

        //load module init
        public void Init(Transform mapRoot)
        {
            m_Loader = ResLoader.Allocate(this.GetType().ToString());
            m_MapRoot = mapRoot;
        }

        /// <summary>
        /// Asset name pattern: level 7 loads "game_level_7".
        /// </summary>
        static string LEVEL_FILE = "game_level_{0}";
        //load level data
        public LevelInfo LoadLevelInfo(int level, out bool loadSuccess)
        {
            // Returned even when loading fails, so callers always get a LevelInfo and must check
            // loadSuccess; a failed load leaves its lists null.
            LevelInfo levelInfo = new LevelInfo();
            TextAsset ta = m_Loader.LoadSync(string.Format(LEVEL_FILE, level)) as TextAsset;
            if( ta != null)
            {
                loadSuccess = true;
                string json = ta.text;
                try
                {
                    levelInfo = LitJson.JsonMapper.ToObject<LevelInfo>( json );

                }
                catch (Exception e)
                {
                    // The exception leaves levelInfo as the empty instance created above, which is
                    // what gets returned.
                    loadSuccess = false;
                    Debug.LogError(e);
                }
            }
            else
            {
                loadSuccess = false;
            }

            return levelInfo;
        }

        //加载关卡
        public bool LoadLevelByInfo(int level)
        {
            bool isSuccess = false;
            // Levels past the queued range are replaced by a random one, so the level actually
            // loaded and named can differ from the argument.
            if (level > Define.MAX_LEVEL_BY_QUE)
            {
                level = GetRandomLevel();
            }
            // curLevelInfo is replaced even on failure, while the old level object is destroyed
            // only on success. After a failed load the scene still shows the old level, but the
            // queries see empty data.
            curLevelInfo = LoadLevelInfo(level, out isSuccess);
            if (isSuccess)
            {
                if (GoCurLevelGo != null)
                {
                    UnityEngine.Object.Destroy(GoCurLevelGo);
                    GoCurLevelGo = null;
                }
                GameObject goCurLevel = new GameObject();
                goCurLevel.name = string.Format("Level_{0}", level);
                goCurLevel.transform.SetParent(m_MapRoot);
                goCurLevel.ResetTrs();

                GoCurLevelGo = goCurLevel;
                if (curLevelInfo.levelObjectInfos != null && curLevelInfo.levelObjectInfos.Count > 0)
                {
                    // The lock list is rebuilt from this level's LockAndRing units, and it is
                    // cleared only when the level has objects.
                    BallGameMgr.S.lockInScene.Clear();
                    for (int i = 0; i < curLevelInfo.levelObjectInfos.Count; i++)
                    {
                        // Types above 100 are balls made by BallGameMgr rather than prefabs, and
                        // such types without a case here are skipped. Positions and rotations are
                        // stored like "(1,2,0)"; stripping the brackets gives "1,2,0" for
                        // Helper.String2Vector3.
                        if (curLevelInfo.levelObjectInfos[i].type > 100)
                        {
                            switch (curLevelInfo.levelObjectInfos[i].type)
                            {
                                case (int)BallType.IceBox:
                                    BallGameMgr.S.CreateIceBox(goCurLevel.transform, Helper.String2Vector3(curLevelInfo.levelObjectInfos[i].pos.Replace("(", "").Replace(")", "")), Helper.String2Vector3(curLevelInfo.levelObjectInfos[i].rot.Replace("(", "").Replace(")", "")));
                                    break;
                                case (int)BallType.ShellBall:
                                    BallGameMgr.S.CreateShellBall(goCurLevel.transform, Helper.String2Vector3(curLevelInfo.levelObjectInfos[i].pos.Replace("(", "").Replace(")", "")), Helper.String2Vector3(curLevelInfo.levelObjectInfos[i].rot.Replace("(", "").Replace(")", "")));
                                    break;

                            }
                            continue;
                        }

                        // The prefab asset is named after the LevelObjType member whose numeric
                        // value is this type.
                        GameObject goLevel = GameObject.Instantiate(m_Loader.LoadSync(Enum.GetName(typeof(LevelObjType), curLevelInfo.levelObjectInfos[i].type)) as GameObject);
                        goLevel.transform.SetParent(goCurLevel.transform);
                        goLevel.ResetTrs();

                        LevelUnit levelUnit = goLevel.GetComponent<LevelUnit>();
                        if (levelUnit)
                        {
                            levelUnit.SetTranInfo(Helper.String2Vector3(curLevelInfo.levelObjectInfos[i].pos.Replace("(", "").Replace(")", "")), Helper.String2Vector3(curLevelInfo.levelObjectInfos[i].rot.Replace("(", "").Replace(")", "")), Helper.String2Float(curLevelInfo.levelObjectInfos[i].scale));

                            // Exact type match, so a subclass of LockAndRing is not added.
                            if (levelUnit.GetType().Equals(typeof(LockAndRing)))
                            {
                                BallGameMgr.S.lockInScene.Add(levelUnit.GetComponent<LockAndRing>());
                            }

                        }

                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public List<LevelTargetInfo> GetFloorUnlockTarInfo(int floor)
        {
            List<LevelTargetInfo> levelTargetInfos = new List<LevelTargetInfo>();
            if (curLevelInfo != null && curLevelInfo.levelUnlockTargetInfoLists != null)
            {
                // The bound Count - 1 means the last list is never returned: with 3 lists, floors
                // 0 and 1 get theirs and floor 2 gets an empty list.
                if (floor < curLevelInfo.levelUnlockTargetInfoLists.Count-1)
                {
                    // This is the loaded list itself, not a copy, so a caller changing it changes
                    // curLevelInfo.
                    levelTargetInfos = curLevelInfo.levelUnlockTargetInfoLists[floor].levelTargetInfos;
                }
            }
            return levelTargetInfos;
        }

        public float GetFloorCamMoveY(int floor)
        {
            // Floors at or past the end give 0; the value is parsed from its string on each call.
            if (curLevelInfo != null && curLevelInfo.CameraNextY != null && curLevelInfo.CameraNextY.Count > floor)
            {
                return Helper.String2Float(curLevelInfo.CameraNextY[floor]);
            }
            else
            {
                return 0f;
            }
        }

        /// <summary>
        /// Merges targets of the same type by adding their counts, e.g. [(1,3),(2,4),(1,2)] gives
        /// [(1,5),(2,4)]. Each entry is a copy, so the loaded data keeps its counts.
        /// </summary>
        public List<LevelTargetInfo> GetLevelTarget()
        {
            List<LevelTargetInfo> targets = new List<LevelTargetInfo>();
            if (curLevelInfo != null)
            {
                // Expects levelTargets to be set whenever curLevelInfo is non-null.
                for (int i = 0; i < curLevelInfo.levelTargets.Count; i++)
                {
                    bool isHave = false;
                    if (targets.Count < 1)
                    {
                        targets.Add(new LevelTargetInfo() { type = curLevelInfo.levelTargets[i].type, count = curLevelInfo.levelTargets[i].count });
                    }
                    else
                    {
                        // Types in targets stay unique, so at most one entry matches, even though
                        // the loop continues after a match.
                        for (int j = 0; j < targets.Count; j++)
                        {
                            if (targets[j].type == curLevelInfo.levelTargets[i].type)
                            {
                                targets[j].count += curLevelInfo.levelTargets[i].count;
                                isHave = true;
                            }
                        }
                        if (!isHave)
                        {
                            targets.Add(new LevelTargetInfo() { type = curLevelInfo.levelTargets[i].type, count = curLevelInfo.levelTargets[i].count });
                        }
                    }
                }
            }
            return targets;
        }

        private void CreateRandomList()
        {
            // Fills in m_RandomStartNum through Define.MAX_LEVEL_CONF_COUNT inclusive; with 10 and
            // 12 the pool is [10, 11, 12].
            for (int i = m_RandomStartNum; i <= Define.MAX_LEVEL_CONF_COUNT; i++)
            {
                m_LstRandom.Add(i);
            }
        }

        private int GetRandomLevel()
        {
            // An empty pool is refilled and the draw retried, so each number comes out once per
            // pass before any repeats.
            if (m_LstRandom.Count==0)
	        {
                CreateRandomList();
                return GetRandomLevel();
	        }
            int index = RandomHelper.Range(0, m_LstRandom.Count);
            int levelNum = m_LstRandom[index];
            // Removes by value; each number is in the pool once, so exactly the drawn entry goes.
            m_LstRandom.Remove(levelNum);
            return levelNum;

        }
    }
}
