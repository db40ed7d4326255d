// Stand-in for the spreadsheet add-in's helper (ExcelHelper.AddinExcelHelper). There is no
// spreadsheet here, so no cell is under the point and the word is empty.
namespace ExcelHelper
{
    public class AddinExcelHelper
    {
        public string GetTouchWord(int lookup, int x, int y)
        {
            return string.Empty;
        }
    }
}
