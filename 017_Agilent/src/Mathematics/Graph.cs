/*
 * Holds the node and edge types of an undirected weighted graph, plus mean and spread statistics
 * over edge weights. Creating an Edge registers it in the edge lists of both its nodes, which is
 * what FindEdge searches. WeightStatistics fills the two values the properties expose.
 */
using System.Collections.Generic;

namespace Mathematics
{
	public class Graph
	{
		public class Node
		{
			public int m_iID;
			public List<Edge> m_lstEdges;

			public Node (int iID)
			{
				m_iID = iID;
				m_lstEdges = new List<Edge>(4);
			}

			public int ID { get { return m_iID; } }
		}

		public class Edge
		{
			public Node m_node1;
			public Node m_node2;
			public float m_fWeight;

			/// <summary>
			/// Adds itself to both nodes' lists, so the edge is reachable from either end. An edge
			/// from a node to itself appears twice in that node's list.
			/// </summary>
			public Edge (Node node1, Node node2, float fWeight)
			{
				m_node1 = node1;
				m_node2 = node2;
				m_fWeight = fWeight;

				m_node1.m_lstEdges.Add (this);
				m_node2.m_lstEdges.Add (this);
			}
		};

		protected Node m_handle;
		protected float m_fAverageWeight;
		protected float m_fAveSqDev;

		public Graph ()
		{ }

		public float AverageWeight { get { return m_fAverageWeight; } }
		public float AveSqDev { get { return m_fAveSqDev; } }
			
		/// <summary>
		/// Scans only n1's list and returns the first edge that touches n2 in either position, or
		/// null.
		/// </summary>
		public static Edge FindEdge (Node n1, Node n2)
		{
			Edge edge = null;

			foreach (Edge e in n1.m_lstEdges)
			{
				if (e.m_node1 == n2 || e.m_node2 == n2)
				{
					edge = e;
					break;
				}
			}

			return edge;
		}

		/// <summary>
		/// Stores the mean weight and the mean squared deviation, dividing by the count rather than
		/// count minus one: weights 1 and 3 give 2 and 1. An empty list divides zero by zero and
		/// yields NaN.
		/// </summary>
		protected void WeightStatistics (List<Edge> lstEdges)
		{
			int nEdges = lstEdges.Count;

			m_fAverageWeight = 0.0f;
			foreach (Edge e in lstEdges)
				m_fAverageWeight += e.m_fWeight;
			m_fAverageWeight /= nEdges;

			m_fAveSqDev = 0.0f;
			foreach (Edge e in lstEdges)
			{
				float df = m_fAverageWeight - e.m_fWeight;
				m_fAveSqDev += df * df;
			}
			m_fAveSqDev /= nEdges;
		}
	}
}
