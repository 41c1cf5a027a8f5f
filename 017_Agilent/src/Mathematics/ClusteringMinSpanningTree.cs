/*
 * Clusters the items of a symmetric dissimilarity matrix by building a minimum spanning tree over
 * them and cutting the edges whose weight stands out most against nearby edges, so each connected
 * piece left becomes one cluster. The constructor builds the tree, attaches per-edge and per-node
 * bookkeeping, and has the nested Projection lay the nodes out in two dimensions. Run reattaches
 * edges cut by an earlier run, scores every edge, and cuts until it reaches the requested cluster
 * count or, in automatic mode, until no score passes a floor. It then records the node IDs of each
 * piece. The Projection reads the engine's edge and node maps directly, so the edges and tree IDs
 * it reports follow the latest Run.
 */
using System;
using System.Collections.Generic;

/*
 *	This contains the code for Clustering using Minimum Spanning Tree Algorithm
 * like the one in Exploratory Data Analysis with Matlab 2nd Ed
 * Chapter 10.  Also includes a projection to a 2-D plane, finding 2 points
 * in the plane that optimize error of distance and projected distance.
 */
namespace Mathematics
{
    public class ClusteringMinSpanningTree : Clustering
    {
        /// <summary>
        /// Order matters here: the tree must exist before the Projection, whose layout walks
        /// m_originalTree's node list, and before the maps are filled from its edges and nodes.
        /// </summary>
        public ClusteringMinSpanningTree( MatrixSymmetric disimilarity )
        {
            m_disimilarity = disimilarity;
            m_originalTree = new MinSpanningTree( disimilarity );
            // MapTheLocations indexes the first three nodes directly, so the matrix needs at least
            // three items.
            m_projection = new Projection( this, disimilarity );

			foreach ( Graph.Edge edge in m_originalTree.Edges )
			{
				m_mapEdges.Add( edge, new EdgeInfo() );
			}

			foreach ( Graph.Node node in m_originalTree.Nodes )
			{
				m_mapNodes.Add( node, new NodeInfo() );
			}
        }

        /// <summary>
        /// The settings stay in the fields, so a later parameterless Run reuses them.
        /// </summary>
        public void Run(int iNumClusterDesired, int iMinClusterSize)
        {
            m_iMinClusterSize    =    iMinClusterSize;
            m_iNumClusterDesired    =    iNumClusterDesired;
            Run();
        }

        /// <summary>
        /// The result is fixed: d = 0.5*(2 + 4 + 2*sqrt(8)) ≈ 5.83, its ceiling is 6, and the
        /// property returns 7.
        /// </summary>
        public static int MinNumVectorForAuto
        {
            get
            {
                double    a = 4.0;

                double    d = 0.5*( 2.0 + a + 2.0*Math.Sqrt(4.0 + a) );

                return 1 + ( int )Math.Ceiling( d );

            }
        }

        public Projection TheProjection
        {
            get
            {
                return m_projection;
            }
        }

        override public void Run()
        {
            int    iSize = m_disimilarity.Size;

            // The neighbourhood depth is capped at MAX_STEP_FOR_NEIGHBOR, then shrunk to the
            // expected cluster size minus 2. For example, 20 items in 4 clusters give a size of 5
            // and a depth of 2, 12 items give a depth of 1, and 8 items give 0, at which point
            // inconsistency falls back to the raw edge weight.
            m_iMaxStepsForNeighbor = MAX_STEP_FOR_NEIGHBOR;

            if ( m_iNumClusterDesired > 1 )
            {
                int    iDefaultClusterSize = iSize / m_iNumClusterDesired;

                if ( m_iMaxStepsForNeighbor > ( iDefaultClusterSize - 2 ) )
                {
                    m_iMaxStepsForNeighbor = iDefaultClusterSize - 2;
                }

                if ( m_iMaxStepsForNeighbor < 0 )
                {
                    m_iMaxStepsForNeighbor = 0;
                }

            }
            else
            {
                // In automatic mode (desired count 0 or less) with three or fewer items, the depth
                // drops to 1. A desired count of exactly 1 also lands here, but SplitTheTree
                // returns at once for it.
                if ( ( iSize - 1 ) <=  MAX_STEP_FOR_NEIGHBOR )
                {
                    m_iMaxStepsForNeighbor = 1;
                }
            }

            // Every cut is undone first so the split starts from the whole tree. The restored
            // edges get fresh EdgeInfo entries, and every flag is then reset to breakable.
            RestoreBrokenEdges();

            foreach ( EdgeInfo ei in m_mapEdges.Values )
            {
                ei.m_bBreakable = true;
            }

            foreach ( NodeInfo ni in m_mapNodes.Values )
            {
                // Tree index 0 is the slot where the original tree is placed just below.
                ni.m_iTree = 0;
            }

            m_lstSplitTrees = new List<MinSpanningTree>();
            // The first successful cut replaces this slot with one of the two halves.
            // m_originalTree itself still supplies AverageWeight and AveSqDev for the scoring.
            m_lstSplitTrees.Add( m_originalTree );

            SplitTheTree();

            BuildClusters();
        }

