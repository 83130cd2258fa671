/*
 * On module awake, calls an empty audio hook, then runs a synchronous load on the shared ResHolder
 * loader.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.SceneManagement;


namespace SydaTia.Game
{
    public class CommonResModule : AbstractModule
    {
        protected override void OnComAwake()
        {
            HolderCommondAudio();
            ResHolder.S.loader.LoadSync();
        }

        void HolderCommondAudio()
        {
        }
    }
}
