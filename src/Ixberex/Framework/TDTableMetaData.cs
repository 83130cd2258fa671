using System;

namespace Ixberex
{
    /// <summary>
    /// A table's file name (Resources "Table/&lt;tableName&gt;") and the parser that takes its bytes.
    /// </summary>
    public class TDTableMetaData
    {
        public string tableName;
        public Action<byte[]> onParse;

        public TDTableMetaData(Action<byte[]> onParse, string tableName)
        {
            this.onParse = onParse;
            this.tableName = tableName;
        }
    }
}
