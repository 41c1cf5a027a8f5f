/*
 * Builds a GlycanTree from a KEGG KCF-style record: ENTRY supplies the glycan id, NODE lines
 * create positioned nodes, and EDGE lines link child to parent through a dictionary of node ids.
 * Reading stops at a "///" line. The head is the first node left without parents. SetSymbol picks
 * each node's colour and shape, using the m_Openbrackets field to alternate "*" nodes between the
 * two bracket shapes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	public class GlycanKeggParser : GlycanParser
	{
		/// <summary>
		/// This counter lives on the parser instance and is not reset by ParseStructureSpec, so an
		/// odd number of "*" nodes makes the next record start with a left bracket.
		/// </summary>
		private int m_Openbrackets = 0;

		public GlycanTree ParseStructureSpec(string structureSpec)
		{
			GlycanTree result = new GlycanTree();

			string[] lines = structureSpec.Split('\n', '\r');
			bool readNodes = false, readEdges = false;
			result.Nodes.Clear();
			result.Edges.Clear();
			Dictionary<string, GlycanTree.GlycanNode> idToNode = new Dictionary<string, GlycanTree.GlycanNode>();
			result.GlycanId = null;

			char[] splitChars = new char[] { ' ', '\t', '\r', '\n' };
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].StartsWith("ENTRY"))
				{
					string[] tokens = lines[i].Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
					// The ENTRY line needs a second token, or indexing throws.
					result.GlycanId = tokens[1];
				}
				else if (lines[i].StartsWith("NODE"))
				{
					readNodes = true;
					readEdges = false;
				}
				else if (lines[i].StartsWith("EDGE"))
				{
					readNodes = false;
					readEdges = true;
				}
				else if (lines[i].StartsWith("///"))
				{
					break;
				}
				else
				{
					string[] temp = lines[i].Split(splitChars, StringSplitOptions.RemoveEmptyEntries); ;
					// The check allows two tokens, but node lines read four and edge lines read
					// three, so shorter lines throw.
					if (temp.Length >= 2)
					{
						if (readNodes)
						{
							GlycanTree.GlycanNode newNode = new GlycanTree.GlycanNode();
							newNode.Id = temp[0];
							newNode.Name = temp[1];
							// For "1 GlcNAc 15.5 0", X is 15: invariant culture fixes '.' as the
							// decimal mark, and the cast truncates.
							newNode.Bounds.X = (int)float.Parse(temp[2], CultureInfo.InvariantCulture);
							newNode.Bounds.Y = (int)float.Parse(temp[3], CultureInfo.InvariantCulture);

							SetSymbol(newNode);

							if (newNode.Name.ToLower().Contains("fuc") || newNode.Name.ToLower().Contains("xyl"))
							{
								newNode.RightAngleOnly = true;
							}

							// "S" nodes get a symbol but are neither listed nor registered, so
							// edges that refer to them are dropped.
							if (newNode.Name.Equals("S"))
							{
								continue;
							}

							result.Nodes.Add(newNode);

							idToNode.Add(newNode.Id, newNode);
						}
						if (readEdges)
						{
							GlycanTree.GlycanEdge newEdge = new GlycanTree.GlycanEdge();
							// For "1 2:a1 1:4", the child is node 2 with linkage "a1" and the
							// parent is node 1 at position "4".
							string[] t = temp[1].Split(':', '\r', '\n');
							if (idToNode.ContainsKey(t[0]))
							{
								newEdge.ChildNode = idToNode[t[0]];
								newEdge.ChildLinkage = t.Length > 1 ? t[1] : "";
								t = temp[2].Split(':', '\r', '\n');
								if (idToNode.ContainsKey(t[0]))
								{
									newEdge.ParentNode = idToNode[t[0]];
									newEdge.ParentLinkage = t.Length > 1 ? t[1] : "";
									if (newEdge.ChildLinkage.Length > 0)
									{
										if (newEdge.ChildLinkage[0] == 'a')
										{
											// The whole linkage is replaced, so "a1" becomes just
											// "α".
											newEdge.ChildLinkage = "α";
										}
										if (newEdge.ChildLinkage[0] == 'b')
										{
											newEdge.ChildLinkage = "β";
										}
									}
									result.Edges.Add(newEdge);

									//add nodes to tree
									GlycanTree.GlycanNode parent = newEdge.ParentNode;
									GlycanTree.GlycanNode child = newEdge.ChildNode;
									// SortKey keeps the raw position, even when the empty
									// ParentLinkage is changed to "0" below.
									child.SortKey = newEdge.ParentLinkage;
									// Children keep EDGE-line order.
									parent.Children.Add(child);
									child.Parents.Add(parent);
									if (newEdge.ParentLinkage.Length < 1)
									{
										newEdge.ParentLinkage = "0";
									}

								}
							}
						}
					}
				}
			}

			//find head / root node
			for (int i = 0; i < result.Nodes.Count; i++)
			{
				// The head is null when there are no nodes or every node has a parent.
				if (result.Nodes[i].Parents.Count < 1)
				{
					result.HeadNode = result.Nodes[i];
					break;
				}
			}


			return result;
		}


		//we need to define a new node's type (unspecified until we see name)
		void SetSymbol(GlycanTree.GlycanNode node)
		{
			// Unlike the colour chain, the shape chain is preceded by a separate "rha" test; when
			// no colour test matches, the node's existing colour is kept.
			string sugar = node.Name.Trim().ToLower();
			if (sugar.Contains("neu") && sugar.Contains("ac"))
			{
				node.Symbol.Color = Color.FromArgb(200, 0, 200);
			}
			else if (sugar.Contains("neu") && sugar.Contains("gc"))
			{
				node.Symbol.Color = Color.FromArgb(233, 255, 255);
			}
			else if (sugar.Contains("kdn"))
			{
				node.Symbol.Color = Color.FromArgb(0, 200, 50);
			}
			else if (sugar.Contains("rha"))
			{
				node.Symbol.Color = Color.FromArgb(0, 200, 50);
			}
			else if (sugar.Contains("glca"))
			{
				node.Symbol.Color = Color.FromArgb(0, 0, 250);
			}
			else if (sugar.Contains("idoa"))
			{
				node.Symbol.Color = Color.FromArgb(150, 100, 50);
			}
			else if (sugar.Contains("gala"))
			{
				node.Symbol.Color = Color.FromArgb(255, 255, 0);
			}
			else if (sugar.Contains("mana"))
			{
				node.Symbol.Color = Color.FromArgb(0, 200, 50);
			}
			else if (sugar.Contains("gal"))
			{
				node.Symbol.Color = Color.FromArgb(225, 255, 0);
			}
			else if (sugar.Contains("glc") || sugar.Contains("glu"))
			{
				node.Symbol.Color = Color.FromArgb(0, 0, 250);
			}
			else if (sugar.Contains("man"))
			{
				node.Symbol.Color = Color.FromArgb(0, 200, 50);
			}
			else if (sugar.Contains("fuc"))
			{
				node.Symbol.Color = Color.FromArgb(250, 0, 0);
			}
			else if (sugar.Contains("xyl"))
			{
				node.Symbol.Color = Color.FromArgb(250, 234, 213);
			}

			if (sugar.Contains("rha"))
			{
				node.Symbol.Shape = new RotatedTriangle();
			}
			// The amino sugars need an exact name, while the later tests match substrings; for
			// example "glcnac" is coloured blue and, through "ac", drawn as a square.
			if (sugar.Equals("glcn"))
			{
				node.Symbol.Shape = new DiagonalSquare();
			}
			else if (sugar.Equals("galn"))
			{
				node.Symbol.Shape = new DiagonalSquare();
			}
			else if (sugar.Equals("mann"))
			{
				node.Symbol.Shape = new DiagonalSquare();
			}
			else if (sugar.Contains("glca"))
			{
				node.Symbol.Shape = new TopHalfDiamond();
			}
			else if (sugar.Contains("idoa"))
			{
				node.Symbol.Shape = new BottomHalfDiamond();
			}
			else if (sugar.Contains("gala"))
			{
				node.Symbol.Shape = new LeftHalfDiamond();
			}
			else if (sugar.Contains("mana"))
			{
				node.Symbol.Shape = new RightHalfDiamond();
			}
			else if (sugar.Contains("neu") || sugar.Contains("kdn"))
			{
				node.Symbol.Shape = new Diamond();
			}
			else if (sugar.Contains("xyl"))
			{
				node.Symbol.Shape = new Star();
			}
			else if (sugar.Contains("ac"))
			{
				node.Symbol.Shape = new Square();
			}
			else if (sugar.Contains("uc"))
			{
				node.Symbol.Shape = new Triangle();
			}
			else if (sugar.Contains("er") || sugar.Contains("sn"))
			{
				node.Symbol.Shape = new Squiggle();
			}
			else if (sugar.Equals("*"))
			{
				// The first "*" opens with RightBracket and the next closes with LeftBracket,
				// resetting the counter.
				if (m_Openbrackets == 0)
				{
					node.Symbol.Shape = new RightBracket();
					m_Openbrackets++;
				}
				else
				{
					node.Symbol.Shape = new LeftBracket();
					m_Openbrackets = 0;
				}
			}
		}
	}
}
