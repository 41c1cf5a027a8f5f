/*
 * A button that raises Depressed over and over while a mouse button is held down. Pressing records
 * the time and starts a timer, and releasing stops it. Each tick raises Depressed only once 250 ms
 * have passed since the last time it fired.
 */
using System;
using System.Windows.Forms;

namespace BrilaTro
{
    public class RepeatButton:Button
    {
        private readonly Timer _timer=new Timer();
        private DateTime _lastExecute;
        public RepeatButton()
        {
            _timer.Interval = 10;
            _timer.Tick += (e, f) =>
            {
                // With the default 10 ms tick, the first firing comes about 250 ms after the
                // press, then roughly every 250 ms after that.
                if ((DateTime.Now - _lastExecute).TotalMilliseconds < 250) return;
                OnDepressed();
            };
        }
        public event EventHandler Depressed;

        public virtual TimeSpan Interval
        {
            get { return TimeSpan.FromMilliseconds(_timer.Interval); }
            set { _timer.Interval = (int) value.TotalMilliseconds; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _timer.Stop();
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _lastExecute = DateTime.Now;
            _timer.Start();
        }

        protected virtual void OnDepressed()
        {
            Depressed?.Invoke(this,EventArgs.Empty);
            _lastExecute = DateTime.Now;
        }
    }
}
