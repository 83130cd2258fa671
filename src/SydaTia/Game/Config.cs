/*
 * Loads several tab-style config tables from byte arrays into row objects keyed by integer id. A
 * table's Parse builds a DataStreamReader, asks it to match the header names from the row class's
 * GetFieldHeadIndex to local case numbers, then has each new row fill itself through ReadRow
 * before storing it in a static dictionary and an ordered list. Each table class exposes a
 * TDTableMetaData that pairs its Parse method with a table name, so outside loading code can run
 * it. Table state is static and shared, and every Parse or Reload rebuilds it from scratch.
 * TDWheelTask also works out goals from the wheel progress kept in GameData.
 */
using System;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
//------------------------- TDAchievementType Begin -------------------------
public class TDAchievementType
{
   /// <summary>
   /// EInt fields take int literals and ReadInt results and are returned from int properties, so
   /// they convert implicitly to and from int.
   /// </summary>
   private EInt m_Id = 0;
   private string m_Process;


   // 重置数据
   public void Reset()
   {
   }

   public int id
   {
      get { return m_Id; }
   }
   public string process
   {
      get { return m_Process; }
   }

   /// <summary>
   /// Fills this row from the reader's current row, one field at a time, until MoreFieldOnRow
   /// returns -1. Any field whose column never comes up keeps its initial value: 0 for EInt fields,
   /// null for strings.
   /// </summary>
   public void ReadRow(DataStreamReader dataR, int[] filedIndex)
   {
      int fieldIndex = -1;
      while ((fieldIndex = dataR.MoreFieldOnRow()) != -1)
      {
         // filedIndex turns the reader's field position into the case number from
         // GetFieldHeadIndex, so the file's column order does not matter. A case number with no
         // matching case assigns nothing.
         switch(filedIndex[fieldIndex])
         {
            case 0:
               m_Id = dataR.ReadInt();
            break;
            case 1:
               m_Process = dataR.ReadString();
            break;
         }
      }
   }

   /// <summary>
   /// Maps each header name in the data to the case number that ReadRow switches on. A name and its
   /// case number must change together, or that column lands in the wrong field or is not read.
   /// </summary>
   public static Dictionary<string, int> GetFieldHeadIndex()
   {
         Dictionary<string, int> tempFiled = new Dictionary<string, int>(2);
         tempFiled.Add("Id", 0);
         tempFiled.Add("Process", 1);
      return tempFiled;
   }
}
//------------------------- TDAchievementType End -------------------------


//------------------------- TDCash Begin -------------------------
public class TDCash
{
   private EInt m_Id = 0;
   private string m_Name;
   private EInt m_CashValue = 0;
   private string m_MissionId;
   private EInt m_TarCoin = 0;
   private EInt m_Limit = 0;


   // 重置数据
   public void Reset()
   {
   }

   public int id
   {
      get { return m_Id; }
   }
   public string name
   {
      get { return m_Name; }
   }
   public int cashValue
   {
      get { return m_CashValue; }
   }
   public string missionId
   {
      get { return m_MissionId; }
   }
   public int tarCoin
   {
      get { return m_TarCoin; }
   }
   public int limit
   {
      get { return m_Limit; }
   }

   /// <summary>
   /// Same field loop as every ReadRow here, with cases 0 to 5 matching the six header names below.
   /// </summary>
   public void ReadRow(DataStreamReader dataR, int[] filedIndex)
   {
      int fieldIndex = -1;
      while ((fieldIndex = dataR.MoreFieldOnRow()) != -1)
      {
         switch(filedIndex[fieldIndex])
         {
            case 0:
               m_Id = dataR.ReadInt();
            break;
            case 1:
               m_Name = dataR.ReadString();
            break;
            case 2:
               m_CashValue = dataR.ReadInt();
            break;
            case 3:
               m_MissionId = dataR.ReadString();
            break;
            case 4:
               m_TarCoin = dataR.ReadInt();
            break;
            case 5:
               m_Limit = dataR.ReadInt();
            break;
         }
      }
   }

   public static Dictionary<string, int> GetFieldHeadIndex()
   {
         Dictionary<string, int> tempFiled = new Dictionary<string, int>(6);
         tempFiled.Add("Id", 0);
         tempFiled.Add("Name", 1);
         tempFiled.Add("CashValue", 2);
         tempFiled.Add("MissionId", 3);
         tempFiled.Add("TarCoin", 4);
         tempFiled.Add("Limit", 5);
      return tempFiled;
   }
}

