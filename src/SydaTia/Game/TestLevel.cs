/*
 * Singleton holding one WaterColumn reference, plus the state enum WaterColumn moves through.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class TestLevel : TMonoSingleton<TestLevel>
    {
        public WaterColumn m_Column;
    }

    public enum WaterColumnState
    {
        None,
        Appear,
        Idle,
        Disappear,
    }
}
