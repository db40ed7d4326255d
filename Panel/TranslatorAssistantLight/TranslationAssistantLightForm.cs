namespace Panel.TranslatorAssistantLight
{
    /// <summary>
    /// The touch translation panel: shows the sentence the add-in sends and its translation.
    /// </summary>
    public class TranslationAssistantLightForm : TouchPanelForm
    {
        protected override string Process(string text)
        {
            return fXlateHelper.SyncTranslate(text);
        }
    }
}
