/*
 * Root player save object holding the game token balance, the play-day and last-play fields, the
 * activity start time, and the nested LevelData, WheelActData and CashData. After loading,
 * OnDataLoadFinish creates any missing nested object, attaches each one to PlayerInfoMgr's dirty
 * recorder and runs their load hooks. ResetDailyParams passes the daily reset on to all three. The
 * balance is held both as strGameToken and as the BigInteger m_GameToken. AddGameTokenCount
 * updates both so they stay equal.
 */
using Ixberex;

namespace SydaTia.Game
{
	public class GameData : IDataClass
	{
		private BigInteger m_GameToken;

		public string strGameToken = START_GAME_TOKEN;
		private const string START_GAME_TOKEN = "5000";
		public EInt playedDays = 0;
		public string lastPlayTimeString = "0";
		public string firstPlayGameTimeforAct = "";//记录玩家游戏数据对应的启动时间  主要用于活动计算

		public LevelData levelData;

		public WheelActData wheelActData;
		public CashData cashData;

		// internal: LitJson writes public statics too, and this one would recurse into itself.
		internal static GameData data => DataClassHandler<GameData>.data;
		public static void Save() { DataClassHandler<GameData>.Save(); }


        public GameData()
		{
			SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);

		}

        public override void InitWithEmptyData()
		{
			Log.w("InitWithEmptyData");
			m_GameToken = new BigInteger(strGameToken);
			firstPlayGameTimeforAct = "";
        }

        public override void OnDataLoadFinish()
        {
			m_GameToken = new BigInteger(strGameToken);
			if (levelData == null)
			{
				levelData = new LevelData();
			}
            levelData.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);

            if (wheelActData == null)
			{
				wheelActData = new WheelActData();
            }
            wheelActData.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);

            if (cashData == null)
            {
                cashData = new CashData();
                // A new CashData is seeded with its 27 entries. A new LevelData instead gets its
                // lists from its own OnDataLoadFinished further down.
                cashData.InitWithEmptyData();
            }
            cashData.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
            if (string.IsNullOrEmpty(firstPlayGameTimeforAct))
			{
				firstPlayGameTimeforAct = "";
			}
            // The recorders are attached before these hooks run, because
            // WheelActData.OnDataLoadFinished calls SetDataDirty.
            levelData.OnDataLoadFinished();
            wheelActData.OnDataLoadFinished();
        }

        public void ResetData()
		{
			// The string has to be restored first, because InitWithEmptyData rebuilds m_GameToken
			// from it.
			strGameToken = START_GAME_TOKEN;
			InitWithEmptyData();
		}

		public void ResetDailyParams()
		{
			levelData.ResetDailyParams();
            wheelActData.ResetDailyData();
            cashData.ResetDailyData();
        }

        public void AddGameTokenCount(BigInteger count)
		{
			m_GameToken += count;
			strGameToken = m_GameToken.ToString();
			SetDataDirty();

		}

		public BigInteger GetGameTokenCount()
		{
			return m_GameToken;
		}

		public int GetCurLevel()
		{
			return levelData.level;
		}

		public void SetLastPlayTime(string time)
		{
			// The time only moves forward: with "100" stored, "90" is ignored. Both strings must
			// parse as long, or long.Parse throws.
			if (long.Parse(time) > long.Parse(lastPlayTimeString))
			{
				lastPlayTimeString = time;
				SetDataDirty();
			}
		}

		/// <summary>
		///  获取游戏起始时间，只对玩家进行活动计时
		/// </summary>
		/// <returns></returns>
		public string GetGameStartTime()
		{
			// The server timestamp is captured on the first call and kept until InitWithEmptyData
			// or ResetData clears it.
			if (string.IsNullOrEmpty(firstPlayGameTimeforAct))
			{
				firstPlayGameTimeforAct = CreditServerMgr.S.ServerTimestamp;
				SetDataDirty();
			}
			return firstPlayGameTimeforAct;
		}


	}

}
