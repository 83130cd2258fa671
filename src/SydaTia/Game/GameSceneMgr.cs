/*
 * Loads the scene named by SceneDefine.GAME_SCENE additively, keeping scenes already loaded.
 * GameplayMgr.LoadRes calls it.
 */
using UnityEngine;
using Ixberex;
using UnityEngine.SceneManagement;

namespace SydaTia.Game
{
	/// <summary>
	/// 场景管理器
	/// </summary>
	public class GameSceneMgr : TSingleton<GameSceneMgr>
	{
		public void LoadGameScene()
		{
			SceneManager.LoadScene(SceneDefine.GAME_SCENE, LoadSceneMode.Additive);
		}
    }
}
