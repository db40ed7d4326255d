using System;
using System.Collections.Generic;
using System.Data.SQLite;
using FavoSpeechLibInfo;

namespace FavoSpeechLib
{
    /// <summary>
    /// Wraps one SQLite connection. Folders live in t_favolist and phrase pairs in t_reglist,
    /// linked by f_favoname. f_sortid is a 1-based position that the insert and delete methods keep
    /// contiguous within each list.
    /// </summary>
    public class FavoSpeechDBHelper
    {
        private SQLiteConnection m_CustomConnection = null;
        private SQLiteCommand m_CustomCommand = null;
        private SQLiteDataReader m_FavoReader = null;

        private string m_DataBasePath = "";

        public FavoSpeechDBHelper()
        {   
        }

        /// <summary>
        /// Releases the connection if the helper is collected without terminateSQL. Running after
        /// an explicit terminateSQL does nothing, because that call nulls the field.
        /// </summary>
        ~FavoSpeechDBHelper()
        {
            terminateSQL();
        }

        /// <summary>
        /// A read-only open adds Read Only=True and Journal Mode=Delete; otherwise the defaults
        /// apply. Any exception, including a failed Open, returns false. m_DataBasePath is set
        /// before the open is attempted.
        /// </summary>
        public bool initSQL(string dbpath, bool isReadonly)
        {
            try
            {
                m_DataBasePath = dbpath;

                m_CustomConnection = new SQLiteConnection();
                if (isReadonly)
                {
                    m_CustomConnection.ConnectionString = "Data Source=" + dbpath + "; Read Only=True; Journal Mode=Delete";
                }
                else
                {
                    m_CustomConnection.ConnectionString = "Data Source=" + dbpath;
                }
                m_CustomConnection.Open();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// The reader is closed before the connection. The field is nulled in finally, even when
        /// disposal throws, so repeated calls are no-ops.
        /// </summary>
        public void terminateSQL()
        {
            if (m_CustomConnection != null)
            {
                try
                {
                    closeReader();
                    m_CustomConnection.Dispose();
                    m_CustomConnection.Close();
                }
                catch (Exception e)
                {
                }
                finally
                {
                    m_CustomConnection = null;
                }
            }
        }

        /// <summary>
        /// The reader is cleared only while a connection exists; errors are swallowed.
        /// </summary>
        public void closeReader()
        {
            if (m_CustomConnection != null)
            {
                try
                {
                    clearFavoReader();
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Does nothing unless m_CustomCommand is set. When it is set, the command is cancelled
        /// first and the shared reader is dropped afterwards.
        /// </summary>
        public void interruptSQL()
        {
            if (m_CustomCommand != null)
            {
                m_CustomCommand.Cancel();
                closeReader();
            }
        }

        /// <summary>
        /// True from the moment initSQL creates the connection object until terminateSQL runs.
        /// </summary>
        public bool VisibleSQLiteConnection()
        {
            return (m_CustomConnection != null);
        }

        /// <summary>
        /// The field is nulled only if Dispose and Close both succeed; exceptions are swallowed.
        /// </summary>
        public void clearFavoReader()
        {
            if (m_FavoReader != null)
            {
                try
                {
                    m_FavoReader.Dispose();
                    m_FavoReader.Close();
                    m_FavoReader = null;
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Appends folders to the caller's list in f_sortid order and keeps any entries already
        /// there. Returns true only if at least one row was read, so an empty table gives false.
        /// There is no try block here, so database errors reach the caller.
        /// </summary>
        public Boolean GetFavoList(List<FavoInfo> favoinfos)
        {
            Boolean retValue = false;

            using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM t_favolist ORDER BY f_sortid";
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FavoInfo info = new FavoInfo();
                        // f_sortid is parsed from its text form; a non-integer value throws
                        // FormatException.
                        info._nSortID = int.Parse(reader["f_sortid"].ToString());
                        info._sFavoName = reader["f_favoname"].ToString();
                        favoinfos.Add(info);
                        retValue = true;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// On a name clash this sets isVisible to true and returns false. On an exception it
        /// returns false and leaves isVisible untouched. A new folder goes to the end: with 3
        /// folders its f_sortid is 4.
        /// </summary>
        public Boolean InsertFavoList(string favoname, ref Boolean isVisible)
        {
            Boolean retValue = false;
            int cntValue = 0;
            try
            {
                using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                {
                    // LIKE makes the clash check case-insensitive for ASCII letters. A name
                    // containing % or _ also matches other names.
                    cmd.CommandText = "SELECT COUNT(*) FROM t_favolist WHERE f_favoname LIKE @favoname;";
                    cmd.Parameters.AddWithValue("@favoname", favoname);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            cntValue = reader.GetInt32(0);
                            if (cntValue > 0)
                            {
                                isVisible = true;
                                return retValue;
                            }
                            break;
                        }
                    }
                }
                using (SQLiteCommand cmd2 = m_CustomConnection.CreateCommand())
                {
                    // The total folder count plus one becomes the new f_sortid. This relies on the
                    // existing ids being exactly 1..n.
                    cmd2.CommandText = "SELECT COUNT(*) FROM t_favolist ORDER BY f_sortid;";
                    using (SQLiteDataReader reader = cmd2.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            cntValue = reader.GetInt32(0);
                            break;
                        }
                    }
                    using (SQLiteTransaction tran = m_CustomConnection.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                        {
                            String insertValue = "";
                            insertValue = favoname;
                            cmd.CommandText =
                                "insert"
                                + "  into t_favolist(f_sortid, f_favoname) VALUES ("
                                + (cntValue + 1).ToString()
                                + ", "
                                + "@favoname"
                                + ");";
                            cmd.Parameters.AddWithValue("@favoname", insertValue);
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();
                        retValue = true;
                        // isVisible false means the folder was newly added.
                        isVisible = false;
                    }
                }
            }
            catch (Exception e)
            {
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Deletes the folder row matching both id and name, then shifts later folders down.
        /// Deleting 2 from 1,2,3,4 leaves 1,2,3.
        /// </summary>
        public Boolean DeleteFavoList(string favoname, int id)
        {
            Boolean retValue = false;
            try
            {
                int afterCnt = 0;
                using (SQLiteTransaction tran = m_CustomConnection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                    {
                        cmd.CommandText = "DELETE FROM t_favolist WHERE f_sortid = "
                            + id.ToString()
                            + " AND f_favoname LIKE @favoname"
                            + ";";
                        cmd.Parameters.AddWithValue("@favoname", favoname);
                        afterCnt = cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
                if (afterCnt >= 1)
                {
                    retValue = true;
                    using (SQLiteTransaction tran = m_CustomConnection.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                        {
                            // Renumbers every folder after the removed one, so the ids stay
                            // contiguous.
                            cmd.CommandText = "UPDATE t_favolist SET f_sortid = f_sortid - 1"
                                + " WHERE f_sortid >= "
                                + (id+1).ToString()
                                + ";";
                            afterCnt = cmd.ExecuteNonQuery();
                        }
                        tran.Commit();
                    }
                }
                // When id is 1, true is returned even if no row matched.
                if (retValue == false)
                {
                    if (id == 1)
                    {
                        retValue = true;
                    }
                }
                //フォルダ内のレコードを削除
                DeleteRegListALL(favoname);
            }
            catch (Exception e)
            {
                retValue = false;
            }
            return retValue;
        }

        /* --------------------------------------------------------------- */
        /* t_reglist */
        /* --------------------------------------------------------------- */
        public Boolean GetRegList(string favoname, List<RegInfo> reginfos)
        {
            // Appends the folder's pairs in f_sortid order. Returns true only if at least one row
            // was read. Rows added before an error stay in the caller's list while false is
            // returned.
            Boolean retValue = false;

            try
            {
                using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM t_reglist WHERE f_favoname LIKE @favoname ORDER BY f_sortid";
                    cmd.Parameters.AddWithValue("@favoname", favoname);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            RegInfo info = new RegInfo();
                            info._nSortID = int.Parse(reader["f_sortid"].ToString());
                            info._sPair = reader["f_Pair"].ToString();
                            info._sPairJP = reader["f_PairJP"].ToString();
                            info._sFavoName = reader["f_favoname"].ToString();
                            info._sSource = reader["f_source"].ToString();
                            info._sTarget = reader["f_target"].ToString();
                            // A NULL or non-numeric f_speechcnt throws here; it is caught and
                            // false is returned.
                            info._nSpeechCnt = int.Parse(reader["f_speechcnt"].ToString());
                            info._sRegDate = reader["f_regdate"].ToString();
                            info._sSpeechDate = reader["f_speechdate"].ToString();
                            reginfos.Add(info);
                            retValue = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Appends a pair at the end of its folder: with 5 pairs in the folder, the new f_sortid is
        /// 6. speechcnt is written as integer text and every other value is bound as a parameter.
        /// regdate and speechdate must be non-null, or false is returned.
        /// </summary>
        public Boolean InsertRegList(string pair, string pairJP, 
                                     String favoname, string source, string target,
                                     int speechcnt , string regdate , string speechdate )
        {
            Boolean retValue = false;
            int cntValue = 0;
            try
            {
                using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM t_reglist WHERE f_favoname LIKE @favoname ORDER BY f_sortid;";
                    cmd.Parameters.AddWithValue("@favoname", favoname);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            cntValue = reader.GetInt32(0);
                            break;
                        }
                    }
                }
                using (SQLiteTransaction tran = m_CustomConnection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                    {
                        String insertSRCValue = source;
                        String insertTARValue = target;
                        String insertSrcReg = regdate;
                        String insertSrcSpeechDate = speechdate;

                        // An empty registration date is stored as a single space, so this method
                        // never writes an empty string to f_regdate.
                        insertSrcReg = (insertSrcReg.Length == 0) ? " " : insertSrcReg;
                        insertSrcSpeechDate = (insertSrcSpeechDate.Length == 0) ? "" : insertSrcSpeechDate;   //空を入れられない様DEFAULTを設定した。
                        cmd.CommandText =
                            "insert"
                            + "  into t_reglist(f_sortid, f_pair, f_pairJP, f_favoname, f_source, f_target, f_speechcnt, f_regdate, f_speechdate) VALUES ("
                            + (cntValue + 1).ToString() + ", "
                            + "@pair, "
                            + "@pairJP, "
                            + "@favoname, "
                            + "@source, "
                            + "@target, "
                            + speechcnt.ToString() + ", "
                            + "@regdate, "
                            + "@speechdate);";
                        cmd.Parameters.AddWithValue("@pair", pair);
                        cmd.Parameters.AddWithValue("@pairJP", pairJP);
                        cmd.Parameters.AddWithValue("@favoname", favoname);
                        cmd.Parameters.AddWithValue("@source", insertSRCValue);
                        cmd.Parameters.AddWithValue("@target", insertTARValue);
                        cmd.Parameters.AddWithValue("@regdate", insertSrcReg);
                        cmd.Parameters.AddWithValue("@speechdate", insertSrcSpeechDate);
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                    retValue = true;
                }
            }
            catch (Exception ex)
            {
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Only f_pair, f_pairJP, f_source and f_target are rewritten. The row's count and dates
        /// keep their stored values. regdate and speechdate must still be non-null, or false is
        /// returned.
        /// </summary>
        public Boolean UpdateRegList(int sortid, string pair, string pairJP,
                                     String favoname, string source, string target,
                                     int speechcnt, string regdate, string speechdate)
        {
            Boolean retValue = false;
            int cntValue = 0;
            try
            {
                using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM t_reglist WHERE f_favoname LIKE @favoname AND f_sortid = "+ sortid +";";
                    cmd.Parameters.AddWithValue("@favoname", favoname);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            cntValue = reader.GetInt32(0);
                            break;
                        }
                    }
                }
                // If no row matches the id within the folder, false is returned and nothing is
                // written.
                if (cntValue > 0)
                {
                    using (SQLiteTransaction tran = m_CustomConnection.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                        {
                            String insertSRCValue = source;
                            String insertTARValue = target;
                            String insertSrcReg = regdate;
                            String insertSrcSpeechDate = speechdate;

                            insertSrcReg = (insertSrcReg.Length == 0) ? " " : insertSrcReg;
                            insertSrcSpeechDate = (insertSrcSpeechDate.Length == 0) ? "" : insertSrcSpeechDate;   //空を入れられない様DEFAULTを設定した。
                            cmd.CommandText =
                                "UPDATE t_reglist"
                                + " SET f_pair = "
                                + "@pair, "
                                + "f_pairJP = "
                                + "@pairJP, "
                                + "f_source = "
                                + "@source, "
                                + "f_target = "
                                + "@target"
                                 + " WHERE f_sortid = "
                                + sortid.ToString()
                                + " AND f_favoname = "
                                + "@favoname;";
                            cmd.Parameters.AddWithValue("@pair", pair);
                            cmd.Parameters.AddWithValue("@pairJP", pairJP);
                            cmd.Parameters.AddWithValue("@source", insertSRCValue);
                            cmd.Parameters.AddWithValue("@target", insertTARValue);
                            cmd.Parameters.AddWithValue("@favoname", favoname);
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();
                        retValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Deletes one pair, then shifts later pairs of the same folder only. Deleting 3 from 1..5
        /// leaves 1..4 in that folder; other folders are untouched.
        /// </summary>
        public Boolean DeleteRegList(string favoname, int id)
        {
            Boolean retValue = false;
            try
            {
                int afterCnt = 0;
                using (SQLiteTransaction tran = m_CustomConnection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                    {
                        cmd.CommandText = "DELETE FROM t_reglist WHERE f_sortid = "
                            + id.ToString()
                            + " AND f_favoname LIKE @favoname"
                            + ";";
                        cmd.Parameters.AddWithValue("@favoname", favoname);
                        afterCnt = cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
                if (afterCnt >= 1)
                {
                    retValue = true;
                    using (SQLiteTransaction tran = m_CustomConnection.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                        {
                            cmd.CommandText = "UPDATE t_reglist SET f_sortid = f_sortid - 1"
                                + " WHERE f_sortid >= "
                                + (id+1).ToString()
                                + " AND f_favoname LIKE @favoname"
                                + ";";
                            cmd.Parameters.AddWithValue("@favoname", favoname);
                            afterCnt = cmd.ExecuteNonQuery();
                        }
                        tran.Commit();
                    }
                }
                // As with folders, id 1 counts as success even if nothing was removed.
                if (retValue == false)
                {
                    if (id == 1)
                    {
                        retValue = true;
                    }
                }
            }
            catch (Exception e)
            {
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Removes every pair in the folder. Returns true only if at least one row was removed, so
        /// an already empty folder gives false.
        /// </summary>
        public Boolean DeleteRegListALL(string favoname)
        {
            Boolean retValue = false;
            try
            {
                int afterCnt = 0;
                using (SQLiteTransaction tran = m_CustomConnection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                    {
                        cmd.CommandText = "DELETE FROM t_reglist WHERE f_favoname LIKE @favoname"
                            + ";";
                        cmd.Parameters.AddWithValue("@favoname", favoname);
                        afterCnt = cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
                if (afterCnt >= 1)
                {
                    retValue = true;
                }
            }
            catch (Exception e)
            {
                retValue = false;
            }
            return retValue;
        }
    }
}
