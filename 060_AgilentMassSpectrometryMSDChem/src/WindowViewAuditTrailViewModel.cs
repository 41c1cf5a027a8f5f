/*
 * Holds two bindable settings for an audit-trail window, the approval button's visibility and
 * whether the detailed report shows; each setter stores the value, then raises PropertyChanged.
 */
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class WindowViewAuditTrailViewModel:INotifyPropertyChanged
    {
        private Visibility _ButtonApprovalVisibility;

        public Visibility ButtonApprovalVisibility
        {
            get { return _ButtonApprovalVisibility; }
            set
            {
                // Stores before notifying so handlers read the new value; there is no equality
                // check, so reassigning the same value still raises the event.
                _ButtonApprovalVisibility = value;
                if (PropertyChanged != null)
                {
                    this.OnPropertyChanged("ButtonApprovalVisibility");
                }
            }
        }

        private bool _ShowDetailedReport;

        public bool ShowDetailedReport
        {
            get { return _ShowDetailedReport; }
            set
            {
                _ShowDetailedReport = value;
                if (PropertyChanged != null)
                {
                    this.OnPropertyChanged("ShowDetailedReport");
                }
            }
        }

         /// <summary>
         /// Does nothing when no handler is attached.
         /// </summary>
         protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                this.PropertyChanged(this, e);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged; 
    }
}
