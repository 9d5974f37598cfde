// Stand-in for the outside control library Gajda.Controls, which no package registry serves.
// Written from its callers in src/: only the members they use.
using System;
using System.Globalization;
using System.Windows.Forms;
using NORRONEX.Solvitra;

namespace Gajda.Controls
{
    /// <summary>
    /// Text box holding a double. Value is shown as text through Constants.Separators.FormatProvider.
    /// ValueChanged is raised when the user changes the text to a number within Minimum..Maximum,
    /// never when code sets Value; other text leaves Value as it was.
    /// </summary>
    public class DoubleTextBox : TextBox
    {
        private double _value;
        private bool _settingValue;

        public event EventHandler ValueChanged;

        public double Minimum { get; set; } = double.NegativeInfinity;

        public double Maximum { get; set; } = double.PositiveInfinity;

        public double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _settingValue = true;
                Text = Convert.ToString(value, Constants.Separators.FormatProvider);
                _settingValue = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            double typed;
            string text = Text.Replace(Constants.Separators.BadDecimalSeparator, Constants.Separators.DecimalSeparator);
            if (_settingValue || !double.TryParse(text, NumberStyles.Float, Constants.Separators.FormatProvider, out typed)
                || typed < Minimum || typed > Maximum)
            {
                return;
            }
            _value = typed;
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Plain text box.
    /// </summary>
    public class GajdaTextBox : TextBox
    {
    }
}
