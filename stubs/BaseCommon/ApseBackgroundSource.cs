// Stands in for the BaseDataAccess raw-data reader's background source of a peak spectrum (shared BaseCommon
// assembly). The reader knows the source by name: it takes any background source enum value of the
// parameter sets (assigned as is) and compares by that name.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public sealed class ApseBackgroundSource
    {
        public static readonly ApseBackgroundSource None = new ApseBackgroundSource("None");
        public static readonly ApseBackgroundSource DesignatedTimeRange = new ApseBackgroundSource("DesignatedTimeRange");
        public static readonly ApseBackgroundSource DesignatedMinMaxTimeRange = new ApseBackgroundSource("DesignatedMinMaxTimeRange");

        private ApseBackgroundSource(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public static implicit operator ApseBackgroundSource(Enum source)
        {
            return source == null ? null : new ApseBackgroundSource(source.ToString());
        }

        public static bool operator ==(ApseBackgroundSource a, ApseBackgroundSource b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(ApseBackgroundSource a, ApseBackgroundSource b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            ApseBackgroundSource other = obj as ApseBackgroundSource;
            return other != null && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