        /// <summary>
        /// Each edge in m_lstBrokenEdges was removed from m_mapEdges when it was cut, so
        /// Dictionary.Add here does not meet a duplicate key.
        /// </summary>
        void RestoreBrokenEdges()
        {
            if ( m_lstBrokenEdges.Count == 0 )
            {
                return;
            }

            foreach ( Graph.Edge edge in m_lstBrokenEdges )
            {
                edge.m_node1.m_lstEdges.Add( edge );
                edge.m_node2.m_lstEdges.Add( edge );
                m_mapEdges.Add( edge, new EdgeInfo() );

            }

            m_lstBrokenEdges.Clear();
        }

        /// <summary>
        /// Row i of the map lists the node IDs of m_lstSplitTrees[i], the same index that
        /// NodeInfo.m_iTree holds.
        /// </summary>
        void BuildClusters()
        {
            int    iNumClusters = m_lstSplitTrees.Count;

            m_aClusterMap = new int[ iNumClusters ][];

            for ( int iTree = 0; iTree < iNumClusters; iTree++ )
            {
                List<Graph.Node>    lstNodes = m_lstSplitTrees[ iTree ].Nodes;
                int    iSize = lstNodes.Count;

                m_aClusterMap[ iTree ] = new int[ iSize ];

                for ( int iInx = 0; iInx < iSize; iInx++ )
                {
                    m_aClusterMap[ iTree ][ iInx ] = lstNodes[ iInx ].ID;
                }
            }
        }

        void SplitTheTree()
        {
            if ( m_iNumClusterDesired == 1 )
            {
                return;
            }

            // This scores every edge and returns the top one without checking the breakable flag,
            // which Run has just set on every edge.
            Graph.Edge    edgeMost = InitializeInconsistancy();

            // In automatic mode, cutting goes on while the best score exceeds MIN_INCONSISTANCY. A
            // refused cut marks its edge unbreakable, so the next search moves on to another edge.
            if ( m_iNumClusterDesired <= 0 )
            {
                float    fMinInconsistany = MIN_INCONSISTANCY;

                while ( m_mapEdges[ edgeMost ].m_fInconsistancy > fMinInconsistany )
                {
                    BreakEdgeAndUpdateNeighor( edgeMost );
                    
                    edgeMost = FindMostInconsistantOne();

                    if ( edgeMost == null )
                    {
                        break;
                    }
                }

                return;
            }

            // The count rises only on a successful cut. The loop also stops when no breakable edge
            // remains, which can leave fewer clusters than requested.
            int    iNumClusters = 1;

            while ( iNumClusters < m_iNumClusterDesired )
            {
                if(BreakEdgeAndUpdateNeighor( edgeMost ) == true)
                    iNumClusters++;

                if ( iNumClusters < m_iNumClusterDesired )
                {
                    edgeMost = FindMostInconsistantOne();

                    if ( edgeMost == null )
                    {
                        break;
                    }
                }
            }
        }

