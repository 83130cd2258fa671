/*
 * Loads saved GameData and enables auto-save when constructed, and applies game-token changes with
 * a non-negative balance check.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class PlayerInfoMgr : DataClassHandler<GameData>
    {
        public static EventSystem itemEventSystem = new EventSystem();
        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();

        public PlayerInfoMgr()
        {
            Load();
            EnableAutoSave();
        }

        public static bool AddGameToken(BigInteger count)
        {
            // A spend is refused if it would leave the balance negative: with 5 tokens, -7 returns
            // false and changes nothing, while -3 leaves 2. OnGasAdd is sent with true only for
            // positive amounts; zero adds nothing and sends false.
            if (count < 0)
            {
                if (data.GetGameTokenCount() + count < 0)
                {
                    return false;
                }
                else
                {
                    m_Data.AddGameTokenCount(count);
                }
            }
            else
            {
                m_Data.AddGameTokenCount(count);
            }
            EventSystem.S.Send(EventID.OnGasAdd, count > 0);
            return true;
        }
    }
}
