// Stands in for the native peak finder's peak record: times, indices, area, height, centre, width,
// resolution and suspect flags (see CCodeWrappers.Peak).
public class PeakAdapter
{
	public PeakAdapter(double startTime, double time, double endTime, double startIndex, double endIndex, double area,
		double height, double centerX, double width, double resolution, short suspect)
	{
		StartTime = startTime;
		Time = time;
		EndTime = endTime;
		StartIndex = startIndex;
		EndIndex = endIndex;
		Area = area;
		Height = height;
		CenterX = centerX;
		Width = width;
		Resolution = resolution;
		Suspect = suspect;
	}

	public double StartTime { get; private set; }
	public double Time { get; private set; }
	public double EndTime { get; private set; }
	public double StartIndex { get; private set; }
	public double EndIndex { get; private set; }
	public double Area { get; private set; }
	public double Height { get; private set; }
	public double CenterX { get; private set; }
	public double Width { get; private set; }
	public double Resolution { get; private set; }
	public short Suspect { get; set; }
}
