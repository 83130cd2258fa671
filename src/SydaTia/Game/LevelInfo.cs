/*
 * Plain data classes that LitJson fills from a level's JSON text: level id, clear targets,
 * per-floor unlock target lists, placed objects with position, rotation and scale kept as strings,
 * and per-floor camera Y values also kept as strings.
 */
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class LevelInfo 
    {
        public int levelId;
        public List<LevelTargetInfo> levelTargets;
        public List<LevelTarInfoList> levelUnlockTargetInfoLists;
        public List<LevelObject> levelObjectInfos;

        public List<string> CameraNextY;
    }

    public class LevelObject
    {
        public int type { get; set; }
        public string pos { get; set; }
        public string rot { get; set; }
        public string scale { get; set; }
    }

    public class LevelTargetInfo
    {
        public int type { get; set; }
        public int count { get; set; }
    }

    public class LevelTarInfoList
    {
        public List<LevelTargetInfo> levelTargetInfos=new List<LevelTargetInfo>();

    }
}
