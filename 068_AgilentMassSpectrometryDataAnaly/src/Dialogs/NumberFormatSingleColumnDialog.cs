/*
 * Passes a single column's pattern, precision and their defaults through to an embedded
 * NumberFormatSingleColumnControl. The caller commits changes by handling Apply, which both the
 * Apply and OK buttons raise with a CancelEventArgs; OK closes the dialog only if no handler
 * cancels. When formats are locked, editing and every button except Cancel are disabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public partial class NumberFormatSingleColumnDialog : Form
    {
        /// <summary>
        /// Key for the Apply handlers in the form's Events list.
        /// </summary>
        private const string EvtApply = "Apply";

        public NumberFormatSingleColumnDialog()
        {
            this.InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Checked on show, so the lock holds no matter which properties the caller set
            // beforehand.
            if( UIConfiguration.LockNumberFormats )
            {
                m_formatControl.Enabled = false;
                m_buttonApply.Enabled = false;
                m_buttonOk.Enabled = false;
                m_buttonDefault.Enabled = false;
            }
        }

        public NumberFormatPattern? FormatPattern
        {
            get { return m_formatControl.FormatPattern; }
            set { m_formatControl.FormatPattern = value; }
        }

        public int? Precision
        {
            get { return m_formatControl.Precision; }
            set { m_formatControl.Precision = value; }
        }

        public NumberFormatPattern? DefaultFormatPattern
        {
            get { return m_formatControl.DefaultFormatPattern; }
            set { m_formatControl.DefaultFormatPattern = value; }
        }

        public int? DefaultPrecision
        {
            get { return m_formatControl.DefaultPrecision; }
            set { m_formatControl.DefaultPrecision = value; }
        }

        public event CancelEventHandler Apply
        {
            add { this.Events.AddHandler(EvtApply, value); }
            remove { this.Events.RemoveHandler(EvtApply, value); }
        }

        private void OnApply(CancelEventArgs e)
        {
            var evt = this.Events[EvtApply];
            if (null != evt)
            {
                // DynamicInvoke calls each subscribed handler in turn with the same args, so any
                // handler can set Cancel; a handler's exception comes back wrapped in
                // TargetInvocationException.
                evt.DynamicInvoke(new object[] { this, e });
            }
        }

        private void ButtonDefault_Click(object sender, EventArgs e)
        {
            // Changes only the control; nothing is reported until Apply or OK.
            m_formatControl.SetDefault();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            var args = new CancelEventArgs();
            this.OnApply( args );

            if (false == args.Cancel)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void ButtonApply_Click(object sender, EventArgs e)
        {
            var args = new CancelEventArgs();
            // Cancel is ignored here: the dialog stays open either way.
            this.OnApply( args );
        }
    }
}
