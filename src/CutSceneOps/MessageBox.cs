/*
 * Shows a text box and holds the cutscene until the menu accept input comes, then hides the box.
 */
namespace CutSceneOps
{
    /// <summary>
    /// Shows a message with a button icon until Accept.
    /// </summary>
    public class MessageBox : ICutSceneOp
    {
        public enum eLocalise
        {
            /// <summary>
            /// The text is a Localisation key, and an unknown key is shown as the key itself.
            /// </summary>
            Localise,
            AsWritten
        }

        private readonly string _text;
        private readonly eLocalise _localise;
        private readonly eControlIcon _icon;

        public MessageBox(string text, eLocalise localise, eControlIcon icon)
        {
            _text = text;
            _localise = localise;
            _icon = icon;
        }

        public void Begin()
        {
            MainScript.Main.Menus.MessageBox.Show(_localise == eLocalise.Localise ? Localisation.Get(_text) : _text, _icon);
        }

        public bool Update(float dt)
        {
            // This returns false each frame until accept is read, so the step keeps the cutscene
            // waiting here.
            if (!MainScript.Main.Controller.MenuAccept)
            {
                return false;
            }
            MainScript.Main.Menus.MessageBox.Hide();
            return true;
        }
    }
}
