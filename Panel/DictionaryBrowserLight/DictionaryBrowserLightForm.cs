namespace Panel.DictionaryBrowserLight
{
    /// <summary>
    /// The touch lookup panel: shows the word the add-in sends and what the engine gives for it.
    /// </summary>
    public class DictionaryBrowserLightForm : TouchPanelForm
    {
        protected override string Process(string text)
        {
            return fXlateHelper.SyncTranslateForWord(text);
        }
    }
}
