using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Saved records by their table row's id: the map is built from the saved list on first use, and
    /// every row without a record gets a new one, added to the list too.
    /// </summary>
    public static class CreditRecordMap
    {
        public static Dictionary<int, T> Sync<T, TRow>(ref Dictionary<int, T> map, List<T> saved, Func<T, int> idOf,
            List<TRow> rows, Func<TRow, int> rowId, Func<TRow, T> create)
        {
            if (map == null)
            {
                map = new Dictionary<int, T>();
                foreach (var record in saved)
                {
                    map[idOf(record)] = record;
                }
            }
            foreach (var row in rows)
            {
                if (!map.ContainsKey(rowId(row)))
                {
                    var record = create(row);
                    saved.Add(record);
                    map[rowId(row)] = record;
                }
            }
            return map;
        }
    }
}
