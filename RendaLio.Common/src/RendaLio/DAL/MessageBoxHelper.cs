/*
 * Shows localized message boxes. Each method looks up textName in AppGlobalVariable.Language,
 * falls back to textName itself when the lookup returns null or empty, fills {0}, {1}, … from
 * dynamicText, and uses the "AppName" text as the caption. Language must be assigned before any
 * call.
 */
using System.Windows.Forms;

namespace RendaLio.DAL
{
    public static class MessageBoxHelper
    {
        public static void ShowInformation(IWin32Window owner, string textName, params string[] dynamicText)
        {
            string textValue = AppGlobalVariable.Language.FindText(textName);

            if (string.IsNullOrEmpty(textValue))
                textValue = textName;

            // string.Format throws FormatException when the text has more placeholders than
            // arguments given; e.g. "Delete {0}?" with "card 3" shows "Delete card 3?".
            MessageBox.Show(owner, string.Format(textValue, dynamicText), AppGlobalVariable.Language.FindText("AppName"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        public static void ShowError(IWin32Window owner, string textName, params string[] dynamicText)
        {
            string textValue = AppGlobalVariable.Language.FindText(textName);

            if (string.IsNullOrEmpty(textValue))
                textValue = textName;

            MessageBox.Show(owner, string.Format(textValue, dynamicText), AppGlobalVariable.Language.FindText("AppName"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(IWin32Window owner, string textName, params string[] dynamicText)
        {
            string textValue = AppGlobalVariable.Language.FindText(textName);

            if (string.IsNullOrEmpty(textValue))
                textValue = textName;

            // Returns Yes or No, with Yes as the default button.
            return MessageBox.Show(owner, string.Format(textValue, dynamicText), AppGlobalVariable.Language.FindText("AppName"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

        }
    }
}
