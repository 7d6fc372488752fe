/*
 * A button that can't take focus, so clicks leave keyboard focus unchanged.
 */
namespace DosismessgeraetFormsApp
{
    public class NoFocusButton : System.Windows.Forms.Button
    {
        public NoFocusButton()
            : base()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
        }
    }
}
