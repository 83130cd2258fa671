/*
 * Holds the scene name that GameSceneMgr loads additively.
 */
using UnityEngine;

namespace SydaTia.Game {
    public class SceneDefine
    {
        public const string GAME_SCENE = "BallScene";
    }
}