/// <summary>
/// Static cache of TDCash rows, filled only by Parse, which the metadata below lets loading code
/// call.
/// </summary>
public static class TDCashTable
{
   /// <summary>
   /// Binds Parse to the table name "Cash". This initializer runs with the other static fields when
   /// the class is first used.
   /// </summary>
   private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "Cash");

   public static TDTableMetaData metaData
   {
      get { return m_MetaData; }
   }

      /// <summary>
      /// Lookup by id for GetData and count; it holds the same row objects as m_DataList.
      /// </summary>
      private static Dictionary<int, TDCash> m_DataCache = new Dictionary<int, TDCash>();

      /// <summary>
      /// Rows in the order they were read, without duplicates, because OnAddRow adds to both
      /// collections together.
      /// </summary>
      private static List<TDCash> m_DataList = new List<TDCash>();

   private static void CompleteRowAdd(TDCash tdData)
   {

   }

/// <summary>
/// Stores a parsed row under its id. When a row repeats an earlier id, the first row is kept, the
/// later one goes into neither collection, and the id is logged.
/// </summary>
private static void OnAddRow(TDCash memberInstance)
{
   int id = memberInstance.id;
   if (m_DataCache.ContainsKey(id))
   {
      Log.e("Invaild,  TDCashTable Id already exists {0}", id);
      return;
   }

   m_DataCache.Add(id, memberInstance);
   m_DataList.Add(memberInstance);
}

   /// <summary>
   /// Rebuilds the table from raw file bytes. The steps for each row run in this order: read
   /// fields, store by id, call Reset, then CompleteRowAdd. OnAddRow therefore sees the row exactly
   /// as ReadRow left it.
   /// </summary>
   public static void Parse(byte[] fileData)
   {
         // Clearing first means rows from an earlier load never mix with the new data.
         m_DataCache.Clear();
         m_DataList.Clear();

      DataStreamReader dataR = new DataStreamReader(fileData);
      int rowCount = dataR.GetRowCount();
      // The header map is resolved once for the whole file and reused for every row.
      int[] filedIndex = dataR.GetFieldIndex(TDCash.GetFieldHeadIndex());
      for (int i = 0; i < rowCount; i++)
      {
         TDCash tdData = new TDCash();
         tdData.ReadRow(dataR, filedIndex);
               OnAddRow(tdData);
         tdData.Reset();
         CompleteRowAdd(tdData);
      }
      Log.i("Parse Success TDCash");
   }

   /// <summary>
   /// Only delegates to Parse, so a reload replaces all rows in place in the same static
   /// collections.
   /// </summary>
   public static void Reload(byte[] fileData)
   {
      Parse(fileData);
   }

   /// <summary>
   /// Counts distinct ids; for example, five rows with one repeated id give 4.
   /// </summary>
   public static int count {
      get { return m_DataCache.Count; }
   }
   /// <summary>
   /// Returns the internal list itself, so callers see the next Parse's clear and refill, and any
   /// change they make alters the table.
   /// </summary>
   public static List<TDCash> dataList {
      get { return m_DataList; }
   }
   /// <summary>
   /// Returns the row with this id, or logs the key and returns null when it is absent. Callers
   /// must handle null.
   /// </summary>
   public static TDCash GetData(int key)
   {
      if (m_DataCache.ContainsKey(key))
      {
         return m_DataCache[key];
      }

      Log.w("Can't find key {0} in TDCash", key);
      return null;
   }
}
//------------------------- TDCash End -------------------------


//------------------------- TDCoinsReward Begin -------------------------
public class TDCoinsReward
{
   private EInt m_Id = 0;
   private EInt m_Range = 0;
   private EInt m_LevelCoinsBot = 0;
   private EInt m_LevelCoinsTop = 0;
   private EInt m_PopCoinsBot = 0;
   private EInt m_PopCoinsTop = 0;
   private EInt m_PopCoinsCD = 0;


   // 重置数据
   public void Reset()
   {
   }

   public int id
   {
      get { return m_Id; }
   }
   public int range
   {
      get { return m_Range; }
   }
   public int levelCoinsBot
   {
      get { return m_LevelCoinsBot; }
   }
   public int levelCoinsTop
   {
      get { return m_LevelCoinsTop; }
   }
   public int popCoinsBot
   {
      get { return m_PopCoinsBot; }
   }
   public int popCoinsTop
   {
      get { return m_PopCoinsTop; }
   }
   public int popCoinsCD
   {
      get { return m_PopCoinsCD; }
   }

