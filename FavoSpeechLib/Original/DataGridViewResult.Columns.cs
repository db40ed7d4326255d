using System.Windows.Forms;
using static FavoSpeechLib.FavoSpeechLibInfo;

namespace FavoSpeechLib.Original
{
  /// <summary>
  /// The column index constants must match the designer's column order: check box 1, source 3,
  /// target 4, registered date 5, speech date 6, count 7.
  /// </summary>
  public partial class DataGridViewResult : DataGridView
  {
    private FavoSpeechForm fParentDlg;
    /// <summary>
    /// 選択列
    /// </summary>
    private const int constIndexCheck = 1;
    /// <summary>
    /// 原文指標
    /// </summary>
    private const int constIndexSource = 3;
    /// <summary>
    /// 訳文指標
    /// </summary>
    private const int constIndexTarget = 4;
    /// <summary>
    /// 登録日指標
    /// </summary>
    private const int constIndexRegDate = 5;
    /// <summary>
    /// 発音日指標
    /// </summary>
    private const int constIndexSpeechDate = 6;
    /// <summary>
    /// 再生数指標
    /// </summary>
    private const int constIndexSpeechCnt = 7;

    /// <summary>
    /// チェックリストをクリア
    /// </summary>
    public void ClearCheck()
    {
      // The grid sits inside the applet window, which holds the rows and the select-all toggle.
      fParentDlg = (FavoSpeechForm)FindForm();
      // Resets the select-all toggle so the next header click checks every row.
      if (fParentDlg.m_bSelectAllCheck)
      {
        fParentDlg.m_bSelectAllCheck = false;
      }
      foreach (RegInfo regInfo in fParentDlg.m_RegInfos)
      {
        regInfo._bCheckBox = false;
      }
      this.Refresh();
    }
  }
}
