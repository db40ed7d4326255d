/*
 * Types for minimum-size handling and Win32 interop. Two classes record which controls and margins
 * to measure, with -1 meaning the default minimum. Three structs copy native layouts field for
 * field.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FavoSpeechLib.Original
{
    /// <summary>
    /// 最小サイズの計算に使うコントロールの一覧。WhichIndex が -1 のときは既定の最小サイズを使う。
    /// </summary>
    public class StructPointer
    {
        public int WhichIndex = -1;
        public ctrlinfo[] Points;
    }

    /// <summary>
    /// 最小サイズの基準にするコントロールと、その余白（Tbl）
    /// </summary>
    public class ctrlinfo
    {
        public Control[] Control = new Control[4];
        public int[] Tbl = new int[4];
    }

    /// <summary>
    /// Sequential layout keeps the fields in declared order so they line up with native memory;
    /// MINMAXINFO's five POINTs must stay in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MINMAXINFO
    {
        public POINT ptReserved;
        public POINT ptMaxSize;
        public POINT ptMaxPosition;
        public POINT ptMinTrackSize;
        public POINT ptMaxTrackSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
