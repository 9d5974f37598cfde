// Stand-in for the outside control library Welvirel.Controls, which no package registry serves.
// It is the same library under another name: its DoubleTextBox behaves as Gajda.Controls.DoubleTextBox.
namespace Welvirel.Controls
{
    public class DoubleTextBox : Gajda.Controls.DoubleTextBox
    {
    }

    /// <summary>
    /// Plain text box.
    /// </summary>
    public class WelvirelTextBox : System.Windows.Forms.TextBox
    {
    }
}