   /// <summary>
   /// Cases 0 to 6 here must match the seven names in GetFieldHeadIndex below.
   /// </summary>
   public void ReadRow(DataStreamReader dataR, int[] filedIndex)
   {
      int fieldIndex = -1;
      while ((fieldIndex = dataR.MoreFieldOnRow()) != -1)
      {
         switch(filedIndex[fieldIndex])
         {
            case 0:
               m_Id = dataR.ReadInt();
            break;
            case 1:
               m_Range = dataR.ReadInt();
            break;
            case 2:
               m_LevelCoinsBot = dataR.ReadInt();
            break;
            case 3:
               m_LevelCoinsTop = dataR.ReadInt();
            break;
            case 4:
               m_PopCoinsBot = dataR.ReadInt();
            break;
            case 5:
               m_PopCoinsTop = dataR.ReadInt();
            break;
            case 6:
               m_PopCoinsCD = dataR.ReadInt();
            break;
         }
      }
   }

   public static Dictionary<string, int> GetFieldHeadIndex()
   {
         Dictionary<string, int> tempFiled = new Dictionary<string, int>(7);
         tempFiled.Add("Id", 0);
         tempFiled.Add("Range", 1);
         tempFiled.Add("LevelCoinsBot", 2);
         tempFiled.Add("LevelCoinsTop", 3);
         tempFiled.Add("PopCoinsBot", 4);
         tempFiled.Add("PopCoinsTop", 5);
         tempFiled.Add("PopCoinsCD", 6);
      return tempFiled;
   }
}

/// <summary>
/// Static cache of TDCoinsReward rows for the table named "CoinsReward", built the same way as
/// TDCashTable: clear, read each row, keep the first row per id.
/// </summary>
public static class TDCoinsRewardTable
{
   private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "CoinsReward");

   public static TDTableMetaData metaData
   {
      get { return m_MetaData; }
   }

      private static Dictionary<int, TDCoinsReward> m_DataCache = new Dictionary<int, TDCoinsReward>();

      private static List<TDCoinsReward> m_DataList = new List<TDCoinsReward>();

   private static void CompleteRowAdd(TDCoinsReward tdData)
   {

   }

/// <summary>
/// A repeated id is logged and dropped, so the earlier row wins in both the dictionary and the
/// list.
/// </summary>
private static void OnAddRow(TDCoinsReward memberInstance)
{
   int id = memberInstance.id;
   if (m_DataCache.ContainsKey(id))
   {
      Log.e("Invaild,  TDCoinsRewardTable Id already exists {0}", id);
      return;
   }

   m_DataCache.Add(id, memberInstance);
   m_DataList.Add(memberInstance);
}

   /// <summary>
   /// Resets both collections, then reads rowCount rows in file order through the shared header
   /// map.
   /// </summary>
   public static void Parse(byte[] fileData)
   {
         m_DataCache.Clear();
         m_DataList.Clear();

      DataStreamReader dataR = new DataStreamReader(fileData);
      int rowCount = dataR.GetRowCount();
      int[] filedIndex = dataR.GetFieldIndex(TDCoinsReward.GetFieldHeadIndex());
      for (int i = 0; i < rowCount; i++)
      {
         TDCoinsReward tdData = new TDCoinsReward();
         tdData.ReadRow(dataR, filedIndex);
               OnAddRow(tdData);
         tdData.Reset();
         CompleteRowAdd(tdData);
      }
      Log.i("Parse Success TDCoinsReward");
   }

   public static void Reload(byte[] fileData)
   {
      Parse(fileData);
   }

   public static int count {
      get { return m_DataCache.Count; }
   }
   public static List<TDCoinsReward> dataList {
      get { return m_DataList; }
   }
   /// <summary>
   /// Returns null, after a log line, for an id not loaded by the last Parse.
   /// </summary>
   public static TDCoinsReward GetData(int key)
   {
      if (m_DataCache.ContainsKey(key))
      {
         return m_DataCache[key];
      }

      Log.w("Can't find key {0} in TDCoinsReward", key);
      return null;
   }
}
//------------------------- TDCoinsReward End -------------------------


//------------------------- TDCondition Begin -------------------------
public class TDCondition
{
   private EInt m_Id = 0;
   private string m_Title;
   private string m_ProgressContent;
   private string m_ItemTitle;
   private EInt m_Target = 0;
   private string m_MissionId;
   private EInt m_TarCoin = 0;
   private EInt m_Limit = 0;


