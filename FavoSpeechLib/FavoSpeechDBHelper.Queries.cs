/*
 * Data access for favourite categories (table FavoInfo) and for the source/target entries
 * registered in each category (table RegInfo), run through the SQLConnectInfo held in
 * _sqlConnInfo. initSQL must be called first; every other method checks VisibleSQLiteConnection
 * and returns false without running a statement when that check fails. Statements are built as
 * text, and string values pass through SafeSqlLiteral first. Both tables keep a SortID order:
 * categories are numbered across the table and entries within their own category. New rows get the
 * current maximum plus one, and deletes shift later rows down by one, so a gap-free numbering
 * stays gap-free and callers can use list position plus one as SortID.
 */
using System;
using System.Data.SQLite;

using static FavoSpeechLib.FavoSpeechLibInfo;

namespace FavoSpeechLib
{
    public partial class FavoSpeechDBHelper
    {
        #region メンバー変数
        /// <summary>
        /// Null until SetConInfo runs; the query methods dereference it directly, so initSQL or
        /// SetConInfo must have been called first.
        /// </summary>
        public SQLConnectInfo _sqlConnInfo;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FavoSpeechDBHelper()
        {
        }
        #endregion

        #region メソッド
        #region DB系メソッド

        /// <summary>
        /// SQLite データベースへの接続情報を作成して初期化する。
        /// </summary>
        /// <param name="adbFile"></param>
        /// <param name="doAsyncConnection"></param>
        /// <returns></returns>
        public bool SetConInfo(string adbFile, bool doAsyncConnection)
        {
            // Each call replaces the connection info with a fresh object, and Init's result for
            // the given file and async flag is returned unchanged.
            _sqlConnInfo = new SQLConnectInfo();

            return _sqlConnInfo.Init(adbFile, doAsyncConnection);
        }
        #endregion

        #region MANAGE SQLite
        /// <summary>
        /// SQLite データベースへの接続を開く
        /// </summary>
        /// <param name="SQLDatabaseFile"></param>
        /// <param name="doAsyncConnection"></param>
        /// <returns></returns>
        public bool initSQL(string SQLDatabaseFile, bool doAsyncConnection)
        {
            bool bReturn = SetConInfo(SQLDatabaseFile, doAsyncConnection);
            // Runs after SetConInfo because that call creates _sqlConnInfo; the connection is
            // copied into m_CustomConnection even when Init reported false.
            m_CustomConnection = _sqlConnInfo.Connection;

            return bReturn;
        }

