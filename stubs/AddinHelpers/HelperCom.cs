// Stand-in for the speech agent's helper (TAROHELPERLib.HelperCom), which is not here: the request
// to speak is printed, one line, on standard output.
using System;

namespace TAROHELPERLib
{
    public class HelperCom
    {
        public void LVSpeechWithSelectLanguage(string text)
        {
            Console.WriteLine("LVSpeechWithSelectLanguage [{0}]", text);
        }
    }
}
