/*
 * Entry class exposed to COM under a fixed GUID, with no generated class interface, that
 * implements the applet interface so a host can send it commands. SetCommandParam creates one
 * FavoSpeechForm on its first call and keeps it for later calls. It then splits the command text
 * into a source and a target and opens the source/target editor modally, with that form as owner
 * and as the holder of the category list.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DalleTia.Interfaces;
using FavoSpeechLib;

namespace FavoSpeech
{
    [GuidAttribute("834CEDE9-3D62-4C78-9CFC-DCE42A328A0F")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FavoSpeechClass : IKoryaAppletInterface
    {
        private FavoSpeechForm m_favoSpeechForm = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FavoSpeechClass()
        {

            //「お気に入り登録リスト」フォームが表示されているなら、画面の左上に表示されている閉じるボタンは無効状態
            //非表示状態で無かったら
            if (m_favoSpeechForm != null && !this.m_favoSpeechForm.IsDisposed)
            {
                m_favoSpeechForm.ControlBox = false;                             //フォーム上部のコントロールボックス（最大化・最小化・閉じるボタン）

                m_favoSpeechForm.FormClosing += new FormClosingEventHandler(dic_FormClosing);
            }

        }

        private void dic_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_favoSpeechForm.ControlBox = true;
        }

        #region IKoryaAppletInterface メンバ
        /// <summary>
        /// アプレットにコマンドを送る場合に呼ばれる
        /// </summary>
        /// <param name="lCommand"></param>
        /// <param name="strCommand"></param>
        /// <param name="strLanguagePair"></param>
        /// <param name="strStyleName"></param>
        public void SetCommandParam(int lCommand, string strCommand, string strLanguagePair, string strStyleName)
        {
            // The form is created once and reused, so every editor opened from here shares the
            // same owner and the same m_FavoInfos list.
            if (m_favoSpeechForm == null)
            {
                //音声合成を開始します。
                m_favoSpeechForm = new FavoSpeechForm();
            }

            // お気に入りエディター呼び出し
            string[] desc = { "＄LV＄" };
            String[] result = strCommand.Split(desc, System.StringSplitOptions.None);

            // Only a command with exactly one marker yields two parts and opens the editor; text
            // with no marker or several markers does nothing.
            if (result.Length == 2)
            {
                EditSourceTargetForm editst = new EditSourceTargetForm(this.m_favoSpeechForm, "", result[0], result[1], strLanguagePair, "", "", "", -1, 0, 1, false, m_favoSpeechForm.m_FavoInfos);
                editst.ShowDialog(this.m_favoSpeechForm);
                editst.Dispose();
            }

        }

        #endregion
    }
}