        /// <summary>
        /// お気に入りのカテゴリ一覧を取得する
        /// </summary>
        /// <param name="favoinfos"></param>
        public bool GetFavoList(System.Collections.Generic.List<FavoInfo> favoinfos)
        {
            FavoInfo favoinfo;
            // Stays false for an empty table as well as for a failed connection, so a false result
            // does not tell the two apart.
            bool bReturn = false;

            // SQLite 接続チェック
            if (VisibleSQLiteConnection())
            {
                // リストをクリア
                favoinfos.Clear();
                // Ordered by SortID so the list comes back in display order; the caller's list is
                // cleared only after the connection check has passed, so on failure it keeps its
                // old contents.
                string SQLText = "SELECT * FROM FavoInfo ORDER BY SortID";
                SQLiteDataReader xDataReader = _sqlConnInfo.ReturnDataReader(SQLText);

                if ((xDataReader != null) && xDataReader.HasRows)
                {
                    while (xDataReader.Read())
                    {
                        favoinfo = new FavoInfo();

                        favoinfo._nSortID = ConvertHelper.SafeConvertToInt(xDataReader["SortID"]);
                        favoinfo._sFavoName = Convert.ToString(xDataReader["FavoName"]);

                        favoinfos.Add(favoinfo);
                        bReturn = true;
                    }
                }
                // The reader is closed whether or not it had rows, which frees the connection for
                // the next statement.
                if (xDataReader != null)
                    xDataReader.Close();
            }
            return bReturn;
        }
        #region お気に入りカテゴリ
        /// <summary>
        /// お気に入りカテゴリリストの追加
        /// </summary>
        /// <param name="favoname"></param>
        /// <param name="isvisble"></param>
        /// <returns></returns>
        public bool InsertFavoList(string favoname, ref bool isvisble)
        {
            string SQLText;
            bool bReturn = false;
            // The connection result goes back through the ref parameter, so the caller can tell a
            // missing connection apart from a duplicate name or a failed insert, which also return
            // false.
            isvisble = VisibleSQLiteConnection();
            if (isvisble)
            {
                int sortid = 1;

                //同名のお気に入りカテゴリがデータベース内に存在しているかどうかを調べる
                SQLText = "SELECT * FROM FavoInfo WHERE FavoInfo.FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname);

                SQLiteDataReader xDataReader = _sqlConnInfo.ReturnDataReader(SQLText);
                // If a category with the same name is already present, nothing is inserted and the
                // method falls through to return false.
                if (!((xDataReader != null) && xDataReader.HasRows))
                {
                    if (xDataReader != null)
                        xDataReader.Close();
                    // Reading only the first row of a descending sort gives the highest SortID;
                    // for example, a maximum of 4 gives the new category 5, and an empty table
                    // keeps the starting value 1.
                    SQLText = "SELECT * FROM FavoInfo ORDER BY SortID DESC";

                    xDataReader = _sqlConnInfo.ReturnDataReader(SQLText);

                    if ((xDataReader != null) && xDataReader.HasRows)
                    {
                        xDataReader.Read();
                        sortid = ConvertHelper.SafeConvertToInt(xDataReader["SortID"]) + 1;
                    }
                    // The new category goes to the end of the order, and success is reported only
                    // when the insert affects a row.
                    SQLText = "insert into FavoInfo (SortID, FavoName) VALUES (" + sortid + " , " + _sqlConnInfo.SafeSqlLiteral(favoname) + " )";

                    // お気に入りリスト追加
                    if (_sqlConnInfo.ExecuteNonQuery(SQLText) > 0)
                    {
                        bReturn = true;
                    }
                }
                // Closes whichever reader is still open: the duplicate-check reader when a
                // duplicate was found, otherwise the SortID reader.
                if (xDataReader != null)
                    xDataReader.Close();
            }
            return bReturn;
        }

        /// <summary>
        /// お気に入りカテゴリリストの削除
        /// </summary>
        /// <param name="favoname"></param>
        /// <param name="sortid"></param>
        /// <returns></returns>
        public bool DeleteFavoList(string favoname, int sortid)
        {
            string SQLText;
            bool bReturn = false;

            if (VisibleSQLiteConnection())
            {
                // The category's entries are removed first, one row at a time, each matched by its
                // SortID, category name and source text, while the reader over the same rows stays
                // open.
                SQLText = "SELECT * FROM RegInfo WHERE RegInfo.FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname) + " ORDER BY SortID";
                SQLiteDataReader xDataReader = _sqlConnInfo.ReturnDataReader(SQLText);
                if ((xDataReader != null) && xDataReader.HasRows)
                {
                    while (xDataReader.Read())
                    {//登録リストに含まれている対訳を削除する
                        SQLText = "DELETE FROM RegInfo WHERE RegInfo.SortID = " + ConvertHelper.SafeConvertToInt(xDataReader["SortID"]) + " and RegInfo.FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname) + " and RegInfo.Source = " + _sqlConnInfo.SafeSqlLiteral(Convert.ToString(xDataReader["Source"])) + " ";
                        _sqlConnInfo.ExecuteNonQuery(SQLText);
                    }
                }
                if (xDataReader != null)
                    xDataReader.Close();
                // The category row is matched by both SortID and name. Later categories are
                // renumbered and true is returned only when this removed a row, so a missing
                // category row gives false even though its entries were already deleted.
                SQLText = "DELETE FROM FavoInfo WHERE FavoInfo.SortID = " + sortid + " and FavoInfo.FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname) + "";
                if (_sqlConnInfo.ExecuteNonQuery(SQLText) > 0)
                {
                    //後ろのカテゴリの並び順を詰める
                    SQLText = "SELECT * FROM FavoInfo WHERE FavoInfo.SortID > " + sortid + " ORDER BY SortID";
                    xDataReader = _sqlConnInfo.ReturnDataReader(SQLText);
                    if ((xDataReader != null) && xDataReader.HasRows)
                    {
                        while (xDataReader.Read())
                        {
                            // Rows shift in ascending order, so each one moves into a slot already
                            // freed: deleting SortID 2 from 1..5 turns 3 into 2, then 4 into 3,
                            // then 5 into 4, and no number is ever taken twice.
                            SQLText = "UPDATE FavoInfo SET SortID = " + (ConvertHelper.SafeConvertToInt(xDataReader["SortID"]) - 1) + " WHERE FavoInfo.SortID = " + ConvertHelper.SafeConvertToInt(xDataReader["SortID"]) + "";
                            _sqlConnInfo.ExecuteNonQuery(SQLText);
                        }
                    }
                    bReturn = true;
                }
                if (xDataReader != null)
                    xDataReader.Close();
            }
            return bReturn;
        }
        #endregion

