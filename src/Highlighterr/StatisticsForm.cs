/*
 * Shows live statistics for one Intellisenser in a small window, and SetIntellisenser must be
 * called after construction. That call fills the labels, copies the existing error log into the
 * text box, then subscribes to new log items. New items are appended to the same StringBuilder, so
 * the box keeps showing the full log. The designer's 500 ms timer and the Refresh button re-read
 * the counters, the checkbox turns the timer on or off, and closing the form removes the
 * subscription.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Highlighterr
{
    public partial class StatisticsForm : Form
    {
        StringBuilder _StringBuilder = new StringBuilder();
        StringBuilder _ErrorStringBuilder = new StringBuilder();
        private Intellisenser _Intellisenser;
        /// <summary>
        /// Keeps the delegate so that the same instance can be removed again on close.
        /// </summary>
        private Intellisenser.IntellisenserLogItemAdded _LogItemAddedHandler = null;

        public StatisticsForm()
        {
            InitializeComponent();
        }

        public void SetIntellisenser(Intellisenser i)
        {
            _Intellisenser = i;
            UpdateIntellisenserStats();
            foreach (var error in _Intellisenser.ErrorLog)
            {
                _ErrorStringBuilder.Append(error);
                _ErrorStringBuilder.Append("\r\n\r\n"); // split entries with empty space between lines
            }
            ErrorLogTextBox.Text = _ErrorStringBuilder.ToString();

            _LogItemAddedHandler = new Intellisenser.IntellisenserLogItemAdded(Intellisenser_OnLogItemAdded);
            _Intellisenser.OnLogItemAdded += _LogItemAddedHandler;
        }

        private void UpdateIntellisenserStats()
        {
            // The timer ticks from construction, so until SetIntellisenser runs this field is null
            // and the placeholder text is shown.
            if (_Intellisenser != null)
            {
                _StringBuilder.Clear();
                _StringBuilder.AppendFormat("SDF: {0}, {1} words loaded", _Intellisenser.SDFFileName, _Intellisenser.TotalItemsInDictionary);
                SDFLabel.Text = _StringBuilder.ToString();

                _StringBuilder.Clear();
                _StringBuilder.AppendFormat("Words parsed: {0}", _Intellisenser.WordsParsed);
                WordsParsedLabel.Text = _StringBuilder.ToString();
            }
            else
            {
                SDFLabel.Text = "SDF: not loaded";
                WordsParsedLabel.Text = "Words parsed: 0";
            }
        }

        private void Intellisenser_OnLogItemAdded(string error)
        {
            _ErrorStringBuilder.Append(error);
            _ErrorStringBuilder.Append("\r\n\r\n"); // split entries with empty space between lines
            ErrorLogTextBox.Text = _ErrorStringBuilder.ToString();
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            UpdateIntellisenserStats();
        }

        private void AutoRefreshCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTimer.Enabled = AutoRefreshCheckBox.Checked;
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            UpdateIntellisenserStats();
        }

        private void StatisticsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this removal the Intellisenser would keep a reference to the closed form and
            // go on calling its handler.
            if (_LogItemAddedHandler != null)
            {
                _Intellisenser.OnLogItemAdded -= _LogItemAddedHandler;
            }
        }
    }
}
