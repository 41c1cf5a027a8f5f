using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	/// <summary>
	/// A parsed glycan: its residues (nodes) and glycosidic links (edges), the root residue, an
	/// optional node that carries the undetermined (ambiguous) part, and the parse state.
	/// </summary>
	public class GlycanTree
	{
		private readonly List<GlycanNode> m_nodes = new List<GlycanNode>();
		private readonly List<GlycanEdge> m_edges = new List<GlycanEdge>();

		public List<GlycanNode> Nodes { get { return m_nodes; } }

		public List<GlycanEdge> Edges { get { return m_edges; } }

		/// <summary>The root residue (reducing end).</summary>
		public GlycanNode HeadNode { get; set; }

		/// <summary>The bracket node under which residues of undetermined position hang; null if none.</summary>
		public GlycanNode AmbiguousNode { get; set; }

		/// <summary>The identifier of the entry the structure came from (KEGG ENTRY), else null.</summary>
		public string GlycanId { get; set; }

		/// <summary>Set when the structure could not be read or laid out.</summary>
		public bool ParseError { get; set; }

		/// <summary>
		/// How a residue is drawn: its shape, fill colour, outline pen and label.
		/// </summary>
		public class GlycanSymbol
		{
			public GlycanSymbol()
			{
				Shape = new Circle();
				Color = Color.White;
				Label = string.Empty;
			}

			public GlycanShape Shape { get; set; }
			public Color Color { get; set; }
			public Pen Pen { get; set; }
			public string Label { get; set; }

			public void Draw(Graphics g, Rectangle rect, int rotation)
			{
				Shape.Draw(g, Color, Pen, Label, rect, rotation);
			}

			public void Draw(IGraphics ig, Rectangle rect, int rotation)
			{
				Shape.Draw(ig, Color, Pen, Label, rect, rotation);
			}
		}

		/// <summary>
		/// A residue. Bounds holds its place and size in layout grid units (the layout writes X and Y).
		/// </summary>
		public class GlycanNode
		{
			public Rectangle Bounds = new Rectangle(0, 0, 6, 6);

			private readonly List<GlycanNode> m_children = new List<GlycanNode>();
			private readonly List<GlycanNode> m_parents = new List<GlycanNode>();
			private GlycanSymbol m_symbol = new GlycanSymbol();

			public GlycanNode()
			{
				Id = string.Empty;
				Name = string.Empty;
				TopLabel = string.Empty;
				BottomLabel = string.Empty;
			}

			public string Id { get; set; }
			public string Name { get; set; }
			/// <summary>Orders siblings; normally the parent-side linkage position.</summary>
			public string SortKey { get; set; }
			/// <summary>Drawn only at a right angle to its parent (fucose, xylose).</summary>
			public bool RightAngleOnly { get; set; }
			/// <summary>Substituent labels drawn above and below the symbol ("2NAc 6S ").</summary>
			public string TopLabel { get; set; }
			public string BottomLabel { get; set; }
			public GlycanSymbol Symbol { get { return m_symbol; } set { m_symbol = value; } }
			public GlycanEdge ParentEdge { get; set; }
			public List<GlycanNode> Children { get { return m_children; } }
			public List<GlycanNode> Parents { get { return m_parents; } }

			/// <summary>
			/// Returns a substituent label; without linkages, the position digits in front of each
			/// substituent are dropped ("2NAc 6S " gives "NAc S").
			/// </summary>
			public string RemoveLinkage(string label, bool showLinkage)
			{
				if (label == null)
				{
					return string.Empty;
				}
				if (showLinkage)
				{
					return label.Trim();
				}
				StringBuilder sb = new StringBuilder();
				foreach (string token in label.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
				{
					if (sb.Length > 0)
					{
						sb.Append(' ');
					}
					sb.Append(token.TrimStart('0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '-', ','));
				}
				return sb.ToString();
			}

			/// <summary>
			/// Puts this node right after (below) the given node: this becomes the given node's only
			/// child, linked with the given child-side linkage, and takes over its former children.
			/// </summary>
			public void InsertNodeAfter(GlycanNode node, GlycanTree tree, char linkage)
			{
				foreach (GlycanNode child in node.Children)
				{
					m_children.Add(child);
					child.Parents.Remove(node);
					child.Parents.Add(this);
				}
				foreach (GlycanEdge edge in tree.Edges)
				{
					if (edge.ParentNode == node)
					{
						edge.ParentNode = this;
					}
				}
				node.Children.Clear();
				Link(node, this, tree, linkage.ToString().Trim());
			}

			/// <summary>
			/// Puts this node right before (above) the given node: this takes its place under its
			/// parents and the given node becomes this node's child.
			/// </summary>
			public void InsertNodeBefore(GlycanNode node, GlycanTree tree)
			{
				foreach (GlycanNode parent in node.Parents)
				{
					int index = parent.Children.IndexOf(node);
					if (index >= 0)
					{
						parent.Children[index] = this;
					}
					m_parents.Add(parent);
				}
				foreach (GlycanEdge edge in tree.Edges)
				{
					if (edge.ChildNode == node)
					{
						edge.ChildNode = this;
						ParentEdge = edge;
					}
				}
				node.Parents.Clear();
				if (tree.HeadNode == node)
				{
					tree.HeadNode = this;
				}
				Link(this, node, tree, string.Empty);
			}

			/// <summary>
			/// Takes this node (a substituent) out of the tree: its link to its parent goes, and its
			/// own children, if any, hang from its first parent instead.
			/// </summary>
			public void RemoveNode(GlycanTree tree)
			{
				tree.Nodes.Remove(this);
				tree.Edges.RemoveAll(e => e.ChildNode == this);
				GlycanNode parent = m_parents.Count > 0 ? m_parents[0] : null;
				foreach (GlycanNode p in m_parents)
				{
					p.Children.Remove(this);
				}
				foreach (GlycanNode child in m_children)
				{
					child.Parents.Remove(this);
					if (parent != null)
					{
						child.Parents.Add(parent);
						parent.Children.Add(child);
					}
				}
				foreach (GlycanEdge edge in tree.Edges)
				{
					if (edge.ParentNode == this)
					{
						edge.ParentNode = parent;
					}
				}
				if (parent == null)
				{
					tree.Edges.RemoveAll(e => e.ParentNode == null);
				}
				m_children.Clear();
				m_parents.Clear();
			}

			private static void Link(GlycanNode parent, GlycanNode child, GlycanTree tree, string childLinkage)
			{
				GlycanEdge edge = new GlycanEdge();
				edge.ParentNode = parent;
				edge.ChildNode = child;
				edge.ParentLinkage = string.Empty;
				edge.ChildLinkage = childLinkage;
				parent.Children.Add(child);
				child.Parents.Add(parent);
				child.ParentEdge = edge;
				tree.Edges.Add(edge);
			}

			public override string ToString()
			{
				return Name;
			}
		}

		/// <summary>
		/// A glycosidic link: the parent-side position ("4") and the child-side anomer ("β").
		/// </summary>
		public class GlycanEdge
		{
			public GlycanEdge()
			{
				ParentLinkage = string.Empty;
				ChildLinkage = string.Empty;
			}

			public GlycanNode ParentNode { get; set; }
			public GlycanNode ChildNode { get; set; }
			public string ParentLinkage { get; set; }
			public string ChildLinkage { get; set; }
		}
	}
}
