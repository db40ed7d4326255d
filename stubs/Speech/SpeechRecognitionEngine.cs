// Stand-in for Windows speech recognition (System.Speech.Recognition), which Mono does not have:
// a machine with no recognizer installed.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

namespace System.Speech.Recognition
{
    public class RecognizerInfo
    {
        public CultureInfo Culture { get; private set; }
    }

    public class RecognitionResult
    {
        public string Text { get; private set; }
    }

    public class SpeechRecognizedEventArgs : EventArgs
    {
        public RecognitionResult Result { get; private set; }
    }

    public class SpeechRecognitionRejectedEventArgs : EventArgs
    {
        public RecognitionResult Result { get; private set; }
    }

    public class SpeechRecognitionEngine : IDisposable
    {
        public event EventHandler<SpeechRecognizedEventArgs> SpeechRecognized;
        public event EventHandler<SpeechRecognitionRejectedEventArgs> SpeechRecognitionRejected;

        public static ReadOnlyCollection<RecognizerInfo> InstalledRecognizers()
        {
            return new List<RecognizerInfo>().AsReadOnly();
        }

        public SpeechRecognitionEngine(RecognizerInfo recognizerInfo)
        {
            // This constructor always throws, even for a valid RecognizerInfo, whereas
            // System.Speech builds an engine for the recognizer it is given.
            throw new ArgumentException("No recognizer is installed.");
        }

        public void SetInputToDefaultAudioDevice()
        {
            throw new InvalidOperationException("No audio input device.");
        }

        public void Dispose()
        {
        }
    }
}