        bool BreakEdgeAndUpdateNeighor( Graph.Edge edge )
        {
            Graph.Node    node1 = edge.m_node1;
            Graph.Node    node2 = edge.m_node2;

            // Detaching the edge from both endpoint lists splits the piece, so a tree grown from
            // each endpoint covers just that endpoint's side.
            node1.m_lstEdges.Remove( edge );
            node2.m_lstEdges.Remove( edge );

            MinSpanningTree    tree1 = new MinSpanningTree( node1 );
            MinSpanningTree    tree2 = new MinSpanningTree( node2 );

            // Example: with a minimum size of 3, cutting the edge to a leaf leaves a side of 1
            // node, so the cut is undone and the edge is never tried again this run.
            if ( tree1.NumNodes < m_iMinClusterSize || tree2.NumNodes < m_iMinClusterSize )
            {
                // no enough elements -- restore and not breakable

                m_mapEdges[edge].m_bBreakable = false;
                node1.m_lstEdges.Add( edge );
                node2.m_lstEdges.Add( edge );

                return false;
            }

            // The cut edge moves from m_mapEdges to m_lstBrokenEdges, so it is no longer scored,
            // and the projection draws it with tree ID -1.
            m_lstBrokenEdges.Add( edge );

            m_mapEdges.Remove( edge );

            int iWhichOne = m_mapNodes[node1].m_iTree;

            // node1's side takes over the slot of the piece both ends belonged to, so its nodes
            // keep their index. node2's side is appended and only its nodes are renumbered.
            m_lstSplitTrees[iWhichOne] = tree1;
            CreateNewTree( tree2 );

            List<List<Graph.Edge>>	lists1, lists2;
            lists1 = new List<List<Graph.Edge>>();
            lists2 = new List<List<Graph.Edge>>();

            // Only edges within m_iMaxStepsForNeighbor steps of the cut on either side are
            // rescored, because only their neighbourhoods lost an edge. Scores further away are
            // kept.
            MinSpanningTree.CollectNeighbors( edge, m_iMaxStepsForNeighbor, lists1, lists2 );

            foreach ( List<Graph.Edge> list1 in lists1 )
            {
                foreach ( Graph.Edge edge1 in list1 )
                {
                    m_mapEdges[edge1].m_fInconsistancy = CalculateInconsistancy( edge1 );
                }
            }

            foreach ( List<Graph.Edge> list1 in lists2 )
            {
                foreach ( Graph.Edge edge1 in list1 )
                {
                    m_mapEdges[edge1].m_fInconsistancy = CalculateInconsistancy( edge1 );
                }
            }
            return true;
        }

        void CreateNewTree( MinSpanningTree tree )
        {
            m_lstSplitTrees.Add( tree );

            int    iWhichOne = m_lstSplitTrees.Count - 1;

			foreach ( Graph.Node node in tree.Nodes )
			{
				m_mapNodes[node].m_iTree = iWhichOne;
			}
        }

        /// <summary>
        /// The scan runs over remaining edges and skips unbreakable ones. The strict comparison
        /// keeps the first edge found on a tie, and null is returned when no breakable edge is
        /// left.
        /// </summary>
        Graph.Edge FindMostInconsistantOne()
        {
            Graph.Edge    mostInconsisteEdge = null;
            float        fInconsistancy = float.MinValue;

			foreach ( Graph.Edge edge in m_mapEdges.Keys )
			{
				EdgeInfo ei = m_mapEdges[edge];

				if ( ei.m_bBreakable && fInconsistancy < ei.m_fInconsistancy )
				{
					mostInconsisteEdge = edge;
					fInconsistancy = ei.m_fInconsistancy;
				}
			}

            return mostInconsisteEdge;
        }

        Graph.Edge InitializeInconsistancy()
        {
            Graph.Edge    mostInconsisteEdge = null;
            float        fInconsistancy = float.MinValue;

			foreach ( Graph.Edge edge in m_mapEdges.Keys )
			{
				EdgeInfo ei = m_mapEdges[edge];
				ei.m_fInconsistancy = CalculateInconsistancy( edge );

				if ( fInconsistancy < ei.m_fInconsistancy )
				{
					mostInconsisteEdge = edge;
					fInconsistancy = ei.m_fInconsistancy;
				}
			}

            return mostInconsisteEdge;
        }

