/*
 * Drives Windows Forms screens from tests through reflection: Field reads a member by name,
 * including private designer controls, and Type, Click and Choose build on it to set text, raise a
 * button's click and pick an analysis. Log and Printed read the log label back, and Printed parses
 * the last tensor printed under a heading. The assembly attribute makes the tests run one at a
 * time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORRONEX.Solvitra.Tests
{
    // Reaches a screen's designer controls and raises their events as a user's clicks and typing do.
    static class Screen
    {
        /// <summary>
        /// Instance members of either visibility, so that private designer fields and the protected
        /// OnClick are found.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Members).GetValue(owner);
        }

        public static T Property<T>(object owner, string name)
        {
            // GetProperty without flags finds only public properties.
            return (T)owner.GetType().GetProperty(name).GetValue(owner);
        }

        public static void Type(object owner, string box, object text)
        {
            // The text is written in the invariant culture, so a number such as 0.3 always has a
            // dot.
            Field<TextBox>(owner, box).Text = Convert.ToString(text, CultureInfo.InvariantCulture);
        }

        public static void Click(object owner, string button)
        {
            // Invoking the protected OnClick runs the button's Click handlers without a visible
            // form.
            typeof(Button).GetMethod("OnClick", Members).Invoke(Field<Button>(owner, button), new object[] { EventArgs.Empty });
        }

        public static void Choose(object owner, int method)
        {
            Field<ComboBox>(owner, "cbAnalysis").SelectedIndex = method;
        }

        public static string Log(object screen)
        {
            return Field<LogLabel>(screen, "logLabel").Text;
        }

        // the rows of the tensor printed last under the heading
        public static double[][] Printed(object screen, string heading)
        {
            string[] lines = Log(screen).Split(new[] { "\r\n" }, StringSplitOptions.None);
            // LastIndexOf returns -1 when the heading is missing, which makes start 0 and fails
            // the assertion; a later printing wins over earlier ones.
            int start = Array.LastIndexOf(lines, heading) + 1;
            Assert.True(start > 0, heading + " is not in the log: " + Log(screen));
            // Rows run up to the first empty line, and each one is split on tabs and parsed in the
            // current culture.
            return lines.Skip(start).TakeWhile(line => line.Length > 0)
                .Select(line => line.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(value => double.Parse(value, CultureInfo.CurrentCulture)).ToArray()).ToArray();
        }
    }
}
