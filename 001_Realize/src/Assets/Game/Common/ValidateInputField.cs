namespace Assets.Game.Common
{
    /// <summary>
    /// InputField.onValidateInput handler: characters the font cannot show (emoji halves, control codes) are dropped.
    /// </summary>
    public static class ValidateInputField
    {
        public static char ValidateInput(string text, int charIndex, char addedChar)
        {
            if (char.IsSurrogate(addedChar) || char.IsControl(addedChar)) return '\0';
            return addedChar;
        }
    }
}