        /// <summary>
        /// The score is how many sample standard deviations the edge's weight lies above the mean
        /// weight of its neighbouring edges. It is 0 when the weight is at or below that mean.
        /// </summary>
        float CalculateInconsistancy( Graph.Edge edge )
        {
            // With depth 0 there are no neighbours to compare against, so the raw weight serves as
            // the score.
            if ( m_iMaxStepsForNeighbor == 0 )
            {
                return edge.m_fWeight;
            }

            List<List<Graph.Edge>>	listsFromEnd1, listsFromEnd2;
            listsFromEnd1 = new List<List<Graph.Edge>>();
            listsFromEnd2 = new List<List<Graph.Edge>>();

            // Each end yields a list of inner edge lists. The number of inner lists gathered from
            // each end is compared below.
            MinSpanningTree.CollectNeighbors( edge, m_iMaxStepsForNeighbor, listsFromEnd1, listsFromEnd2 );

            List<float>    neighborWeights = new List<float>();

            int iTotalNeighbors = 0;
            
			foreach ( List<Graph.Edge> list in listsFromEnd1 )
            {
                iTotalNeighbors += list.Count;

                foreach ( Graph.Edge edge1 in list )
                {
                    neighborWeights.Add( edge1.m_fWeight );
                }
            }

            int    iNeighbors1 = iTotalNeighbors;

			foreach ( List<Graph.Edge> list in listsFromEnd2 )
            {
                iTotalNeighbors += list.Count;

                foreach ( Graph.Edge edge1 in list )
                {
                    neighborWeights.Add( edge1.m_fWeight );
                }
            }

            // An edge with no neighbours, such as one joining a two-node piece, scores 0.
            if ( neighborWeights.Count < 1 )
            {
                return 0.0f;
            }

            int    n1 = listsFromEnd1.Count;
            int    n2 = listsFromEnd2.Count;
            int    iMissedNumber = 0;
            // When one end yields more lists, the shortfall on the other end is padded with
            // virtual edges. Example: end 1 gives 5 edges and end 2 gives 1, so iNeighbors1 is 5,
            // the total is 6, and 2*5 - 6 = 4 virtual edges are added, balancing both ends at 5.
            if ( n1 > n2 )
            {
                iMissedNumber = 2*iNeighbors1 - iTotalNeighbors;
            }
            if ( n2 > n1 )
            {
                iMissedNumber = iTotalNeighbors - 2*iNeighbors1;
            }
            if ( iMissedNumber < 0 )
            {
                iMissedNumber = 0;
            }

            int    iSize = neighborWeights.Count + iMissedNumber;

            float    fAverageWeight = 0.0f;

			foreach ( float w in neighborWeights )
			{
				fAverageWeight += w;
			}

            // Each virtual edge adds the original tree's average weight to the mean and its
            // AveSqDev to the squared deviations.
            fAverageWeight += iMissedNumber*m_originalTree.AverageWeight;
            fAverageWeight /= iSize;

            float    fInconsistancy = 0.0f;
            double    dInconsistancy = edge.m_fWeight - fAverageWeight;

            if ( dInconsistancy > 0.0 )
            {
                double    dStdev = 0.0f;

				foreach ( float w in neighborWeights )
				{
					double    d = ( w - fAverageWeight );
					dStdev += d*d;
				}

                dStdev += iMissedNumber*m_originalTree.AveSqDev;
                // Sample variance over iSize - 1; a single neighbour with no virtual edges has
                // zero deviation and is left undivided.
                if ( iSize > 1 )
                {
                    dStdev /= ( iSize - 1 );
                }

                // Example: a weight of 5 with neighbours 1, 2 and 3 gives a mean of 2 and squared
                // deviations summing to 2. Dividing by 2 gives a variance of 1, so the score is
                // 3.0, which passes MIN_INCONSISTANCY. A zero spread with a positive difference
                // yields positive infinity.
                fInconsistancy = ( float )( dInconsistancy/Math.Sqrt( dStdev ) );
            }
            else
            {
                fInconsistancy = 0.0f;
            }

            return fInconsistancy;
        }

        /// <summary>
        /// Holds the latest score of a kept edge and whether a cut there has been refused during
        /// the current Run.
        /// </summary>
        private class EdgeInfo
        {
            public float    m_fInconsistancy;
            public bool        m_bBreakable = true;
        }

        /// <summary>
        /// Holds the index into m_lstSplitTrees of the piece that contains the node.
        /// </summary>
        private class NodeInfo
        {
            public int    m_iTree;
        }

        /// <summary>
        /// Projection class to help Cluster visualization
        /// </summary>
        public class Projection
        {
            /// <summary>
            /// Node positions are computed once here. Later Runs change only the tree IDs the
            /// projection reports, not the positions.
            /// </summary>
            public Projection( ClusteringMinSpanningTree engine, MatrixSymmetric distances )
            {
                m_engine = engine;
                MapTheLocations( distances );
            }

