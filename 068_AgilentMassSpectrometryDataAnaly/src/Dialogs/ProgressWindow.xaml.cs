/*
 * Runs a caller-supplied job on a BackgroundWorker behind a modal WPF progress dialog, which
 * closes itself when the job ends. Callers attach DoWork and optionally ProgressChanged,
 * RunWorkerCompleted or Cancel handlers, set the display properties, then show the window. The
 * Loaded handler hides the system menu and starts the worker. Display properties go through a
 * nested view model bound as DataContext, so the bindings update. On completion, DialogResult is
 * false with the error kept in Exception, or true otherwise.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows; 
using System.Windows.Controls;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public partial class ProgressWindow : Window
    {
        const string CatVerbose = "[VERBOSE] ProgressWindowWPF";

        class ViewModel : NotifyPropertyBase
        {
            string m_title = "";

            string m_message;

            bool m_canCancel;

            bool m_isIndeterminate;

            double m_minimum;

            double m_maximum = 100;

            double m_value;

            public string Title { get { return m_title; } set { m_title = value; OnPropertyChanged("Title"); } }

            public string Message { get { return m_message; } set { m_message = value; OnPropertyChanged("Message"); } }

            /// <summary>
            /// Also raises the change for CancelButtonVisibility, which is computed from
            /// m_canCancel and has no setter of its own. Without this, the button would not show or
            /// hide when CanCancel changes.
            /// </summary>
            public bool CanCancel { get { return m_canCancel; } set { m_canCancel = value; OnPropertyChanged("CanCancel"); OnPropertyChanged("CancelButtonVisibility"); } }

            public Visibility CancelButtonVisibility { get { return (m_canCancel ? Visibility.Visible : Visibility.Collapsed); }}

            public bool IsIndeterminate { get { return m_isIndeterminate; } set { m_isIndeterminate = value; OnPropertyChanged("IsIndeterminate"); } }

            public double Minimum { get { return m_minimum; } set { m_minimum = value; OnPropertyChanged("Minimum"); } }

            public double Maximum { get { return m_maximum; } set { m_maximum = value; OnPropertyChanged("Maximum"); } }

            public double Value { get { return m_value; } set { m_value = value; OnPropertyChanged("Value"); } }
        }

        BackgroundWorker m_worker;

        ViewModel m_viewModel;

        EventHandler m_ehCancel;

        System.Exception m_exception;

        bool m_cancelled;

        public ProgressWindow()
        {
            m_viewModel = new ViewModel();
            this.DataContext = m_viewModel;
            InitializeComponent();

            m_worker = new BackgroundWorker();
            // Subscribed in the constructor, so this handler runs before any handlers callers add
            // through the RunWorkerCompleted event.
            m_worker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

            this.Loaded += (s,e) =>
            {
                Dialogs2.ControlBox.SetHasSysMenu(this, false);
                // Starting in Loaded means the work begins only once the window is up. Passing the
                // window lets DoWork handlers reach it through e.Argument.
                m_worker.RunWorkerAsync(this);
            };
        }


        /// <summary>
        /// Reads and writes the progress bar control directly, not the view model's
        /// IsIndeterminate.
        /// </summary>
        public bool Marquee { get { return m_progressBar.IsIndeterminate; } set { m_progressBar.IsIndeterminate = value; } }


        public event DoWorkEventHandler DoWork { add { m_worker.DoWork += value; } remove { m_worker.DoWork -= value; } }


        public event ProgressChangedEventHandler ProgressChanged { add { m_worker.ProgressChanged += value; } remove { m_worker.ProgressChanged -= value; } }


        public event RunWorkerCompletedEventHandler RunWorkerCompleted { add { m_worker.RunWorkerCompleted += value; } remove { m_worker.RunWorkerCompleted -= value; } }


        public void ReportProgress(int percentProgress, object state)
        {
            // BackgroundWorker.ReportProgress throws InvalidOperationException while
            // WorkerReportsProgress is false, so the flag is turned on at the first report.
            if (!m_worker.WorkerReportsProgress)
            {
                m_worker.WorkerReportsProgress = true;
            }
            m_worker.ReportProgress(percentProgress, state);
        }


        public string WindowTitle { get { return m_viewModel.Title; } set { m_viewModel.Title = value; } }

        public string Message { get { return m_viewModel.Message; } set { m_viewModel.Message = value; } }
 
        public bool CanCancel { get { return m_viewModel.CanCancel; } set { m_viewModel.CanCancel = value; } }

        public bool IsIndeterminate { get { return m_viewModel.IsIndeterminate; } set { m_viewModel.IsIndeterminate = value; } }

        public double Minimum { get { return m_viewModel.Minimum; } set { m_viewModel.Minimum = value; } }

        public double Maximum { get { return m_viewModel.Maximum; } set { m_viewModel.Maximum = value; } }

        public double Value { get { return m_viewModel.Value; } set { m_viewModel.Value = value; } }


        /// <summary>
        /// Raised only by the Cancel button and not tied to the worker. The worker keeps running
        /// until DoWork returns.
        /// </summary>
        public event EventHandler Cancel { add {m_ehCancel += value; } remove { m_ehCancel -= value; } }

        public bool Cancelled { get { return m_cancelled; } }


        public Exception Exception { get { return m_exception; } }
 
        /// <summary>
        /// The flag is set before the handlers run, so they already see Cancelled as true. The
        /// window stays open until the worker completes.
        /// </summary>
        public void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            m_cancelled = true;
            if (m_ehCancel != null)
            {
                m_ehCancel(this, e);
            }
        }


        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Trace.WriteLine("BackgroundWorker_RunWorkerCompleted", CatVerbose);
            // An exception thrown in DoWork arrives here as e.Error. Setting DialogResult closes
            // the modal window, and ShowDialog then returns false.
            if (e.Error != null)
            {
                this.DialogResult = false;
                m_exception = e.Error;
            }
            else
            {
                // A run stopped through the Cancel button still ends here with true unless DoWork
                // threw, so callers must check Cancelled separately.
                this.DialogResult = true;
            }
        }
    }
}
