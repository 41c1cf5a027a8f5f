using Mathematics;

namespace BasicTypes
{
	/// <summary>
	/// A series of (x, y) points read by index, x ascending: the common base of profiles and
	/// chromatograms, with index look-ups by x and sums of y over an x range.
	/// </summary>
	public abstract class CXY
	{
		public abstract double GetX(int index);
		public abstract float GetY(int index);
		public abstract int Length { get; }

		/// <summary>Index of the last point whose x is at or below x; -1 when x is before the first point.</summary>
		protected int GetIndexLeftOf(double x)
		{
			int lo = 0, hi = Length - 1, result = -1;
			while (lo <= hi)
			{
				int mid = (lo + hi) / 2;
				if (GetX(mid) <= x)
				{
					result = mid;
					lo = mid + 1;
				}
				else
				{
					hi = mid - 1;
				}
			}
			return result;
		}

		/// <summary>Index of the point whose x is nearest to x; -1 for an empty series.</summary>
		protected int GetNearestIndex(double x)
		{
			if (Length == 0)
			{
				return -1;
			}
			int left = GetIndexLeftOf(x);
			if (left < 0)
			{
				return 0;
			}
			if (left >= Length - 1)
			{
				return Length - 1;
			}
			return x - GetX(left) <= GetX(left + 1) - x ? left : left + 1;
		}

		/// <summary>
		/// Sum of y over the points with x inside the range. The search starts at
		/// searchStartSignalIndex, which is left at the first point past the range for the next call.
		/// </summary>
		protected float SumIntensity(RangeDouble xRange, ref int searchStartSignalIndex)
		{
			int i = searchStartSignalIndex < 0 ? 0 : searchStartSignalIndex;
			while (i < Length && GetX(i) < xRange.Min)
			{
				i++;
			}
			float sum = 0;
			while (i < Length && GetX(i) <= xRange.Max)
			{
				sum += GetY(i);
				i++;
			}
			searchStartSignalIndex = i;
			return sum;
		}
	}
}