        #region 登録リスト

        /// <summary>
        /// 指定したカテゴリリスト(favoname)に登録されている対訳をDBから全て取り出す
        /// </summary>
        /// <param name="favoname"></param>
        /// <param name="reginfo"></param>
        /// <returns></returns>
        public bool GetRegList(string favoname, System.Collections.Generic.List<RegInfo> reginfo)
        {
            RegInfo reg;
            bool bReturn = false;

            if (VisibleSQLiteConnection())
            {
                reginfo.Clear();
                // Only entries of the named category, in SortID order, which is the order the grid
                // shows them in.
                string SQLText = "SELECT * FROM RegInfo WHERE RegInfo.FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname) + " ORDER BY SortID";
                SQLiteDataReader xDataReader = _sqlConnInfo.ReturnDataReader(SQLText);

                if ((xDataReader != null) && xDataReader.HasRows)
                {
                    while (xDataReader.Read())
                    {
                        reg = new RegInfo();

                        reg._sFavoName = Convert.ToString(xDataReader["FavoName"]);
                        reg._nSortID = ConvertHelper.SafeConvertToInt(xDataReader["SortID"]);
                        reg._sPair = Convert.ToString(xDataReader["Pair"]);
                        reg._sPairJP = Convert.ToString(xDataReader["PairJP"]);
                        reg._sSource = Convert.ToString(xDataReader["Source"]);
                        reg._sSourceJP = Convert.ToString(xDataReader["SourceJP"]);
                        reg._sTarget = Convert.ToString(xDataReader["Target"]);
                        reg._sTargetJP = Convert.ToString(xDataReader["TargetJP"]);
                        reg._nSpeechCnt = ConvertHelper.SafeConvertToInt(xDataReader["Speech_Cnt"]);
                        reg._sRegDate = Convert.ToString(xDataReader["RegDate"]);
                        reg._sSpeechDate = Convert.ToString(xDataReader["Speech_Date"]);
                        // Every loaded entry starts unchecked, so a freshly loaded grid has
                        // nothing selected for delete or export.
                        reg._bCheckBox = false;

                        reginfo.Add(reg);
                        // As in GetFavoList, true means at least one entry was read.
                        bReturn = true;
                    }
                }
                if (xDataReader != null)
                    xDataReader.Close();
            }
            return bReturn;
        }

