/*
 * Logs the type name of ApplicationMgr.S when awakened, then destroys its own GameObject in Start,
 * so the loader object is gone once it has started.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// 程序入口加载器
    /// </summary>
    public class AppLoader : MonoBehaviour
    {
        void Awake ()
        {
            Log.i("Init[{0}]",ApplicationMgr.S.GetType().Name);
        }

        void Start () {
            Destroy(gameObject);
        }
    }
}
