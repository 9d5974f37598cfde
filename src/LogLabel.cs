/*
 * Acts as a read-only, multi-line, non-wrapping text box that serves as an ILog sink. Each write
 * appends text, moves the caret to the end and scrolls there, so the newest output stays in view.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NORRONEX.Solvitra
{
    //Control to put some text information at the page
    public class LogLabel : TextBox, ILog
    {
        public LogLabel()
        {
            ReadOnly = true;

            BackColor = Color.White;
            Text = "";
            Multiline = true;
            WordWrap = false;
            BorderStyle = BorderStyle.FixedSingle;
            ScrollBars = ScrollBars.Both;
        }

        public void Write(string text)
        {
            AppendText(text);
            SelectionStart = Text.Length;
            ScrollToCaret();
        }

        public void WriteLine(string line)
        {
            // Ends lines with "\r\n" so the text box breaks them.
            AppendText(line + "\r\n");
            SelectionStart = Text.Length;
            ScrollToCaret();
        }

        public void WriteLine()
        {
            AppendText("\r\n");
            SelectionStart = Text.Length;
            ScrollToCaret();
        }
    }
}
