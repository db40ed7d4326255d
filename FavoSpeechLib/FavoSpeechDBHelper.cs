/*
 * Tears down a shared SQLite connection and its data reader, and deletes every t_reglist row for
 * one favoname inside a transaction. terminateSQL drops the reader through closeReader before
 * releasing the connection, and the finalizer calls terminateSQL as well. interruptSQL cancels the
 * current command and then drops the reader. Cleanup errors are caught and ignored, so none of
 * these methods report a failure to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using static FavoSpeechLib.FavoSpeechLibInfo;

namespace FavoSpeechLib
{
    /// <summary>
    /// Wraps one SQLite connection, opened through SQLConnectInfo. Categories live in FavoInfo and
    /// sentence pairs in RegInfo, linked by FavoName.
    /// </summary>
    public partial class FavoSpeechDBHelper
    {
        private SQLiteConnection m_CustomConnection = null;
        private SQLiteCommand m_CustomCommand = null;
        private SQLiteDataReader m_FavoReader = null;

        private string m_DataBasePath = "";

        ~FavoSpeechDBHelper()
        {
            terminateSQL();
        }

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
                    // Runs in finally, so the field is cleared even when Dispose or Close threw. A
                    // second terminateSQL call then does nothing, and VisibleSQLiteConnection
                    // reports false.
                    m_CustomConnection = null;
                }
            }
        }

        public void closeReader()
        {
            // The reader is cleared only while a connection object is held; with no connection, a
            // leftover reader is not touched.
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

        public void interruptSQL()
        {
            // Does nothing when no command is held. Otherwise it cancels the command, then drops
            // the reader through closeReader, which itself acts only while a connection exists.
            if (m_CustomCommand != null)
            {
                m_CustomCommand.Cancel();
                closeReader();
            }
        }

        public bool VisibleSQLiteConnection()
        {
            // Only checks that a connection object is held, not whether it is open.
            return (m_CustomConnection != null);
        }

        public void clearFavoReader()
        {
            if (m_FavoReader != null)
            {
                try
                {
                    m_FavoReader.Dispose();
                    m_FavoReader.Close();
                    // Reset to null only when Dispose and Close both succeed; if either throws,
                    // the field keeps the old reader.
                    m_FavoReader = null;
                }
                catch (Exception e)
                {
                }
            }
        }

        public Boolean DeleteRegListALL(string favoname)
        {
            Boolean retValue = false;
            try
            {
                int afterCnt = 0;
                // If no connection is held, this throws and the catch below turns it into false.
                using (SQLiteTransaction tran = m_CustomConnection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = m_CustomConnection.CreateCommand())
                    {
                        cmd.CommandText = "DELETE FROM t_reglist WHERE f_favoname = @favoname"
                            + ";";
                        // favoname is bound as a parameter rather than spliced into the SQL text.
                        cmd.Parameters.AddWithValue("@favoname", favoname);
                        afterCnt = cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
                // afterCnt is the number of rows deleted. Zero matches, for example an unknown
                // favoname, gives false even though the commit succeeded.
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
