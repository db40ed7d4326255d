/*
 * DataGridViewResult variant that turns on double buffering in its constructor to cut repaint
 * flicker.
 */
using FavoSpeechLib.Original;

namespace FavoSpeechLibOriginal
{
    public class DataGridViewNoFlickerResult : DataGridViewResult
    {
        public DataGridViewNoFlickerResult()
        {
            this.DoubleBuffered = true;
        }
    }
}
