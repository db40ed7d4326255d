using System;
using System.Data.SQLite;

namespace FavoSpeechLib
{
    /// <summary>
    /// SQLite データベースへの接続情報。SQL 文をそのまま実行し、失敗した場合は null または -1 を返す。
    /// </summary>
    public class SQLConnectInfo
    {
        #region メンバー変数
        /// <summary>
        /// 開いている接続。開けなかった場合は null
        /// </summary>
        public SQLiteConnection Connection = null;
        #endregion

        #region メソッド
        /// <summary>
        /// データベースファイルへの接続を開く。doAsyncConnection を指定しても接続はその場で開く。
        /// </summary>
        /// <param name="adbFile"></param>
        /// <param name="doAsyncConnection"></param>
        /// <returns></returns>
        public bool Init(string adbFile, bool doAsyncConnection)
        {
            try
            {
                SQLiteConnection connection = new SQLiteConnection("Data Source=" + adbFile + "; FailIfMissing=True");
                connection.Open();
                Connection = connection;
                return true;
            }
            catch (Exception)
            {
                Connection = null;
                return false;
            }
        }

        /// <summary>
        /// SELECT 文を実行してリーダーを返す。失敗した場合は null
        /// </summary>
        /// <param name="SQLText"></param>
        /// <returns></returns>
        public SQLiteDataReader ReturnDataReader(string SQLText)
        {
            try
            {
                using (SQLiteCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = SQLText;
                    return cmd.ExecuteReader();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 更新系の SQL 文を実行して変更行数を返す。失敗した場合は -1
        /// </summary>
        /// <param name="SQLText"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string SQLText)
        {
            try
            {
                using (SQLiteCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = SQLText;
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 文字列を SQL の文字列リテラルにする。"it's" は 'it''s' になる。null は NULL。
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string SafeSqlLiteral(string text)
        {
            if (text == null)
            {
                return "NULL";
            }
            return "'" + text.Replace("'", "''") + "'";
        }
        #endregion
    }
}