        /// <summary>
        /// 入力ダイアログで作成したお気に入りページの登録リストを登録
        /// </summary>
        /// <param name="pair"></param>
        /// <param name="pairJP"></param>
        /// <param name="favoname"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="speechCount"></param>
        /// <param name="regDate"></param>
        /// <param name="speechDate"></param>
        /// <returns></returns>
        public bool InsertRegList(string pair, string pairJP, string favoname, string source, string target, int speechCount, string regDate, string speechDate)
        {
            int sortid = 1;
            string SQLText;
            bool bReturn = false;
            if (VisibleSQLiteConnection())
            {
                // The next SortID is counted within this category only: a category holding 1..7
                // gives 8 and an empty one gives 1, whatever the other categories hold.
                SQLText = "SELECT * FROM RegInfo WHERE FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname) + " ORDER BY SortID DESC";
                SQLiteDataReader xDataReader = _sqlConnInfo.ReturnDataReader(SQLText);
                if ((xDataReader != null) && xDataReader.HasRows)
                {
                    xDataReader.Read();
                    sortid = ConvertHelper.SafeConvertToInt(xDataReader["SortID"]) + 1;
                }
                if (xDataReader != null)
                    xDataReader.Close();
                SQLText = "insert into RegInfo (SortID, Pair, PairJP, FavoName, Source, Target) VALUES (" + sortid + " , " + _sqlConnInfo.SafeSqlLiteral(pair) + " , " + _sqlConnInfo.SafeSqlLiteral(pairJP) + " , " + _sqlConnInfo.SafeSqlLiteral(favoname) + " , " + _sqlConnInfo.SafeSqlLiteral(source) + " , " + _sqlConnInfo.SafeSqlLiteral(target) + " )";
                // The insert sets only the text columns; if it affects no row, the method stops
                // with false before the second statement runs.
                if (_sqlConnInfo.ExecuteNonQuery(SQLText) <= 0) { return false; }
                // The count and the two dates are then written onto the row just inserted, found
                // by the same SortID and category name; the method's result is the result of this
                // update.
                SQLText = "UPDATE RegInfo SET Speech_Cnt = " + speechCount + ", RegDate = " + _sqlConnInfo.SafeSqlLiteral(regDate) + ", Speech_Date = " + _sqlConnInfo.SafeSqlLiteral(speechDate) + " where sortid = " + sortid + " and FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname);
                bReturn = _sqlConnInfo.ExecuteNonQuery(SQLText) > 0 ? true : false;
            }
            return bReturn;
        }
        /// <summary>
        /// 登録リストの変更  訳文 原文共に変更あり
        /// </summary>
        /// <param name="sortid"></param>
        /// <param name="pair"></param>
        /// <param name="pairJP"></param>
        /// <param name="favoname"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="speechCount"></param>
        /// <param name="regDate"></param>
        /// <param name="speechDate"></param>
        /// <returns></returns>
        public bool UpdateRegList(int sortid, string pair, string pairJP, string favoname, string source, string target, int speechCount, string regDate, string speechDate)
        {
            string SQLText;
            bool bReturn = false;
            if (VisibleSQLiteConnection())
            {
                // An entry is identified by SortID together with category name, because SortID
                // restarts in each category; this overload rewrites the pair columns as well as
                // the texts, the count and the dates.
                SQLText = "UPDATE RegInfo SET Pair = " + _sqlConnInfo.SafeSqlLiteral(pair) + ", PairJP = " + _sqlConnInfo.SafeSqlLiteral(pairJP) + ", Source = " + _sqlConnInfo.SafeSqlLiteral(source) + ", Target = " + _sqlConnInfo.SafeSqlLiteral(target) + ", Speech_Cnt = " + speechCount + ", RegDate = " + _sqlConnInfo.SafeSqlLiteral(regDate) + ", Speech_Date = " + _sqlConnInfo.SafeSqlLiteral(speechDate) + " WHERE SortID = " + sortid + " and FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname);

                bReturn = _sqlConnInfo.ExecuteNonQuery(SQLText) > 0 ? true : false;
            }
            return bReturn;
        }

