// Example for FavoSpeech: the translation assistant hands a sentence pair to the favourites list.
// The list window opens with the editor filled in; OK adds the pair to the chosen category.
using System;
using FavoSpeech;

namespace FavoSpeechAssistantExample
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            FavoSpeechClass applet = new FavoSpeechClass();
            applet.SetCommandParam(0, "Where is the station?＄LV＄駅はどこですか？", "English to Japanese", "");
        }
    }
}