            /// <summary>
            /// The bounds cover every placed position and are set at the end of MapTheLocations.
            /// </summary>
            public void GetBounds( out float fMinX, out float fMaxX, out float fMinY, out float fMaxY )
            {
                fMinX = m_fMinX;
                fMaxX = m_fMaxX;
                fMinY = m_fMinY;
                fMaxY = m_fMaxY;
            }

            /// <summary>
            /// A simple struct to represent a point
            /// </summary>
            public struct Point
            {
                public Point( float fX, float fY )
                {
                    m_fX = fX;
                    m_fY = fY;
                }

                public float    m_fX;
                public float    m_fY;
            }

            /// <summary>
            /// A simple class to represent an edge by two points (nodes) and Tree ID
            /// If iTreeID == -1, this is a broken edge
            /// </summary>
            public class Edge
            {
                public Edge( Point p1, Point p2, int iTreeID )
                {
                    m_node1 = p1;
                    m_node2 = p2;
                    m_iTreeID = iTreeID;
                }

                public Point    m_node1;
                public Point    m_node2;
                public int        m_iTreeID;
            }

            /// <summary>
            /// Node class to represent object node on the Scatter Plot
            /// </summary>
            public class Node
            {
                public Node( int iTreeID, int iObjectID, Point p )
                {
                    m_iTreeID = iTreeID;
                    m_iObjectID = iObjectID;
                    m_point = p;
                }

                public int        m_iTreeID;
                public int        m_iObjectID;
                public Point    m_point;
            }

            /// <summary>
            /// Get all edges of the projection
            /// </summary>
            public Edge[] GetEdges()
            {
                // The array holds the kept edges followed by the cut ones. A kept edge takes the
                // tree index of its first endpoint, since both of its ends lie in the same piece.
                int    iNumEdges = m_engine.m_mapEdges.Count;
                int    iNumBrokenEdges = m_engine.m_lstBrokenEdges.Count;

                // combine broken edges into one
                Edge[]    aEdges = new Edge[ iNumEdges + iNumBrokenEdges ];
                int        iInx = 0;

				foreach ( Graph.Edge gEdge in m_engine.m_mapEdges.Keys )
				{
					Point    p1 = m_mapLocations[gEdge.m_node1];
					Point    p2 = m_mapLocations[gEdge.m_node2];
					int        iTree = m_engine.m_mapNodes[gEdge.m_node1].m_iTree;

					aEdges[iInx++] = new Edge( p1, p2, iTree );
				}

				foreach ( Graph.Edge brokenEdge in m_engine.m_lstBrokenEdges )
				{
					Point    p1 = m_mapLocations[brokenEdge.m_node1];
					Point    p2 = m_mapLocations[brokenEdge.m_node2];

					aEdges[iInx++] = new Edge( p1, p2, -1 );
				}

                return aEdges;
            }

            /// <summary>
            /// Get all nodes (objects) for the Scatter Plot
            /// </summary>
            public Node[] GetNodes()
            {
                // The order of the nodes follows the enumeration of m_mapLocations, and each tree
                // ID comes from the engine's latest Run.
                Node[]    aNodes = new Node[ m_mapLocations.Count ];

                int        iInx = 0;

				foreach ( Graph.Node node in m_mapLocations.Keys )
				{
					NodeInfo ni = m_engine.m_mapNodes[node];
					aNodes[iInx++] = new Node( ni.m_iTree, node.m_iID, m_mapLocations[node] );
				}

                return aNodes;
            }

            #region Private

