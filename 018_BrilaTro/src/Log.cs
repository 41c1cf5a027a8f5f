/*
 * Keeps a batch's log of timestamped user comments as saveable items. LogList creates entries
 * through NewLog, which registers each new Log in the list, and GetLogs returns the current
 * entries as a new array. Each Log property raises OnModified only when its value changes. Logs
 * refer to no other items, so re-referencing and re-indexing do nothing and saving flags only the
 * log itself.
 */
using System;
using System.Linq;
using BrilaTro.Grid;
using BrilaTro.TextFile;

namespace BrilaTro
{
    public class LogList : ItemList<Log>
    {
        public LogList(Batch batch) : base(batch)
        {
        }

        public Log[] GetLogs()
        {
            // Casts each element, so a non-Log item in the list throws InvalidCastException.
            return this.Cast<Log>().ToArray();
        }

        internal Log NewLog()
        {
            return new Log(this);
        }
    }

    public class Log : Item
    {
        private DateTime _time;
        private string _user;
        private string _comment;

        public Log(IItemList list)
        {
            // Any list other than LogList throws on this cast before the log is added.
            List = (LogList) list;
            list.Add(this);
        }

        public Log()
        {
        }

        [GridColumn("Time")]
        [GridToolTip("Date and time of log entry")]
        [GridReadOnly]
        [TsvAttribute()]
        public DateTime Time
        {
            get => _time;
            set
            {
                // DateTime.Equals compares ticks only, so two times differing only in Kind count
                // as equal here.
                if (DateTime.Equals(_time, value))
                {
                    return;
                }

                _time = value;
                OnModified();
            }
        }

        [GridColumn("User")]
        [GridToolTip("User name")]
        [GridReadOnly]
        [TsvAttribute()]
        public string User
        {
            get => _user;
            set
            {
                if (string.Equals(_user, value))
                {
                    return;
                }

                _user = value;
                OnModified();
            }
        }

        [GridColumn("Comment")]
        [GridToolTip("User comment")]
        [GridReadOnly]
        [TsvAttribute()]
        public string Comment
        {
            get => _comment;
            set
            {
                if (string.Equals(_comment, value))
                {
                    return;
                }

                _comment = value;
                OnModified();
            }
        }

        public override void ReReference()
        {
        }

        public override void SetDependentsSaveFlag()
        {
            SaveFlag = true;
        }

        public override void ReIndex()
        {
        }
    }
}
