/*
 * Starts the favourites list: turns on visual styles, then runs FavoSpeechForm as the main window
 * until it closes.
 */
using System;
using System.Windows.Forms;
using FavoSpeechLib;

namespace FavoSpeech
{
    static class Program
    {
        /// <summary>
        /// お気に入りリストを起動する
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FavoSpeechForm());
        }
    }
}
