/*
 * Abstract clustering that stores one integer array per cluster; GetCluster returns copies, so
 * callers cannot alter the stored map.
 */
using CsUtils.MsUtils.BaseTof;

namespace Mathematics
{
    public abstract class Clustering
    {
        protected int[][] m_aClusterMap;
        public int NumClusters { get { return m_aClusterMap.Length; } }
        public int[] GetCluster(int iCluster) { return (int[])m_aClusterMap[iCluster].Clone(); }
        public abstract void Run();
    }
}