   // 重置数据
   public void Reset()
   {
   }

   public int id
   {
      get { return m_Id; }
   }
   public string title
   {
      get { return m_Title; }
   }
   public string progressContent
   {
      get { return m_ProgressContent; }
   }
   public string itemTitle
   {
      get { return m_ItemTitle; }
   }
   public int target
   {
      get { return m_Target; }
   }
   public string missionId
   {
      get { return m_MissionId; }
   }
   public int tarCoin
   {
      get { return m_TarCoin; }
   }
   public int limit
   {
      get { return m_Limit; }
   }

   /// <summary>
   /// Reads up to eight fields; strings and ints are chosen per case, so a column's type in the
   /// data must match its case.
   /// </summary>
   public void ReadRow(DataStreamReader dataR, int[] filedIndex)
   {
      int fieldIndex = -1;
      while ((fieldIndex = dataR.MoreFieldOnRow()) != -1)
      {
         switch(filedIndex[fieldIndex])
         {
            case 0:
               m_Id = dataR.ReadInt();
            break;
            case 1:
               m_Title = dataR.ReadString();
            break;
            case 2:
               m_ProgressContent = dataR.ReadString();
            break;
            case 3:
               m_ItemTitle = dataR.ReadString();
            break;
            case 4:
               m_Target = dataR.ReadInt();
            break;
            case 5:
               m_MissionId = dataR.ReadString();
            break;
            case 6:
               m_TarCoin = dataR.ReadInt();
            break;
            case 7:
               m_Limit = dataR.ReadInt();
            break;
         }
      }
   }

   public static Dictionary<string, int> GetFieldHeadIndex()
   {
         Dictionary<string, int> tempFiled = new Dictionary<string, int>(8);
         tempFiled.Add("Id", 0);
         tempFiled.Add("Title", 1);
         tempFiled.Add("ProgressContent", 2);
         tempFiled.Add("ItemTitle", 3);
         tempFiled.Add("Target", 4);
         tempFiled.Add("MissionId", 5);
         tempFiled.Add("TarCoin", 6);
         tempFiled.Add("Limit", 7);
      return tempFiled;
   }
}

/// <summary>
/// Static cache of TDCondition rows for the table named "Condition"; its lifecycle matches the
/// other table classes here.
/// </summary>
public static class TDConditionTable
{
   private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "Condition");

   public static TDTableMetaData metaData
   {
      get { return m_MetaData; }
   }

      private static Dictionary<int, TDCondition> m_DataCache = new Dictionary<int, TDCondition>();

      private static List<TDCondition> m_DataList = new List<TDCondition>();

   private static void CompleteRowAdd(TDCondition tdData)
   {

   }

/// <summary>
/// Keeps the first row for each id and logs any later duplicate without storing it.
/// </summary>
private static void OnAddRow(TDCondition memberInstance)
{
   int id = memberInstance.id;
   if (m_DataCache.ContainsKey(id))
   {
      Log.e("Invaild,  TDConditionTable Id already exists {0}", id);
      return;
   }

   m_DataCache.Add(id, memberInstance);
   m_DataList.Add(memberInstance);
}

   /// <summary>
   /// Full rebuild: existing rows are dropped before the byte array is read.
   /// </summary>
   public static void Parse(byte[] fileData)
   {
         m_DataCache.Clear();
         m_DataList.Clear();

      DataStreamReader dataR = new DataStreamReader(fileData);
      int rowCount = dataR.GetRowCount();
      int[] filedIndex = dataR.GetFieldIndex(TDCondition.GetFieldHeadIndex());
      for (int i = 0; i < rowCount; i++)
      {
         TDCondition tdData = new TDCondition();
         tdData.ReadRow(dataR, filedIndex);
               OnAddRow(tdData);
         tdData.Reset();
         CompleteRowAdd(tdData);
      }
      Log.i("Parse Success TDCondition");
   }

   public static void Reload(byte[] fileData)
   {
      Parse(fileData);
   }

   public static int count {
      get { return m_DataCache.Count; }
   }
   public static List<TDCondition> dataList {
      get { return m_DataList; }
   }
   /// <summary>
   /// Null result with a logged key when the id is unknown.
   /// </summary>
   public static TDCondition GetData(int key)
   {
      if (m_DataCache.ContainsKey(key))
      {
         return m_DataCache[key];
      }

      Log.w("Can't find key {0} in TDCondition", key);
      return null;
   }
}
//------------------------- TDCondition End -------------------------


