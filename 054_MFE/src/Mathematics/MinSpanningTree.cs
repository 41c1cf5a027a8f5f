/*
 * Builds and walks a tree over nodes whose edge weights come from a symmetric dissimilarity
 * matrix. BuildTheTree grows the tree from the cheapest pair, repeatedly attaching the
 * not-yet-included index closest to any included node and filling the node and edge lists as it
 * goes. A tree made from an existing node leaves both lists null and gathers nodes lazily by a
 * depth-first walk from the handle. CollectNeighbors gathers, per depth, the edges reachable from
 * each end of a given edge without crossing back over it.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{
    public class MinSpanningTree : Graph
    {
        private List<Edge> m_lstEdges = null;
        private List<Node> m_lstNodes = null;
        public MinSpanningTree( MatrixSymmetric disimilarity ) {
            BuildTheTree( disimilarity );
        }

        /// <summary>
        /// Wraps an existing structure; the edge list stays null and the node list is filled on
        /// first use of Nodes or NumNodes.
        /// </summary>
        public MinSpanningTree( Node n ) {
            m_handle = n;
        }

        public List<Edge> Edges { get { if ( m_lstEdges == null ) return null; else return m_lstEdges; } }
        public List<Node> Nodes { get { if ( m_lstNodes == null ) CollectNodes(); return m_lstNodes; } }
        public int NumNodes { get { if ( m_lstNodes == null ) CollectNodes(); return m_lstNodes.Count; } }

        #region 
        /// <summary>
        /// Each list gets one entry per depth, starting at the edges touching that endpoint; with
        /// iMaxStepsForNeighbor = 2, entry 0 holds edges adjacent to the endpoint and entry 1 the
        /// edges one step further.
        /// </summary>
        public static void CollectNeighbors( Edge edge , int iMaxStepsForNeighbor , List<List<Edge>> lstNeighborsInBranch1 , List<List<Edge>> lstNeighborsInBranch2 ) {
            CollectNeighbors( edge.m_node1 , edge , iMaxStepsForNeighbor , 1 , lstNeighborsInBranch1 );
            CollectNeighbors( edge.m_node2 , edge , iMaxStepsForNeighbor , 1 , lstNeighborsInBranch2 );
        }
        private static void CollectNeighbors( Node node , Edge originalEdge , int iMaxSteps , int iStep , List<List<Edge>> lstNeigbors ) {
            if ( iStep > iMaxSteps ) return;
            List<Edge> lstEdges = new List<Edge>();
            // Only the edge just crossed is skipped, so the walk ends only when the graph has no
            // cycles.
            foreach ( Edge edge in node.m_lstEdges ) {
                if ( edge == originalEdge )
                    continue;
                lstEdges.Add( edge );
            }
            int iCount = lstEdges.Count;
            if ( iCount == 0 ) return;
            // Entries are created only when this depth has edges; this level is added before the
            // recursion, so each level sits at the position of its depth.
            if ( iStep <= lstNeigbors.Count )
                lstNeigbors[iStep - 1].AddRange( lstEdges );
            else
                lstNeigbors.Add( lstEdges );
            foreach ( Edge edge in lstEdges ) {
                if ( edge.m_node1 == node ) {
                    CollectNeighbors( edge.m_node2 , edge , iMaxSteps , iStep + 1 , lstNeigbors );
                } else {
                    CollectNeighbors( edge.m_node1 , edge , iMaxSteps , iStep + 1 , lstNeigbors );
                }
            }
        }
        #endregion

        private void CollectNodes() {
            m_lstNodes = new List<Node>();
            CollectNodes( m_handle , null , m_lstNodes );
        }
        /// <summary>
        /// Depth-first walk that skips the edge it arrived by; like CollectNeighbors it relies on
        /// the structure having no cycles.
        /// </summary>
        private static void CollectNodes( Node node , Edge parentEdge , List<Node> nodes ) {
            nodes.Add( node );
            foreach ( Edge edge in node.m_lstEdges ) {
                if ( edge == parentEdge ) continue;
                if ( edge.m_node1 != node )
                    CollectNodes( edge.m_node1 , edge , nodes );
                else
                    CollectNodes( edge.m_node2 , edge , nodes );
            }
        }

        /// <summary>
        /// Prim-style growth: needs at least two nodes, and reads the matrix with indices 0..size-1
        /// as node IDs, which match storage only when the matrix starts at 0. Example: d[1,0]=5,
        /// d[2,0]=2, d[2,1]=4 starts with edge 2-0 of weight 2 and then attaches 1 to node 2 with
        /// weight 4.
        /// </summary>
        private void BuildTheTree( MatrixSymmetric disimilarity ) {
            int size = disimilarity.Size;
            m_lstNodes = new List<Node>( size );
            m_lstEdges = new List<Edge>( size - 1 );
            int i;
            // false means the node is not included in tree
            // true means the node is included
            bool[] isIncluded = new bool[size];
            for ( i = 0; i < size; i++ )
                isIncluded[i] = false;
            // Comparisons are done in float; with strict greater-than the first pair found among
            // equal minima wins.
            float lowestDisimilarity = (float)disimilarity[1 , 0];
            int iKeySz = 1 , iKeyEd = 0;
            for ( i = 1; i < size; i++ ) {
                for ( int j = 0; j < i; j++ ) {
                    if ( lowestDisimilarity > (float)disimilarity[i , j] ) {
                        lowestDisimilarity = (float)disimilarity[i , j];
                        iKeySz = i;
                        iKeyEd = j;
                    }
                }
            }
            m_handle = new Node( iKeySz );
            m_lstNodes.Add( m_handle );
            m_lstNodes.Add( new Node( iKeyEd ) );
            m_lstEdges.Add( new Edge( m_lstNodes[0] , m_lstNodes[1] , lowestDisimilarity ) );
            isIncluded[iKeySz] = true;
            isIncluded[iKeyEd] = true;
            // Each pass adds exactly one node and one edge, so the tree ends with size nodes and
            // size-1 edges.
            for ( i = 2; i < size; i++ ) {
                lowestDisimilarity = float.MaxValue;
                int indexCand = -1;
                Node parentNode = null;
                int j, r, index;
                for ( j = 0; j < i; j++ ) {
                    r = m_lstNodes[j].m_iID;
                    // Entries below r are read as [r, index] and those above as [index, r],
                    // staying in the stored lower triangle.
                    for ( index = 0; index < r; index++ ) {
                        if ( isIncluded[index] == false && lowestDisimilarity > (float)disimilarity[r , index] ) {
                            lowestDisimilarity = (float)disimilarity[r , index];
                            indexCand = index;
                            parentNode = m_lstNodes[j];
                        }
                    }
                    for ( index = r + 1; index < size; index++ ) {
                        if ( isIncluded[index] == false && lowestDisimilarity > (float)disimilarity[index , r] ) {
                            lowestDisimilarity = (float)disimilarity[index , r];
                            indexCand = index;
                            parentNode = m_lstNodes[j];
                        }
                    }
                }
                Node node = new Node( indexCand );
                m_lstNodes.Add( node );
                m_lstEdges.Add( new Edge( parentNode , node , lowestDisimilarity ) );
                isIncluded[indexCand] = true;
            }
            WeightStatistics( m_lstEdges );
        }
    }
}
