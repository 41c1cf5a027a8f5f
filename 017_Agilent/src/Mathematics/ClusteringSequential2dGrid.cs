/*
 * Runs the same sequential clustering on 2-D data, but files clusters into a grid of cells so each
 * element is compared only with clusters in its own cell and the eight cells around it. A cluster
 * is filed by its centroid at creation and stays in that cell as its centroid drifts. Run clusters
 * first and then flattens the grid into m_clusters.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Mathematics
{
    public class ClusteringSequential2dGrid: ClusteringSequential
    {
        public ClusteringSequential2dGrid(IElement[] input, IFunction[] thresholds, RangeDouble[] ranges, float[] gridSizes)
            : base (input, thresholds)
        {
            if (ranges.Length != 2 || gridSizes.Length != 2)
            {
                throw new Exception("ClusteringSequential2dGrid: wrong dimension");
            }
            _featureSpaceRange = ranges;
            _gridSizes = gridSizes;

            // The grid gets one cell per grid step across the span, plus one. Example: a span of
            // 10 with a step of 3 gives (int)3.33 + 1 = 4 cells.
            int gridXDim = (int)(ranges[0].Span/gridSizes[0]) + 1;
            int gridYDim = (int)(ranges[1].Span/gridSizes[1]) + 1;
            _clusterGrid = new List<Cluster>[gridXDim, gridYDim];
        }

        public override void Run()
        {
            Clustering();
            MergeClustersFromGrid();
        }

        private void MergeClustersFromGrid()
        {
            // The overridden IntroduceNewCluster never adds to m_clusters, so it is rebuilt here,
            // row by row, from the grid.
            m_clusters.Clear();

            int xDim = _clusterGrid.GetLength(0);
            int yDim = _clusterGrid.GetLength(1);

            for (int row = 0; row < xDim; row++)
            {
                for (int col = 0; col < yDim; col++)
                {
                    List<Cluster> gridCluster = _clusterGrid[row, col];
                    if (gridCluster != null)
                    {
                        m_clusters.AddRange(gridCluster);
                    }
                }
            }

            // Dropping the grid frees its memory, so after Run the grid-based overrides can no
            // longer be used.
            _clusterGrid = null;
            m_clusters.TrimExcess();
        }

        protected internal override void IntroduceNewCluster(Cluster c)
        {
            int gridX = CellIndex(c.Repsentative[0], 0);
            int gridY = CellIndex(c.Repsentative[1], 1);
            if (_clusterGrid[gridX, gridY] == null)
            {
                _clusterGrid[gridX, gridY] = new List<Cluster>();
            }
            _clusterGrid[gridX, gridY].Add(c);
        }

        private int CellIndex(double v, int dimension)
        {
            // Example: with Min 0 and a step of 3, the value 7.5 falls in cell (int)2.5 = 2.
            return (int)((v - _featureSpaceRange[dimension].Min)/_gridSizes[dimension]);
        }

        protected override void TrimExcess()
        {
            // This override is needed because the base method trims m_clusters, which stays empty
            // while the grid is in use.
            List<Cluster>[,] clusters = _clusterGrid;
            int maxRow = clusters.GetUpperBound(0);
            int maxCol = clusters.GetUpperBound(1);
            for (int row = clusters.GetLowerBound(0); row <= maxRow; row++)
            {
                for (int col = clusters.GetLowerBound(1); col <= maxCol; col++)
                {
                    List<Cluster> gridCluster = clusters[row, col];
                    if (gridCluster != null)
                    {
                        gridCluster.TrimExcess();
                        foreach (Cluster c in gridCluster)
                        {
                            if (c != null)
                                c.TrimExcess();
                        }
                    }
                }
            }
        }

        protected internal override List<Cluster> NeighborClusters(Element element)
        {
            int centerRow = CellIndex(element.Data[0], 0);
            int centerCol = CellIndex(element.Data[1], 1);
            // The 3×3 window is clipped at the grid edges, so an element in row 0 sees only rows 0
            // and 1.
            int minX = centerRow - 1;
            if (minX < 0)
                minX = 0;
            int maxX = centerRow + 1;
            if (maxX > _clusterGrid.GetLength(0) - 1)
                maxX = _clusterGrid.GetLength(0) - 1;
            int minY = centerCol - 1;
            if (minY < 0)
                minY = 0;
            int maxY = centerCol + 1;
            if (maxY > _clusterGrid.GetLength(1) - 1)
                maxY = _clusterGrid.GetLength(1) - 1;

            var total = new List<Cluster>();
            for (int x = minX; x <= maxX; x++)
            {
                for (int y = minY; y <= maxY; y++)
                {
                    if (_clusterGrid[x, y] != null)
                    {
                        total.AddRange(_clusterGrid[x, y]);
                    }
                }
            }
            return total;
        }

        private List<Cluster>[,] _clusterGrid;
        private readonly RangeDouble[]   _featureSpaceRange;
        private readonly float[]         _gridSizes;
    }
}
