/*
 * Holds static scale factors: a fixed retention time factor, and a volume factor of 1 that becomes
 * 10000 when the process-wide old-scaling flag is set.
 */
namespace Definitions
{
	public class UnitConversion
	{
		public const float RetentionTime = 60;

		private static readonly float m_volume = 10000;
		private static bool m_oldVolumeScaling = false;

		public static float Volume
		{
			get
			{
				if (!m_oldVolumeScaling)
				{
					return 1;
				}
				return m_volume;
			}
		}

		public static bool UseOldVoluemScaling
		{
			get { return m_oldVolumeScaling; }
			set { m_oldVolumeScaling = value; }
		}
	}
}
