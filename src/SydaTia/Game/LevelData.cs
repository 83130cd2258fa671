/*
 * Tracks the current level, daily counters, and clear counts per ball type in three scopes (daily,
 * level and floor). Each scope is a list of BallClearInfo with one entry per BallType value,
 * seeded when the list is missing. AddLevel advances the level, clears the level and floor scopes,
 * sends events and logs analytics. ResetDailyParams clears the daily scope and the daily counters.
 * Lookups scan the whole list and return the last matching entry. Every change calls SetDataDirty.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	public class LevelData : DataDirtyHandler
	{
		public int level = 1;
		public List<BallClearInfo> dailyClearBallInfo;
		public List<BallClearInfo> levelClearBallInfo;
		public List<BallClearInfo> floorClearBallInfo;

		public int dailyLevelPassCount;
		public int dailyShowPopCount;
		public int dailyLevelRedCount;
		public int activeDays;
		public int dailyAddActive;

		public string popTimestamp = "0";

		public void InitWithEmptyData()
		{
			// Each list is seeded only when null, so a loaded list keeps its counts. Entries get
			// type = i, the index into the enum's values, which lookups compare with
			// (int)BallType.
			if (dailyClearBallInfo == null)
			{
				dailyClearBallInfo = new List<BallClearInfo>();
				for (int i = 0; i < System.Enum.GetValues(typeof(BallType)).Length; i++)
				{
					BallClearInfo tBall = new BallClearInfo()
					{
						type = i,
						clearCount = 0
					};
					dailyClearBallInfo.Add(tBall);
				}
			}
			if (levelClearBallInfo == null)
			{
				levelClearBallInfo = new List<BallClearInfo>();
				for (int i = 0; i < System.Enum.GetValues(typeof(BallType)).Length; i++)
				{
					BallClearInfo tBall = new BallClearInfo()
					{
						type = i,
						clearCount = 0
					};
					levelClearBallInfo.Add(tBall);
				}
			}
			if (floorClearBallInfo == null)
			{
				floorClearBallInfo = new List<BallClearInfo>();
				for (int i = 0; i < System.Enum.GetValues(typeof(BallType)).Length; i++)
				{
					BallClearInfo tBall = new BallClearInfo()
					{
						type = i,
						clearCount = 0
					};
					floorClearBallInfo.Add(tBall);
				}
			}

			// The level and pop fields are reset even when the lists already existed. The daily
			// pass, red and active counters are left as they are.
			level = 1;
			dailyShowPopCount = 0;
			popTimestamp = "0";
		}

		/// <summary>
		/// Seeds the same way as InitWithEmptyData, but only repairs loaded values: level is raised
		/// to at least 1, and an empty popTimestamp becomes "0".
		/// </summary>
		public void OnDataLoadFinished()
		{
			if (dailyClearBallInfo == null)
			{
				dailyClearBallInfo = new List<BallClearInfo>();
				for (int i = 0; i < System.Enum.GetValues(typeof(BallType)).Length; i++)
				{
					BallClearInfo tBall = new BallClearInfo()
					{
						type = i,
						clearCount = 0
					};
					dailyClearBallInfo.Add(tBall);
				}
			}
			if (levelClearBallInfo == null)
			{
				levelClearBallInfo = new List<BallClearInfo>();
				for (int i = 0; i < System.Enum.GetValues(typeof(BallType)).Length; i++)
				{
					BallClearInfo tBall = new BallClearInfo()
					{
						type = i,
						clearCount = 0
					};
					levelClearBallInfo.Add(tBall);
				}
			}
			if (floorClearBallInfo == null)
			{
				floorClearBallInfo = new List<BallClearInfo>();
				for (int i = 0; i < System.Enum.GetValues(typeof(BallType)).Length; i++)
				{
					BallClearInfo tBall = new BallClearInfo()
					{
						type = i,
						clearCount = 0
					};
					floorClearBallInfo.Add(tBall);
				}
			}
			if (level < 1)
			{
				level = 1;
			}
			if (string.IsNullOrEmpty(popTimestamp))
			{
				popTimestamp = "0";
			}
		}

        public void AddLevel(int lv = 1)
		{
			// Both the level and the daily pass count grow by lv (default 1).
			level += lv;
			dailyLevelPassCount += lv;
			// Level and floor clear counts restart for the new level before any event is sent.
			ResetLevelParams();
			ResetFloorParams();
			SetDataDirty();
			EventSystem.S.Send(EventID.OnAddLevel);
			//轮盘任务
			EventSystem.S.Send(CreditEventID.OnRCWheelFetch);
			EventSystem.S.Send(CreditEventID.OnWheelTaskUpdate);
			// Passing is logged for every level up to MAX_LEVEL_CONF_COUNT (50) and after that
			// only for multiples of 10. Level 50 is logged, 51 is not, and 60 is.
			if (level <= Define.MAX_LEVEL_CONF_COUNT || level % 10 == 0)
			{
				// Level 5 also sends level_five in addition to level_pass.
				if (level == 5) {		//特殊stage 五出现开关
					DataAnalysisMgr.S.CustomEvent("level_five");
				}
				DataAnalysisMgr.S.CustomEvent("level_pass", level.ToString());
			}
		}

		public void AddDailyLevelRed() {
			dailyLevelRedCount++;
			// Every call from the eleventh on calls AddActiveDay, which counts at most one active
			// day per day.
			if(dailyLevelRedCount > 10) {
				AddActiveDay();
			}
			SetDataDirty();
		}

        /// <summary>
        /// Only the daily scope and the daily counters are cleared. The level, activeDays and the
        /// level and floor scopes stay as they are.
        /// </summary>
        public void ResetDailyParams()
        {
            dailyLevelPassCount = 0;
            dailyShowPopCount = 0;
			dailyAddActive = 0;
			dailyLevelRedCount = 0;
            dailyClearBallInfo
           .ForEach(item =>
           {
               item.clearCount = 0;
           });
            SetDataDirty();
        }

        public void ResetLevelParams()
        {
            levelClearBallInfo
           .ForEach(item =>
           {
               item.clearCount = 0;
           });
            SetDataDirty();
        }

        public void ResetFloorParams()
        {
            floorClearBallInfo
           .ForEach(item =>
           {
               item.clearCount = 0;
           });
            SetDataDirty();
        }

        public int GetDailyBallCount(BallType type)
		{
			// Scans every entry and keeps the count of the last one whose type matches. Returns 0
			// when none matches.
			if (dailyClearBallInfo.Count < 1 || dailyClearBallInfo == null) return 0;

			int tarCount = 0;
			dailyClearBallInfo
			.ForEach(item =>
			{
				if (item.type == (int)type)
				{
					tarCount = item.clearCount;
				}
			});

			return tarCount;
		}

		public void AddActiveDay()
		{
			// dailyAddActive works as a once-per-day flag that ResetDailyParams clears. The data
			// is marked dirty even when nothing changed.
			if (dailyAddActive == 0)
			{
				activeDays++;
				dailyAddActive = 1;
			}
			SetDataDirty();
		}

        public void AddDailyPopCount()
        {
            dailyShowPopCount++;
            // popTimestamp keeps the time of the most recent pop, while dailyShowPopCount counts
            // them for the day.
            popTimestamp = CustomExtensions.GetTimeStamp();
            SetDataDirty();
        }

        public int GetLevelBallCount(BallType type)
		{
			if (levelClearBallInfo.Count < 1 || levelClearBallInfo == null) return 0;

			int tarCount = 0;
			levelClearBallInfo
			.ForEach(item =>
			{
				if (item.type == (int)type)
				{
					tarCount = item.clearCount;
				}
			});

			return tarCount;
		}

		public int GetFloorBallCount(BallType type)
		{
			if (floorClearBallInfo.Count < 1 || floorClearBallInfo == null) return 0;

			int tarCount = 0;
			floorClearBallInfo
			.ForEach(item =>
			{
				if (item.type == (int)type)
				{
					tarCount = item.clearCount;
				}
			});

			return tarCount;
		}

		public int GetLevelBallAllCount()
		{
			if (levelClearBallInfo.Count < 1 || levelClearBallInfo == null) return 0;

			int tarCount = 0;
			levelClearBallInfo
			.ForEach(item =>
			{
				// Only entries with type 10 or lower are added up. With entries for types 0 to 12,
				// types 11 and 12 are left out.
				if (item.type <= 10)
				{
					tarCount += item.clearCount;
				}
			});

			return tarCount;
		}

		/// <summary>
		/// Adds count to the matching entry in each scope list. If no list held the type, a new
		/// entry of its own is added to each of the daily and level lists, not the floor list.
		/// </summary>
		public void SaveBallClearInfo(BallType type, int count)
		{
			// When a list holds several entries of one type, each of them gets count, while the
			// Get methods read only the last.
			bool saveSuccess = false;
			for (int i = 0; i < dailyClearBallInfo.Count; i++)
			{
				if (dailyClearBallInfo[i].type == (int)type)
				{
					saveSuccess = true;
					dailyClearBallInfo[i].clearCount += count;
				}
			}
			for (int i = 0; i < levelClearBallInfo.Count; i++)
			{
				if (levelClearBallInfo[i].type == (int)type)
				{
					saveSuccess = true;
					levelClearBallInfo[i].clearCount += count;
				}
			}
			for (int i = 0; i < floorClearBallInfo.Count; i++)
			{
				if (floorClearBallInfo[i].type == (int)type)
				{
					saveSuccess = true;
					floorClearBallInfo[i].clearCount += count;
				}
			}
			if (!saveSuccess)
			{
				var temp = new BallClearInfo() { 
					type = (int)type,
				};
				temp.clearCount += count;
				dailyClearBallInfo.Add(temp);
				levelClearBallInfo.Add(new BallClearInfo() { type = (int)type, clearCount = count });
			}
			SetDataDirty();
		}
	}

	/// <summary>
	/// Clear count for one ball type within one scope. The constructor attaches it to the shared
	/// dirty recorder.
	/// </summary>
	public class BallClearInfo : IDataClass
	{
		public int type;
		public int clearCount;

		public BallClearInfo()
		{
			SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
		}
	}
}
