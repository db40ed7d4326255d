namespace Panel
{
    /// <summary>
    /// Command numbers that the launcher sends with a ProgID to the engine helper.
    /// </summary>
    public class VersionHelper
    {
        /// <summary>
        /// The same numbers as the K18 launcher passes for the same commands. Several names share
        /// a number, because each applet reads the number its own way.
        /// </summary>
        public enum COMMANDCODE
        {
            CMDID_RESET = -2,
            CMDID_SMALL = -1,
            CMDID_OPEN = 0,
            CMDID_LARGE = 1,
            CMDID_OPENFILE = 1,
            CMDID_QUEUED = 2,
            CMDID_TOOLS_SPEAK_OPTION = 9,
            CMDID_TOOLS_SPEAK_TASSIST_SELECTIVE = 13592
        }
    }
}
