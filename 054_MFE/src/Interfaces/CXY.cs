namespace BasicTypes
{
	/// <summary>
	/// A series of (x, y) points read by index: the common base of profiles and chromatograms.
	/// </summary>
	public abstract class CXY
	{
		public abstract double GetX(int index);
		public abstract float GetY(int index);
		public abstract int Length { get; }
	}
}