//------------------------- TDWheel Begin -------------------------
public class TDWheel
{
   private EInt m_Id = 0;
   private string m_SpriteName;
   private string m_RewardName;
   private EInt m_Type = 0;
   private EInt m_Count = 0;
   private EInt m_Weight = 0;
   private EInt m_NeedTimes = 0;


   // 重置数据
   public void Reset()
   {
   }

   public int id
   {
      get { return m_Id; }
   }
   public string spriteName
   {
      get { return m_SpriteName; }
   }
   public string rewardName
   {
      get { return m_RewardName; }
   }
   public int type
   {
      get { return m_Type; }
   }
   public int count
   {
      get { return m_Count; }
   }
   public int weight
   {
      get { return m_Weight; }
   }
   public int needTimes
   {
      get { return m_NeedTimes; }
   }

   /// <summary>
   /// Cases 0 to 6 line up with the seven header names in GetFieldHeadIndex.
   /// </summary>
   public void ReadRow(DataStreamReader dataR, int[] filedIndex)
   {
      int fieldIndex = -1;
      while ((fieldIndex = dataR.MoreFieldOnRow()) != -1)
      {
         switch(filedIndex[fieldIndex])
         {
            case 0:
               m_Id = dataR.ReadInt();
            break;
            case 1:
               m_SpriteName = dataR.ReadString();
            break;
            case 2:
               m_RewardName = dataR.ReadString();
            break;
            case 3:
               m_Type = dataR.ReadInt();
            break;
            case 4:
               m_Count = dataR.ReadInt();
            break;
            case 5:
               m_Weight = dataR.ReadInt();
            break;
            case 6:
               m_NeedTimes = dataR.ReadInt();
            break;
         }
      }
   }

   /// <summary>
   /// The header "Count" maps to the row's count field, not to a table size.
   /// </summary>
   public static Dictionary<string, int> GetFieldHeadIndex()
   {
         Dictionary<string, int> tempFiled = new Dictionary<string, int>(7);
         tempFiled.Add("Id", 0);
         tempFiled.Add("SpriteName", 1);
         tempFiled.Add("RewardName", 2);
         tempFiled.Add("Type", 3);
         tempFiled.Add("Count", 4);
         tempFiled.Add("Weight", 5);
         tempFiled.Add("NeedTimes", 6);
      return tempFiled;
   }
}
//------------------------- TDWheel End -------------------------


//------------------------- TDWheelTask Begin -------------------------
public class TDWheelTask
{
   /// <summary>
   /// m_Goal holds a '|'-separated goal string, and m_Times is the cap on wheel task progress, with
   /// -1 meaning no cap.
   /// </summary>
   private EInt m_Id = 0;
   private string m_TaskName;
   private string m_Goal;
   private EInt m_Times = 0;


   // 重置数据
   public void Reset()
   {
   }

   /// <summary>
   /// Picks the goal that applies to the current wheel task progress from GameData. An empty or
   /// null goal string gives 0. Once the cap is used up, it gives the last entry; otherwise it
   /// gives the entry at the progress, used as a 0-based index. For example, with entries
   /// [10,20,30] and times 5: progress 1 gives 20, and progress 4 gives 30.
   /// </summary>
   public int GetTarGoal()
   {
      if (string.IsNullOrEmpty(goal))
      {
         return 0;
      }

      List<int> goalList = Helper.String2ListInt(goal, "|");
      // Checked before indexing by progress, so a finished task reports its last goal even if
      // progress would point elsewhere.
      if (DailyChanceUseOut())
         return goalList[goalList.Count - 1];

      if (goalList != null)
      {
         // Progress past the last goal (no cap, or more times than goals) keeps the last goal.
         return goalList[Math.Min(DataClassHandler<GameData>.data.wheelActData.GetWheelTaskProgress(id), goalList.Count - 1)];
      }

      return -1;
   }

   /// <summary>
   /// Treats progress as 1-based, unlike GetTarGoal. With entries [10,20,30], progress 2 gives 20
   /// and progress 4 gives -1. Progress must be at least 1 for the index to be valid.
   /// </summary>
   public int GetGoal(int progress)
   {
      List<int> goalList = Helper.String2ListInt(goal, "|");
      // Progress equal to the entry count is allowed and reaches the last entry, index Count - 1.
      if (progress > goalList.Count)
      {
         return -1;
      }
      return goalList[progress - 1];
   }

