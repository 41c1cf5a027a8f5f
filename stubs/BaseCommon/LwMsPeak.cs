// Stands in for the data-system light-weight MS peak: plain values; charge state and cluster id
// count as present once they are set.
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class LwMsPeak : ILwMsPeak
	{
		private short m_z;
		private short m_clusterId;
		private bool m_hasZ;
		private bool m_hasClusterId;

		public double CenterX { get; set; }
		public double Height { get; set; }
		public double ApexY { get; set; }
		public bool XIsMz { get; set; }

		public short Z
		{
			get { return m_z; }
			set { m_z = value; m_hasZ = true; }
		}

		public short ClusterId
		{
			get { return m_clusterId; }
			set { m_clusterId = value; m_hasClusterId = true; }
		}

		public bool HasValue(LwPeakAttribute attribute)
		{
			switch (attribute)
			{
				case LwPeakAttribute.PeakChargeState: return m_hasZ;
				case LwPeakAttribute.ClusterID: return m_hasClusterId;
				default: return true;
			}
		}

		public ILwMsPeak Clone()
		{
			return (ILwMsPeak)MemberwiseClone();
		}

		public override string ToString()
		{
			return string.Format("{0:F4} {1:G6} z={2}", CenterX, Height, m_hasZ ? m_z.ToString() : "?");
		}
	}
}