        /// <summary>
        /// 登録リストの変更  訳文のみ変更
        /// </summary>
        /// <param name="sortid"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="favoname"></param>
        /// <param name="speechCount"></param>
        /// <param name="regDate"></param>
        /// <param name="speechDate"></param>
        /// <returns></returns>
        public bool UpdateRegList(int sortid, string source, string target, string favoname, int speechCount, string regDate, string speechDate)
        {
            string SQLText;
            bool bReturn = false;
            if (VisibleSQLiteConnection())
            {
                // Uses the same key as the other overload, but Pair and PairJP keep their stored
                // values.
                SQLText = "UPDATE RegInfo SET Source = " + _sqlConnInfo.SafeSqlLiteral(source) + ", Target = " + _sqlConnInfo.SafeSqlLiteral(target) + ", Speech_Cnt = " + speechCount + ", RegDate = " + _sqlConnInfo.SafeSqlLiteral(regDate) + ", Speech_Date = " + _sqlConnInfo.SafeSqlLiteral(speechDate) + " WHERE SortID = " + sortid + " and FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname);

                bReturn = _sqlConnInfo.ExecuteNonQuery(SQLText) > 0 ? true : false;
            }

            return bReturn;
        }

        /// <summary>
        /// 登録リストの削除
        /// </summary>
        /// <param name="favoname"></param>
        /// <param name="sortid"></param>
        /// <returns></returns>
        public bool DeleteRegList(string favoname, int sortid)
        {
            String SQLText = "DELETE FROM RegInfo WHERE RegInfo.SortID = " + sortid + " and RegInfo.FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname);

            // SQLite 接続チェック
            bool bReturn = true;
            // The || stops at a failed connection check, so no delete runs then. False also covers
            // a delete that matched no row, and renumbering happens only after a row was removed.
            if (!VisibleSQLiteConnection() || _sqlConnInfo.ExecuteNonQuery(SQLText) <= 0)
            {//データベースの削除に失敗しました。
                bReturn = false;
            }
            else
            {
                //データベースの削除に成功しました。後ろのリストの並び順を詰める
                SQLText = "SELECT * FROM RegInfo WHERE FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname) + " and SortID > " + sortid + " ORDER BY SortID";
                SQLiteDataReader xDataReader = _sqlConnInfo.ReturnDataReader(SQLText);
                if ((xDataReader != null) && xDataReader.HasRows)
                {
                    while (xDataReader.Read())
                    {
                        // Each later entry of the category moves down by one and is addressed by
                        // its RegInfoID, so exactly that row changes; deleting SortID 3 from 1..6
                        // turns 4, 5 and 6 into 3, 4 and 5.
                        SQLText = "UPDATE RegInfo SET SortID = " + (ConvertHelper.SafeConvertToInt(xDataReader["SortID"]) - 1) + " where RegInfo.RegInfoID = " + ConvertHelper.SafeConvertToInt(xDataReader["RegInfoID"]);
                        _sqlConnInfo.ExecuteNonQuery(SQLText);
                    }
                }
                if (xDataReader != null)
                    xDataReader.Close();
            }
            return bReturn;
        }
        #endregion
        #endregion

        #region データベースの再生系
        /// <summary>
        /// 登録リストの再生日と再生数を更新する
        /// </summary>
        public bool UpdateRegListSpeechInfo(string speechdate, int speechcount, int sortid, string favoname)
        {
            bool bReturn = false;
            string strSQLText;
            if (VisibleSQLiteConnection())
            {
                // Writes the given count as it is rather than adding to the stored value, so the
                // caller supplies the new total; the row is found by SortID and category name.
                strSQLText = "UPDATE RegInfo SET Speech_Cnt = " + speechcount +
                    " , Speech_Date = " + _sqlConnInfo.SafeSqlLiteral(speechdate) +
                    "  WHERE RegInfo.SortID = " + sortid +
                    " and RegInfo.FavoName = " + _sqlConnInfo.SafeSqlLiteral(favoname);
                bReturn = _sqlConnInfo.ExecuteNonQuery(strSQLText) > 0 ? true : false;
            }

            return bReturn;
        }
        #endregion

        #endregion
    }
}
