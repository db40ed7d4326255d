/*
 * Gives each test its own install layout under the temp folder. The constructor creates the
 * install and user folders and writes the template database from Favo.sql into the install
 * folder's DotNetModules, then points the registry values at those folders. The user database path
 * is only computed: tests either leave it absent, or create it with CreateDatabase before calling
 * Open. Execute and Rows open a new SQLite connection on each call, so no connection stays open
 * between a test's own writes and the form's reads.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using FavoSpeechLib;
using Microsoft.Win32;

namespace Tests
{
    /// <summary>
    /// Lays out what the installer would for FavoSpeech, in a new folder for each test: the
    /// template Favo.db (from FavoSpeechLib's Favo.sql), the registry values, and the user folder.
    /// </summary>
    internal class FavoSetup
    {
        public readonly string InstallFolder;
        public readonly string UserRoot;
        public readonly string UserDatabase;

        public FavoSetup()
        {
            // A new GUID for each instance keeps one test's files apart from another's; the "N"
            // format gives 32 hex digits with no hyphens.
            string root = Path.Combine(Path.GetTempPath(), "favo-tests", Guid.NewGuid().ToString("N"));
            InstallFolder = Path.Combine(root, "install");
            UserRoot = Path.Combine(root, "user");
            Directory.CreateDirectory(Path.Combine(InstallFolder, "DotNetModules"));
            // Only the folder is created here, not Favo.db inside it, so a test that does nothing
            // more starts with no user database.
            string userFolder = Path.Combine(UserRoot, "DalleTia_Corp", "Korya2021", "22.0");
            Directory.CreateDirectory(userFolder);
            UserDatabase = Path.Combine(userFolder, "Favo.db");
            CreateDatabase(Path.Combine(InstallFolder, "DotNetModules", "Favo.db"));
            // This folder sits under the real ApplicationData rather than under root, so every
            // instance creates and shares the same one.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DalleTia_Corp", "Korya2021"));

            string key = FavoSpeechForm.fKoryaProductInfoKey;
            // Both values go under the key named by the form's fKoryaProductInfoKey, and each new
            // instance overwrites them with its own folders.
            Registry.LocalMachine.CreateSubKey(key).SetValue("InstallFolder", InstallFolder);
            Registry.CurrentUser.CreateSubKey(key).SetValue("UserPathRoot", UserRoot);
        }

        public static void CreateDatabase(string path)
        {
            // Favo.sql is read from the test assembly's base directory, so it has to be copied to
            // the output folder.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Favo.sql"));
            // A Data Source path whose file does not exist yet makes SQLite create the file, which
            // is how both the template and the user database come into being.
            Execute(path, schema);
        }

        /// <summary>Runs sql with values bound to its '?' parameters in order.</summary>
        public static void Execute(string path, string sql, params object[] values)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SQLiteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    // Every parameter is added without a name, so the values bind to the '?'
                    // placeholders by position and must be passed in that order.
                    foreach (object value in values)
                        command.Parameters.AddWithValue(null, value);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The rows of a query, each as its columns joined by '|'.</summary>
        public static List<string> Rows(string path, string sql)
        {
            List<string> rows = new List<string>();
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SQLiteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string[] columns = new string[reader.FieldCount];
                            for (int i = 0; i < columns.Length; i++)
                                columns[i] = Convert.ToString(reader.GetValue(i));
                            rows.Add(string.Join("|", columns));
                        }
                    }
                }
            }
            return rows;
        }

        /// <summary>Opens the applet window as its start does and waits until it has loaded.</summary>
        public FavoSpeechForm Open()
        {
            FavoSpeechForm form = new FavoSpeechForm();
            form.Show();
            // The form counts as loaded once its private fSpeechSynthesizerHelper field is set,
            // and tests that read the list or grid right after Open rely on this wait.
            Ui.Pump(() => Ui.Field(form, "fSpeechSynthesizerHelper") != null);
            return form;
        }
    }
}
