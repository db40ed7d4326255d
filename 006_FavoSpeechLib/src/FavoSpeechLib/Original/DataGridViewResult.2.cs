using System.Windows.Forms;
using FavoSpeechLibInfo;

namespace FavoSpeechLib.Original
{
  /// <summary>
  /// The column index constants must match the designer's column order: check box 1, source 3,
  /// target 4, registered date 5, speech date 6, count 7.
  /// </summary>
  public class DataGridViewResult : DataGridView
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

    public DataGridViewResult()
		{

		}

    public void SetRowCount(int rowcount)
    {
      this.RowCount = rowcount;
    }
    /// <summary>
    /// データグリッドビューを再生リストを入れる
    /// </summary>
    /// <param name="reginfo"></param>
    public void SetRegList(System.Collections.Generic.List<RegInfo> reginfo)
    {
      // Walks a fixed number of parents, so what the cast reaches depends on how the designer
      // nests the grid. ClearCheck uses the value stored here, so SetRegList must run before it.
      fParentDlg = (FavoSpeechForm)this.Parent.Parent.Parent.Parent.Parent;
      // Font name and size come from the CurrentUser Control Panel\Desktop values, defaulting to
      // MS UI Gothic 14 pt.
      this.DefaultCellStyle.Font = new System.Drawing.Font(FavoSpeechRegHelper.getInstance().GetRegistryNameValue(true, "Control Panel\\Desktop", "UPDetailFont", "MS UI Gothic"), (float)FavoSpeechRegHelper.getInstance().GetRegistryNameValue(true, "Control Panel\\Desktop", "UPDetailFontSize", 14), System.Drawing.GraphicsUnit.Point);

      foreach (RegInfo reg in reginfo)
      {
        DataGridViewRow row = new DataGridViewRow();

        row.CreateCells(this);
        // "1" and "0" are the check box column's TrueValue and FalseValue.
        row.Cells[constIndexCheck].Value = reg._bCheckBox ? "1" : "0";

        //データグリットビューに取得した文字コード指定して格納
        row.Cells[constIndexSource].Value = TAConfig.getInstance().GetStringFromCode(reg._sSource);
        row.Cells[constIndexTarget].Value = TAConfig.getInstance().GetStringFromCode(reg._sTarget);

        row.Cells[constIndexRegDate].Value = reg._sRegDate;
        row.Cells[constIndexSpeechDate].Value = reg._sSpeechDate;
        row.Cells[constIndexSpeechCnt].Value = reg._nSpeechCount;

        this.Rows.Add(row);
      }
    }

    /// <summary>
    /// チェックリストをクリア
    /// </summary>
    public void ClearCheck()
    {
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
