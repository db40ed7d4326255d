/*
 * Checks the favorites database helper against a new database from FavoSetup, and the registry
 * helper's typed reads and defaults against a scratch key.
 */
using FavoSpeechLib;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class FavoDatabaseTests
    {
        [Fact]
        public void WritesTellADuplicateFromAMissingConnection()
        {
            FavoSetup setup = new FavoSetup();
            FavoSetup.CreateDatabase(setup.UserDatabase);
            // This helper never ran initSQL, so the insert fails and clears the connected flag;
            // that is how a missing connection differs from a duplicate.
            FavoSpeechDBHelper closed = new FavoSpeechDBHelper();
            bool connected = true;
            Assert.False(closed.InsertFavoList("旅行", ref connected));
            Assert.False(connected);

            FavoSpeechDBHelper helper = new FavoSpeechDBHelper();
            Assert.True(helper.initSQL(setup.UserDatabase, false));
            Assert.True(helper.InsertFavoList("It's", ref connected));
            Assert.True(connected);
            // A repeated name fails while connected stays true.
            Assert.False(helper.InsertFavoList("It's", ref connected));
            Assert.True(connected);
            // The new database holds its seeded list at SortID 1, so the new name goes to 2 with
            // its apostrophe intact.
            Assert.Equal(new[] { "1|お気に入り", "2|It's" }, FavoSetup.Rows(setup.UserDatabase, "SELECT SortID, FavoName FROM FavoInfo ORDER BY SortID"));

            helper.terminateSQL();
            Assert.False(helper.VisibleSQLiteConnection());
            FavoSpeechDBHelper missing = new FavoSpeechDBHelper();
            // A database file that does not exist makes initSQL return false, and later calls on
            // that helper fail.
            Assert.False(missing.initSQL(setup.UserRoot + "/missing.db", false));
            Assert.False(missing.DeleteRegList("お気に入り", 1));
        }

        [Fact]
        public void RegistryReadsFallBackToTheirDefaults()
        {
            const string key = @"SOFTWARE\DalleTia_Corp\KoryaV22\FavoSpeechTest";
            FavoSpeechRegHelper registry = FavoSpeechRegHelper.getInstance();
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            // The type of the default picks the kind of read, and an absent key returns the
            // default.
            Assert.Equal(10, registry.GetRegistryNameValue(true, key, "SpeechSpeed", 10));
            Assert.Equal("none", registry.GetRegistryNameValue(false, key, "InstallFolder", "none"));

            registry.SetProfileInt(key, "SpeechSpeed", 15);
            registry.SetProfileString(key, "Name", "7");
            Assert.Equal(15, registry.GetRegistryNameValue(true, key, "SpeechSpeed", 10));
            // A string "7" is read back as the integer 7 when an integer is asked for.
            Assert.Equal(7, registry.GetRegistryNameValue(true, key, "Name", 0));
            Assert.Equal(3, registry.GetRegistryNameValue(true, key, "Missing", 3));
            // With a string default, the stored integer comes back as the text "15".
            Assert.Equal("15", registry.GetRegistryNameValue(true, key, "SpeechSpeed", ""));
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
        }
    }
}
