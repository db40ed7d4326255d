/*
 * Hooks a form's window procedure through NativeWindow to enforce a minimum tracking size while
 * the window is resized. On WM_GETMINMAXINFO it either applies the fixed minimum width and height
 * given to the constructor, or computes one edge from a control's position in the StructPointer
 * entry selected by WhichIndex. The result is written back into the message's MINMAXINFO, and
 * every other message goes to base.WndProc unchanged.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using static FavoSpeechLib.FavoSpeechLibInfo;

namespace FavoSpeechLib.Original
{
  public class MySubClassing : NativeWindow
  {
    enum WindowMessage : int
    {
      WM_COMMAND = 0x0111,
      WM_GETMINMAXINFO = 0x0024
    }

    private StructPointer _mypointlist;

    private IntPtr MyhWnd;
    private int _MinWidthDefault;
    private int _MinHeightDefault;

    public MySubClassing(Form f, ref StructPointer pointlist, int minWidth, int minHeight)
    {
      // AssignHandle routes the form's messages through WndProc; reading f.Handle creates the
      // handle if it does not exist yet.
      AssignHandle(f.Handle);

      _mypointlist = pointlist;
      MyhWnd = f.Handle;
      _MinWidthDefault = minWidth;
      _MinHeightDefault = minHeight;
    }

    protected override void WndProc(ref Message m)
    {
      switch (m.Msg)
      {
        case (int)WindowMessage.WM_COMMAND:
          break;
        case (int)WindowMessage.WM_GETMINMAXINFO:
          // WhichIndex -1 uses the fixed minimums, but only when both are non-zero; otherwise the
          // message is passed on unchanged.
          if ((_mypointlist.WhichIndex == -1) && (_MinWidthDefault != 0) && (_MinHeightDefault != 0))
          {
            MINMAXINFO MyMMInfo = (MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(MINMAXINFO));
            MyMMInfo.ptMinTrackSize.x = _MinWidthDefault;
            MyMMInfo.ptMinTrackSize.y = _MinHeightDefault;
            Marshal.StructureToPtr(MyMMInfo, m.LParam, false);
            m.Result = new IntPtr(0);
            return;
          }
          if (_mypointlist.WhichIndex == -1) break;
          // The entry is taken at twice WhichIndex. When Tbl[0] is not -1, the minimum width is
          // the right edge of Control[0] plus Tbl[1]: X 100, width 200 and Tbl[1] 20 give 320,
          // raised to the default width if smaller.
          ctrlinfo cinfo = _mypointlist.Points[(_mypointlist.WhichIndex * 2)];
          int[] tbls = cinfo.Tbl;
          RECT rect = new RECT();
          if (tbls[0] != -1)
          {
            int ndiff = _MinWidthDefault;
            if (cinfo.Control[0] != null)
            {
              Control ctrl = cinfo.Control[0];
              rect.left = ctrl.Location.X;
              rect.right = rect.left + ctrl.Width;
              ndiff = rect.right + tbls[1];
            }
            if (ndiff < _MinWidthDefault) ndiff = _MinWidthDefault;
            MINMAXINFO MyMMInfo = (MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(MINMAXINFO));
            MyMMInfo.ptMinTrackSize.x = ndiff;
            if (_MinHeightDefault != 0) MyMMInfo.ptMinTrackSize.y = _MinHeightDefault;
            Marshal.StructureToPtr(MyMMInfo, m.LParam, false);
            m.Result = new IntPtr(0);
            break;
          }

          // Otherwise, when Control[2] is null and Tbl[2] is -1, the minimum height is the bottom
          // of Control[3] minus Tbl[3]: Y 50, height 100 and Tbl[3] 10 give 140. Unlike the fixed
          // branch, these branches break, so base.WndProc still runs.
          if (cinfo.Control[2] == null && tbls[2] == -1)
          {
            int ndiff = _MinHeightDefault;
            if (cinfo.Control[3] != null)
            {
              Control ctrl = cinfo.Control[3];
              rect.bottom = ctrl.Location.Y + ctrl.Height;
              ndiff = rect.bottom - tbls[3];
            }
            if (ndiff < _MinHeightDefault) ndiff = _MinHeightDefault;
            MINMAXINFO MyMMInfo = (MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(MINMAXINFO));
            if (_MinWidthDefault != 0) MyMMInfo.ptMinTrackSize.x = _MinWidthDefault;
            MyMMInfo.ptMinTrackSize.y = ndiff;
            Marshal.StructureToPtr(MyMMInfo, m.LParam, false);
            m.Result = new IntPtr(0);
            break;
          }
          break;
      }
      base.WndProc(ref m);
    }
  }
}
