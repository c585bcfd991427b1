/*
 * User control wrapping a 0 to 100 track bar with a label on its right; each change of the bar
 * updates the label and raises this control's ValueChanged with the control as sender.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Controls
{
    /// <summary>
    /// A slider with its value shown beside it (智能组价's tolerance level).
    /// </summary>
    public class UCTrackBar : UserControl
    {
        private readonly TrackBar _trackBar;
        private readonly Label _label;

        public UCTrackBar()
        {
            _trackBar = new TrackBar { Dock = DockStyle.Fill, Minimum = 0, Maximum = 100, TickStyle = TickStyle.None };
            _label = new Label { Dock = DockStyle.Right, Width = 40, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            _trackBar.ValueChanged += (s, e) =>
            {
                _label.Text = _trackBar.Value.ToString();
                ValueChanged?.Invoke(this, e);
            };
            Controls.Add(_trackBar);
            Controls.Add(_label);
            Height = 30;
            // No value is set while the control is built, so the handler has not run yet and the
            // label gets its first text here.
            _label.Text = _trackBar.Value.ToString();
        }

        public event EventHandler ValueChanged;

        public int Value
        {
            get { return _trackBar.Value; }
            // Out-of-range values are clamped instead of rejected: 150 sets 100 and -5 sets 0.
            set { _trackBar.Value = Math.Max(_trackBar.Minimum, Math.Min(_trackBar.Maximum, value)); }
        }
    }
}
