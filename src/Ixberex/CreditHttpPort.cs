/*
 * Holds two plain types: an underline style record of color, position, size and pivot fields, and
 * a validator whose virtual hooks return neutral defaults that a derived class can override.
 */
using SydaTia.Game;
using UnityEngine;
namespace Ixberex
{
    class UnderlineProperty
    {
        public Color _color;
        public Vector3 _position;
        public float _width;
        public float _height;
        public Vector2 _privot;
    }

    public class CreditGameParamValidator
    {
        /// <summary>
        /// Unless overridden, the level is reported as -1 and every check and handler below returns
        /// false.
        /// </summary>
        public virtual int GetGameLvl()
        {
            return -1;
        }

        public virtual bool IsLevelReportEvt(int target)
        {
            return false;
        }

        public virtual bool HandleGameItemMission(CreditHttpPortData.Mission_Submit.SubData data)
        {
            return false;
        }

        public virtual bool HandleDailyMissionOverLimit(string missionId)
        {
            return false;
        }

        public virtual bool HandleGlobalMissionOverLimit(string missionId)
        {
            return false;
        }
    }
}