            /// <summary>
            /// The first two nodes are placed on the x axis at their exact distance, centred on the
            /// origin. The third is placed from its two distances as a triangle. Each later node
            /// sits at its exact distance from an earlier node it shares an edge with, at the angle
            /// that FindThetaMinDistError picks.
            /// </summary>
            void MapTheLocations( MatrixSymmetric distances )
            {
                List<Graph.Node>    lstNodes = m_engine.m_originalTree.Nodes;

                // Make Points P1, P2 first
                Graph.Node    gNode1 = lstNodes[0];
                Graph.Node    gNode2 = lstNodes[1];
                float        fP1P2 = ( float )distances[gNode1.m_iID, gNode2.m_iID];

                m_mapLocations.Add( gNode1, new Point( -0.5f*fP1P2, 0 ) );
                m_mapLocations.Add( gNode2, new Point( 0.5f*fP1P2, 0 ) );

                Graph.Node    gNode3 = lstNodes[2];
                float        fP1P3 = ( float )distances[gNode3.m_iID, gNode1.m_iID];
                float        fP2P3 = ( float )distances[gNode3.m_iID, gNode2.m_iID];
                // Example: P1P2 = 4, P1P3 = 3 and P2P3 = 5 give x = 0.5*(9 - 25)/4 = -2. P1 is
                // also at -2, so fDeltaX is 0 and y = 3, which is 5 away from P2 at (2, 0).
                float        fX = 0.5f * ( fP1P3*fP1P3 - fP2P3*fP2P3 )/fP1P2;
                float        fDeltaX = fX - m_mapLocations[gNode1].m_fX;

                float        fY = ( float )Math.Sqrt( fP1P3*fP1P3 - fDeltaX*fDeltaX );

                m_mapLocations.Add( gNode3, new Point( fX, fY ) );

                // the rest nodes
                int        iNumNodes = lstNodes.Count;

                for ( int iInx = 3; iInx < iNumNodes; iInx++ )
                {
                    Graph.Node    gNode = lstNodes[iInx];
                    Graph.Node    gNodeBase = null;

                    // Only earlier nodes, which are already placed, are searched. A non-null
                    // result from Graph.FindEdge counts as adjacency.
                    for ( int iInx1 = 0; iInx1 < iInx; iInx1++ )
                    {
                        Graph.Node    gNodeCandidate = lstNodes[iInx1];

                        if ( Graph.FindEdge( gNodeCandidate, gNode ) != null )
                        {
                            gNodeBase = gNodeCandidate;
                            break;
                        }
                    }

                    double    dR0 = distances[gNodeBase.m_iID, gNode.m_iID];

                    double    dTheta = FindThetaMinDistError( gNodeBase, gNode, dR0, distances );

                    Point    pBase = m_mapLocations[gNodeBase];

                    // The new point is offset from its base by distance dR0 in direction dTheta,
                    // which keeps its distance to the base exact.
                    fX = pBase.m_fX + ( float )( dR0*Math.Cos( dTheta ) );
                    fY = pBase.m_fY + ( float )( dR0*Math.Sin( dTheta ) );

                    m_mapLocations.Add( gNode, new Point( fX, fY ) );
                }

				m_fMinX = m_fMinY = float.MaxValue;
				m_fMaxX = m_fMaxY = float.MinValue;

				foreach ( Point p in m_mapLocations.Values )
				{
					m_fMinX = m_fMinX <= p.m_fX ? m_fMinX : p.m_fX;
					m_fMinY = m_fMinY <= p.m_fY ? m_fMinY : p.m_fY;
					m_fMaxX = m_fMaxX >= p.m_fX ? m_fMaxX : p.m_fX;
					m_fMaxY = m_fMaxY >= p.m_fY ? m_fMaxY : p.m_fY;
				}
            }

            double FindThetaMinDistError(
                    Graph.Node    nodeBase,
                    Graph.Node    nodeThis,
                    double    dR0,
                    MatrixSymmetric    distances )
            {
                // First the 16 angles iStep*dStepBase, starting at 0, are sampled and the lowest
                // is kept. Probes 0.005 to each side then decide whether to stop there or walk
                // further.
                double    dF = double.MaxValue;
                int        iWhere = -1;
                double    dStepBase = 0.39269953125;

                for ( int iStep = 0; iStep < 16; iStep++ )
                {
                    double    dTheta = ( double )iStep*dStepBase;

                    double    dFPrime = FPrime( dTheta, nodeBase, nodeThis, dR0, distances );

                    if ( dF > dFPrime )
                    {
                        dF = dFPrime;
                        iWhere = iStep;
                    }
                }

                double    dTheta1 = iWhere*dStepBase;

                double    dTheta2 = dTheta1 + 0.005;
                double    dTheta3 = dTheta1 - 0.005;

                double    dFPrime2 = FPrime( dTheta2, nodeBase, nodeThis, dR0, distances );
                double    dFPrime3 = FPrime( dTheta3, nodeBase, nodeThis, dR0, distances );

                // The coarse angle is kept if neither probe improves on it, or if both probes tie.
                if ( ( dF <= dFPrime2 ) && ( dF <= dFPrime3 ) )
                {
                    return dTheta1;
                }

                if ( dFPrime3 == dFPrime2 )
                {
                    return dTheta1;
                }

                double    dF1 = dFPrime2 < dFPrime3 ? dFPrime2 : dFPrime3;

                // The walk moves in the direction of the better probe in steps of 0.005 while the
                // value keeps decreasing. It returns the angle one step back from where the value
                // stopped falling.
                dTheta1 = dFPrime2 < dFPrime3 ? dTheta2 + 0.005 : dTheta3 - 0.005;
                double    dStep = dFPrime2 < dFPrime3 ? 0.005 : -0.005;

                double    dFTheta;

                do
                {
                    dFTheta = dF1;

                    dTheta1 += dStep;

                    dF1 = FPrime( dTheta1, nodeBase, nodeThis, dR0, distances );

                } while ( dF1 < dFTheta );

                return dTheta1 - dStep;
            }

