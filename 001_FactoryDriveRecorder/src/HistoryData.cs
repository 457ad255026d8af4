/*
 * Defines a typed DataSet named HistoryData that holds a single table, _HistoryData, with five
 * columns: an int No and four string columns for recording date, camera name, recording mode and
 * save path. The constructor builds the table and adds it to Tables, so the _HistoryData property
 * and Tables refer to the same instance. Rows are appended through AddHistoryDataRow, whose
 * arguments follow the column order.
 */
using System.Data;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// 録画履歴の型付きデータセット
    /// </summary>
    public class HistoryData : DataSet
    {
        public HistoryData()
        {
            this.DataSetName = "HistoryData";
            this._HistoryData = new _HistoryDataDataTable();
            this.Tables.Add(this._HistoryData);
        }

        public _HistoryDataDataTable _HistoryData { get; }

        /// <summary>
        /// 録画履歴表（No, 録画日時, カメラ名, 録画モード, 保存パス）
        /// </summary>
        public class _HistoryDataDataTable : DataTable
        {
            public _HistoryDataDataTable() : base("_HistoryData")
            {
                this.Columns.Add("No", typeof(int));
                this.Columns.Add("録画日時", typeof(string));
                this.Columns.Add("カメラ名", typeof(string));
                this.Columns.Add("録画モード", typeof(string));
                this.Columns.Add("保存パス", typeof(string));
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public DataRow AddHistoryDataRow(int No, string 録画日時, string カメラ名, string 録画モード, string 保存パス)
            {
                return this.Rows.Add(No, 録画日時, カメラ名, 録画モード, 保存パス);
            }
        }
    }
}
