// Stand-in for NAudio's Media Foundation classes (NAudio.Wave.MediaFoundationReader,
// MediaFoundationEncoder, NAudio.MediaFoundation.AudioSubtypes), which need Windows. The WAV is
// read with NAudio.Core's WaveFileReader and encoded to MP3 by Debian's lame.
using System;
using System.Diagnostics;
using System.IO;
using NAudio.MediaFoundation;

namespace NAudio.MediaFoundation
{
    public static class AudioSubtypes
    {
        public static readonly Guid MFAudioFormat_MP3 = new Guid("00000055-0000-0010-8000-00aa00389b71");
    }

    public class MediaType
    {
        internal MediaType(int bitRate)
        {
            AverageBytesPerSecond = bitRate / 8;
        }

        public int AverageBytesPerSecond { get; private set; }
    }
}

namespace NAudio.Wave
{
    public class MediaFoundationReader : WaveFileReader
    {
        public MediaFoundationReader(string file) : base(file.Replace('\\', Path.DirectorySeparatorChar))
        {
        }
    }

    public class MediaFoundationEncoder : IDisposable
    {
        /// <summary>The bit rates (kbit/s) of MPEG-2 layer III, which lame writes for speech rates.</summary>
        private static readonly int[] s_bitRates = { 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };
        private readonly MediaType m_mediaType;

        public MediaFoundationEncoder(MediaType mediaType)
        {
            m_mediaType = mediaType;
        }

        /// <summary>
        /// As Media Foundation does, takes the output type whose bit rate is closest to the one
        /// desired; null when the subtype cannot be written.
        /// </summary>
        public static MediaType SelectMediaType(Guid audioSubtype, WaveFormat inputFormat, int desiredBitRate)
        {
            if (audioSubtype != AudioSubtypes.MFAudioFormat_MP3)
                return null;
            int best = s_bitRates[0];
            foreach (int kbps in s_bitRates)
            {
                if (Math.Abs(kbps * 1000 - desiredBitRate) < Math.Abs(best * 1000 - desiredBitRate))
                    best = kbps;
            }
            return new MediaType(best * 1000);
        }

        /// <summary>Writes the reader's 16-bit PCM through lame into outputFile.</summary>
        public void Encode(string outputFile, IWaveProvider inputProvider)
        {
            WaveFormat format = inputProvider.WaveFormat;
            ProcessStartInfo info = new ProcessStartInfo("lame");
            info.Arguments = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "--quiet -r -s {0} --bitwidth {1} -m {2} -b {3} - \"{4}\"",
                format.SampleRate / 1000.0, format.BitsPerSample, format.Channels == 1 ? "m" : "s",
                m_mediaType.AverageBytesPerSecond * 8 / 1000, outputFile.Replace('\\', Path.DirectorySeparatorChar));
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            using (Process process = Process.Start(info))
            {
                byte[] buffer = new byte[format.AverageBytesPerSecond];
                int read;
                Stream input = process.StandardInput.BaseStream;
                while ((read = inputProvider.Read(buffer, 0, buffer.Length)) > 0)
                    input.Write(buffer, 0, read);
                input.Close();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new IOException("lame failed for " + outputFile);
            }
        }

        public void Dispose()
        {
        }
    }
}