            /// <summary>
            /// For each placed node other than the base, let a be the matrix distance from nodeThis
            /// and p² the squared distance from the candidate point to that node. The sum adds a(a
            /// - 2p)/p². nodeThis is not placed yet, so it never enters its own sum.
            /// </summary>
            double FPrime(
                    double    dTheta,
                    Graph.Node    nodeBase,
                    Graph.Node    nodeThis,
                    double    dR0,
                    MatrixSymmetric    distances )
            {
                double    sine = Math.Sin( dTheta );
                double    cosine = Math.Cos( dTheta );

                double    dR2 = dR0*dR0;

                Point    pBase = m_mapLocations[nodeBase];

                double    dX1 = pBase.m_fX;
                double    dY1 = pBase.m_fY;
                double    dSum = 0.0;

                foreach ( Graph.Node otherNode in m_mapLocations.Keys )
                {
                    if ( ( object )otherNode != ( object )nodeBase )
                    {
                        Point    pOther = m_mapLocations[otherNode];

                        double    dX = ( pOther.m_fX - dX1 );
                        double    dY = ( pOther.m_fY - dY1 );

                        double    dActual2 = distances[nodeThis.m_iID, otherNode.m_iID];

                        double    dSummand1 = dR2 + dX*dX + dY*dY;
                        double    dSummand2 = 2.0*dR0*( cosine*dX + sine*dY );
                        double    dSummand3 = dActual2 - 2.0*Math.Sqrt( dSummand1 - dSummand2 );

                        dSum += ( dActual2*dSummand3 )/( dSummand1 - dSummand2 );
                    }
                }

                return dSum;
            }

            float    m_fMinX;
            float    m_fMaxX;
            float    m_fMinY;
            float    m_fMaxY;

            /// <summary>
            /// Filled once during construction, keyed by the original tree's node objects.
            /// </summary>
            readonly Dictionary<Graph.Node, Point>
                        m_mapLocations = new Dictionary<Graph.Node, Point>();

            readonly
            ClusteringMinSpanningTree    m_engine;

            #endregion
        }

        #region Instant Data

        /// <summary>
        /// Each edge of the original tree is either here, meaning it was cut, or in m_mapEdges,
        /// meaning it was kept, and never in both.
        /// </summary>
        List<Graph.Edge>    m_lstBrokenEdges = new List<Graph.Edge>();

        Dictionary<Graph.Edge,EdgeInfo>    m_mapEdges = new Dictionary<Graph.Edge, EdgeInfo>();
        Dictionary<Graph.Node,NodeInfo>    m_mapNodes = new Dictionary<Graph.Node, NodeInfo>();

        MatrixSymmetric    m_disimilarity;

        Projection    m_projection;

        /// <summary>
        /// These defaults of 2 clusters and a minimum size of 1 apply when the parameterless Run is
        /// called first.
        /// </summary>
        int            m_iNumClusterDesired = 2;
        int            m_iMinClusterSize = 1;

        /// <summary>
        /// Recomputed at the start of every Run from the item count and the desired cluster count.
        /// </summary>
        int            m_iMaxStepsForNeighbor;

        readonly MinSpanningTree    m_originalTree;
        /// <summary>
        /// The index into this list is the tree ID stored in NodeInfo and the row of the cluster
        /// map.
        /// </summary>
        List<MinSpanningTree>        m_lstSplitTrees;

        /// <summary>
        /// The automatic-mode stopping score, in standard deviations above the local mean weight.
        /// </summary>
        const float        MIN_INCONSISTANCY = 2.0f;
        const int        MAX_STEP_FOR_NEIGHBOR = 2;

        #endregion
    }
}
