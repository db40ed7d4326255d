// Stand-in for Windows speech synthesis (System.Speech.Synthesis), which Mono does not have. It
// speaks through Debian's espeak-ng into the WAV file that SetOutputToWaveFile names, with the
// espeak-ng voice for the culture asked for, at the rate and volume set.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

namespace System.Speech.Synthesis
{
    public enum SynthesizerState
    {
        Ready,
        Speaking,
        Paused
    }

    public class VoiceInfo
    {
        internal VoiceInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class InstalledVoice
    {
        internal InstalledVoice(VoiceInfo info)
        {
            VoiceInfo = info;
        }

        public VoiceInfo VoiceInfo { get; private set; }
    }

    public class Prompt
    {
        internal Prompt(string text)
        {
            Text = text;
        }

        internal string Text { get; private set; }
    }

    public class SpeakCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SpeakCompletedEventArgs(Exception error, bool cancelled)
            : base(error, cancelled, null)
        {
        }
    }

    public class SpeechSynthesizer : IDisposable
    {
        private const string c_espeak = "espeak-ng";
        private static List<string> s_languages;

        private string m_voice;
        private string m_waveFile;
        private Process m_process;
        private bool m_paused;

        public event EventHandler<SpeakCompletedEventArgs> SpeakCompleted;

        /// <summary>-10 (slowest) to 10 (fastest); 0 is the normal speed.</summary>
        public int Rate { get; set; }

        /// <summary>0 to 100.</summary>
        public int Volume { get; set; } = 100;

        public SynthesizerState State
        {
            get
            {
                Process process = m_process;
                if (process == null || process.HasExited)
                    return SynthesizerState.Ready;
                return m_paused ? SynthesizerState.Paused : SynthesizerState.Speaking;
            }
        }

        /// <summary>The espeak-ng languages on this machine, read once.</summary>
        private static List<string> Languages()
        {
            if (s_languages == null)
            {
                List<string> languages = new List<string>();
                try
                {
                    ProcessStartInfo info = new ProcessStartInfo(c_espeak, "--voices");
                    info.UseShellExecute = false;
                    info.RedirectStandardOutput = true;
                    using (Process process = Process.Start(info))
                    {
                        process.StandardOutput.ReadLine();
                        string line;
                        while ((line = process.StandardOutput.ReadLine()) != null)
                        {
                            string[] columns = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (columns.Length > 1)
                                languages.Add(columns[1]);
                        }
                        process.WaitForExit();
                    }
                }
                catch (Win32Exception)
                {
                    // espeak-ng is not installed: no voices.
                }
                s_languages = languages;
            }
            return s_languages;
        }

        /// <summary>
        /// The voice for the culture: its full name ("en-us"), else its language ("ja"); Chinese
        /// is spoken by the Mandarin voice.
        /// </summary>
        private static string VoiceFor(CultureInfo culture)
        {
            List<string> languages = Languages();
            string name = culture.Name.ToLowerInvariant();
            string language = culture.TwoLetterISOLanguageName;
            if (languages.Contains(name))
                return name;
            if (languages.Contains(language))
                return language;
            if (language == "zh" && languages.Contains("cmn"))
                return "cmn";
            return null;
        }

        /// <summary>
        /// This gives at most one voice, named by its espeak-ng language code such as "ja", whereas
        /// System.Speech gives every installed voice of the culture under its full voice name.
        /// </summary>
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices(CultureInfo culture)
        {
            List<InstalledVoice> voices = new List<InstalledVoice>();
            string voice = VoiceFor(culture);
            if (voice != null)
                voices.Add(new InstalledVoice(new VoiceInfo(voice)));
            return voices.AsReadOnly();
        }

        public void SelectVoice(string name)
        {
            if (!Languages().Contains(name))
                throw new ArgumentException("No such voice: " + name);
            m_voice = name;
        }

        /// <summary>The applets give Windows paths; espeak-ng gets them with this system's separator.</summary>
        public void SetOutputToWaveFile(string path)
        {
            m_waveFile = path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        public void SetOutputToNull()
        {
            m_waveFile = null;
        }

        /// <summary>Words per minute for espeak-ng: 175 at rate 0, three times as fast at 10.</summary>
        internal static int WordsPerMinute(int rate)
        {
            return (int)Math.Round(175 * Math.Pow(3, Math.Max(-10, Math.Min(10, rate)) / 10.0));
        }

        /// <summary>
        /// Each call starts its own espeak-ng process at once instead of queuing behind a prompt
        /// that is still speaking, as System.Speech does. Only the latest process is kept for State
        /// and SpeakAsyncCancelAll.
        /// </summary>
        public Prompt SpeakAsync(string textToSpeak)
        {
            Prompt prompt = new Prompt(textToSpeak);
            ProcessStartInfo info = new ProcessStartInfo(c_espeak);
            info.Arguments = string.Format("-b 1 -s {0} -a {1}{2}{3}", WordsPerMinute(Rate), Volume,
                m_voice == null ? "" : " -v " + m_voice,
                m_waveFile == null ? " -q" : " -w \"" + m_waveFile + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            Process process = new Process();
            process.StartInfo = info;
            process.EnableRaisingEvents = true;
            process.Exited += delegate
            {
                bool cancelled = process.ExitCode != 0;
                EventHandler<SpeakCompletedEventArgs> handler = SpeakCompleted;
                if (handler != null)
                    handler(this, new SpeakCompletedEventArgs(null, cancelled));
            };
            m_paused = false;
            m_process = process;
            process.Start();
            byte[] text = new System.Text.UTF8Encoding(false).GetBytes(textToSpeak);
            process.StandardInput.BaseStream.Write(text, 0, text.Length);
            process.StandardInput.Close();
            return prompt;
        }

        public void Pause()
        {
            // Only the flag that State reports changes here. espeak-ng goes on speaking, whereas
            // System.Speech halts output until it is resumed.
            m_paused = true;
        }

        public void SpeakAsyncCancelAll()
        {
            Process process = m_process;
            m_process = null;
            try
            {
                if (process != null && !process.HasExited)
                    process.Kill();
            }
            catch (InvalidOperationException)
            {
                // It ended on its own meanwhile.
            }
        }

        public void Dispose()
        {
            SpeakAsyncCancelAll();
        }
    }
}
