/*
 * Grid that shows a list of RegInfo entries in virtual mode, so it stores no cell values and reads
 * each one from the list when the cell is needed. Callers hand over the list with SetRegList and
 * then size the grid with SetRowCount. The list is kept by reference, not copied. ClearList calls
 * ClearCheck and removes the sort arrow from every column header.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static FavoSpeechLib.FavoSpeechLibInfo;

namespace FavoSpeechLib.Original
{
    public partial class DataGridViewResult : DataGridView
    {
        private List<RegInfo> m_FavoInfosDG;

        //ソート時に使用する列挙体
        private enum STATE_SORT
        {
            ssNormal = 0,
            ssAsc,
            ssDesc
        };
        /// <summary>
        /// Holds one sort state per slot, eight in all. Each slot starts as ssNormal because array
        /// elements default to 0.
        /// </summary>
        STATE_SORT[] m_STATE_SORT = new STATE_SORT[8];

        public DataGridViewResult()
        {
            //仮想モードにして、CellValueNeededイベントを処理する
            VirtualMode = true;

            //全体を読み取り専用にする
            ReadOnly = true;    //値はセットできる。

            //CellValueNeededイベントハンドラを追加する
            CellValueNeeded += new DataGridViewCellValueEventHandler(DataGridViewResult_CellValueNeeded);

        }

        public void SetRegList( List<RegInfo> ri )
        {
            // Call this before SetRowCount gives the grid rows, because CellValueNeeded reads
            // m_FavoInfosDG directly.
            m_FavoInfosDG = ri;
        }

        public void ClearList()
        {
            ClearCheck(); //保持のチェックをクリア
            foreach (DataGridViewColumn column in Columns)
            {
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
        }

        private void DataGridViewResult_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows past the end of the list get no value and show blank. With RowCount 5 and a
            // list of 3, rows 3 and 4 stay empty.
            if (m_FavoInfosDG.Count <= e.RowIndex)
            {
                return;
            }

            RegInfo ri = m_FavoInfosDG[e.RowIndex];

            switch (e.ColumnIndex)
            {
                case 0:
                    //インデックスの表示
                    e.Value = e.RowIndex + 1;
                    break;
                // Columns 0 and 2 use literal indexes and the rest use constants from
                // FavoSpeechLibInfo. A column index matching no case leaves e.Value unset.
                case constIndexCheck:
                    e.Value = ri._bCheckBox;    //チェック
                    break;
                case 2:
                    e.Value = ri._sPairJP;            //言語ペア
                    break;
                case constIndexSource:
                    e.Value = ri._sSource;     //原文
                    break;
                case constIndexTarget:
                    e.Value = ri._sTarget;     //訳文
                    break;
                case constIndexRegDate:
                    e.Value = ri._sRegDate;    //登録日
                    break;
                case constIndexSpeechDate:
                    e.Value = ri._sSpeechDate; //最終読み上げ日
                    break;
                case constIndexSpeechCnt:
                    e.Value = ri._nSpeechCnt;      //読み上げ回数
                    break;
            }
        }

        public void SetRowCount(int rowCount)
        {
            // Changing RowCount makes the grid request values for the visible rows again through
            // CellValueNeeded.
            RowCount = rowCount;
        }
    }
}