   /// <summary>
   /// Reports whether the task has reached its cap for the current progress kept in GameData. For
   /// example, with times 3, progress 2 gives false and progress 3 or more gives true.
   /// </summary>
   public bool DailyChanceUseOut()
   {
      // -1 marks an uncapped task, which is never used out whatever the progress.
      if (times == -1)
      {
         return false;
      }

      // Progress is read fresh from GameData on each call, so the answer follows the player's live
      // state, not anything stored in this row.
      if (DataClassHandler<GameData>.data.wheelActData.GetWheelTaskProgress(id) >= times)
      {
         return true;
      }
      return false;
   }

   public int id
   {
      get { return m_Id; }
   }
   public string taskName
   {
      get { return m_TaskName; }
   }
   public string goal
   {
      get { return m_Goal; }
   }
   public int times
   {
      get { return m_Times; }
   }

   /// <summary>
   /// Reads the four fields; Goal stays a raw string here and is only split when GetTarGoal or
   /// GetGoal runs.
   /// </summary>
   public void ReadRow(DataStreamReader dataR, int[] filedIndex)
   {
      int fieldIndex = -1;
      while ((fieldIndex = dataR.MoreFieldOnRow()) != -1)
      {
         switch(filedIndex[fieldIndex])
         {
            case 0:
               m_Id = dataR.ReadInt();
            break;
            case 1:
               m_TaskName = dataR.ReadString();
            break;
            case 2:
               m_Goal = dataR.ReadString();
            break;
            case 3:
               m_Times = dataR.ReadInt();
            break;
         }
      }
   }

   public static Dictionary<string, int> GetFieldHeadIndex()
   {
         Dictionary<string, int> tempFiled = new Dictionary<string, int>(4);
         tempFiled.Add("Id", 0);
         tempFiled.Add("TaskName", 1);
         tempFiled.Add("Goal", 2);
         tempFiled.Add("Times", 3);
      return tempFiled;
   }
}

/// <summary>
/// Static cache of TDWheelTask rows for the table named "WheelTask". GetTarGoal and
/// DailyChanceUseOut are called on rows taken from here.
/// </summary>
public static class TDWheelTaskTable
{
   private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "WheelTask");

   public static TDTableMetaData metaData
   {
      get { return m_MetaData; }
   }

      private static Dictionary<int, TDWheelTask> m_DataCache = new Dictionary<int, TDWheelTask>();

      private static List<TDWheelTask> m_DataList = new List<TDWheelTask>();

   private static void CompleteRowAdd(TDWheelTask tdData)
   {

   }

/// <summary>
/// Duplicate ids are logged and skipped, so each id keeps the first row in file order.
/// </summary>
private static void OnAddRow(TDWheelTask memberInstance)
{
   int id = memberInstance.id;
   if (m_DataCache.ContainsKey(id))
   {
      Log.e("Invaild,  TDWheelTaskTable Id already exists {0}", id);
      return;
   }

   m_DataCache.Add(id, memberInstance);
   m_DataList.Add(memberInstance);
}

   /// <summary>
   /// Replaces every cached wheel task with the rows in the given bytes.
   /// </summary>
   public static void Parse(byte[] fileData)
   {
         m_DataCache.Clear();
         m_DataList.Clear();

      DataStreamReader dataR = new DataStreamReader(fileData);
      int rowCount = dataR.GetRowCount();
      int[] filedIndex = dataR.GetFieldIndex(TDWheelTask.GetFieldHeadIndex());
      for (int i = 0; i < rowCount; i++)
      {
         TDWheelTask tdData = new TDWheelTask();
         tdData.ReadRow(dataR, filedIndex);
               OnAddRow(tdData);
         tdData.Reset();
         CompleteRowAdd(tdData);
      }
      Log.i("Parse Success TDWheelTask");
   }

   public static void Reload(byte[] fileData)
   {
      Parse(fileData);
   }

   public static int count {
      get { return m_DataCache.Count; }
   }
   public static List<TDWheelTask> dataList {
      get { return m_DataList; }
   }
   /// <summary>
   /// Gives the task row for an id, or null after a log line when the id is not loaded.
   /// </summary>
   public static TDWheelTask GetData(int key)
   {
      if (m_DataCache.ContainsKey(key))
      {
         return m_DataCache[key];
      }

      Log.w("Can't find key {0} in TDWheelTask", key);
      return null;
   }
}
//------------------------- TDWheelTask End -------------------------

}
