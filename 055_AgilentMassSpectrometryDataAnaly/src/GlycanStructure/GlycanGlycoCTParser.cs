/*
 * Builds a GlycanTree from GlycoCT-style text in a single pass over its lines, switching mode on
 * lines that start with RES, LIN, UND or REP. Residue lines create nodes and register them in a
 * dictionary by id. Linkage lines look up both ends there, so a linkage only takes effect if both
 * residues were declared earlier. An UND header hangs one bracket node under the deepest node read
 * so far, and REP headers add bracket nodes around a repeat unit. After the pass, every edge is
 * revisited so substituent nodes such as acetyl or sulfate are folded into their parent's name or
 * labels, and SetSymbol recomputes the parent's colour and shape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	public class GlycanGlycoCTParser : GlycanParser
	{
		public GlycanTree ParseStructureSpec(string structureSpec)
		{
			GlycanTree result = new GlycanTree();

			// Splitting on both '\n' and '\r' turns CRLF input into blank entries between lines;
			// those match no header or regex and are skipped.
			String[] lines = structureSpec.Split('\n', '\r');
			bool readResidues = false;
			bool readLinkages = false;
			bool readUndetermined = false;
			// readRepeats is cleared by LIN and UND headers but not by RES, so residues listed
			// after a REP header are still checked against the repeat bounds.
			bool readRepeats = false;
			result.Nodes.Clear();
			result.Edges.Clear();
			// Residues are keyed by numeric id, and names starting with "r" are also keyed by name
			// so REP lines can find them as "r" plus the repeat number; a second residue with the
			// same key makes Add throw.
			Dictionary<string, GlycanTree.GlycanNode> resIdToNode = new Dictionary<string, GlycanTree.GlycanNode>();
			result.GlycanId = null;

			char[] splitChars = new char[] { ' ', '\t', '\r', '\n' };
			GlycanTree.GlycanNode undeterminedNode = null;
			// repeats, nDashNode and newNode are set by a REP header and read by the residue lines
			// that follow it.
			string[] repeats = null;
			GlycanTree.GlycanNode nDashNode = null;
			GlycanTree.GlycanNode newNode = null;
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].StartsWith("RES"))
				{
					readResidues = true;
					readLinkages = false;
				}
				else if (lines[i].StartsWith("LIN"))
				{
					readResidues = false;
					readLinkages = true;
					readRepeats = false;
				}
				else if (lines[i].StartsWith("UND"))
				{
					readResidues = false;
					readLinkages = false;
					readUndetermined = true;
					readRepeats = false;

					// Only one undetermined node is made per tree, however many UND headers
					// appear.
					if (undeterminedNode == null)
					{
						undeterminedNode = new GlycanTree.GlycanNode();
						undeterminedNode.Id = "-1";
						undeterminedNode.Name = "";

						// This needs HeadNode, so at least one residue must come before UND; with
						// no children under the head, the head itself is the parent.
						GlycanTree.GlycanNode parent = findDeepestNode(result);

						// With Id "-1" SetSymbol picks the curly bracket shape, and the empty name
						// falls through to the white colour.
						SetSymbol(undeterminedNode);
						GlycanTree.GlycanEdge newEdge = new GlycanTree.GlycanEdge();
						newEdge.ParentNode = parent;
						newEdge.ChildNode = undeterminedNode;
						newEdge.ParentLinkage = "";
						newEdge.ChildLinkage = "";
						parent.Children.Add(undeterminedNode);
						result.Edges.Add(newEdge);
						result.Nodes.Add(undeterminedNode);
					}
				}
				else if (lines[i].StartsWith("REP"))
				{
					readResidues = false;
					readLinkages = false;
					readRepeats = true;
					// For "REP1:13o(4+1)10d=-1--1", group 1 is "1", group 2 is "13" and group 3 is
					// "10"; the lazy digit groups grow until the following non-digit matches.
					Regex rep = new Regex(@"REP(\d+?):(\d+?)\D\(.*\)(\d+?)\D=");
					Match repMatch = rep.Match(lines[i]);
					if (repMatch.Success)
					{
						repeats = new String[2];
						repeats[0] = repMatch.Groups[2].Value; //from r1
						repeats[1] = repMatch.Groups[3].Value; //to r2

						// The indexer throws if no residue named "r" plus this number was declared
						// earlier.
						nDashNode = resIdToNode["r" + repMatch.Groups[1]];
						newNode = new GlycanTree.GlycanNode();
						// The "[]" suffix marks this as the opening bracket; SetSymbol uses the
						// same suffix to choose LeftBracket for r-named nodes.
						newNode.Id = nDashNode.Id + "[]";
						newNode.Symbol.Shape = new LeftBracket();
						newNode.InsertNodeAfter(nDashNode, result, ' ');
						resIdToNode.Add(newNode.Id, newNode);
						result.Nodes.Add(newNode);
					}
				}
				else
				{
					if (readResidues)
					{
						// "1b:b-dglc-HEX-1:5" yields id "1" and name "b-dglc-HEX-1:5";
						// "2s:n-acetyl" yields id "2" and name "n-acetyl".
						Regex resRegex = new Regex(@"(\d+?)\D:(.*)");
						Match match = resRegex.Match(lines[i]);
						if (match.Success)
						{
							GlycanTree.GlycanNode newRes = new GlycanTree.GlycanNode();
							newRes.Id = match.Groups[1].Value;
							newRes.Name = match.Groups[2].Value;
							// Continuing the example, remapName gives "b-dGlc", and cleanupName
							// later reduces it to "Glc".
							newRes.Name = remapName(newRes.Name);

							// The test comes after remapping, so a name remapped to "Fuc" or "Xyl"
							// also gets RightAngleOnly.
							if (newRes.Name.ToLower().Contains("fuc") || newRes.Name.ToLower().Contains("xyl"))
							{
								newRes.RightAngleOnly = true;
							}

							// The first character of the remapped name carries the anomer, so 'b'
							// becomes β; substituent names such as "n-acetyl" map to a space.
							char linkage = mapLinkage(newRes.Name[0]);

							SetSymbol(newRes);

							result.Nodes.Add(newRes);

							if (newRes.Name.StartsWith("r"))
							{
								resIdToNode.Add(newRes.Name, newRes);
							}
							
							resIdToNode.Add(newRes.Id, newRes);

							// The head is simply the first residue read.
							if (result.HeadNode == null)
								result.HeadNode = newRes;

							// Only the first residue after an UND header is attached under the
							// undetermined node, and readUndetermined is cleared straight away.
							if (readUndetermined)
							{
								readUndetermined = false;
								GlycanTree.GlycanEdge newEdge = new GlycanTree.GlycanEdge();
								newEdge.ParentNode = undeterminedNode;
								newEdge.ParentNode.Children.Add(newRes);
								newEdge.ParentLinkage = "";
								newEdge.ChildNode = newRes;
								newEdge.ChildNode.Parents.Add(undeterminedNode);								

								newEdge.ChildLinkage = linkage.ToString();

								result.Edges.Add(newEdge);
								// Cleaning an already cleaned name is harmless, because
								// cleanupName only rewrites names that have a "-" after their
								// first character.
								newRes.Name = cleanupName(newRes.Name);
							}
							if (readRepeats)
							{
								// The residue that starts the repeat gets the opening bracket
								// placed before it, and the residue that ends it gets the "r" node
								// placed after it with its anomer symbol.
								if (newRes.Id.Equals(repeats[0]))
								{
									newRes.InsertNodeBefore(newNode, result);
								}
								if (newRes.Id.Equals(repeats[1]))
								{
									newRes.InsertNodeAfter(nDashNode, result, linkage);
								}
							}
						}
					}
					else if (readLinkages)
					{
						GlycanTree.GlycanEdge newEdge = new GlycanTree.GlycanEdge();
						// "1:1o(4+1)2d" gives parent "1" in group 2, parent position "4" in group
						// 3 and child "2" in group 4; group 3 also accepts "-1" and alternatives
						// such as "3|6".
						Regex linRegex = new Regex(@"(\d+?):(\d*).\((-?[\d|]*)\+.*\)(-?[\d|]*)\D");
						Match match = linRegex.Match(lines[i]);
						if (match.Success)
						{
							if (resIdToNode.ContainsKey(match.Groups[4].Value))
							{
								newEdge.ChildNode = resIdToNode[match.Groups[4].Value];
								// The anomer is read from the child's first character before its
								// name is cleaned, for example 'b' from "b-dGal".
								newEdge.ChildLinkage = newEdge.ChildNode.Name.Substring(0, 1);
								newEdge.ChildNode.Name = cleanupName(newEdge.ChildNode.Name);
								if (resIdToNode.ContainsKey(match.Groups[2].Value))
								{
									newEdge.ParentNode = resIdToNode[match.Groups[2].Value];
									newEdge.ParentLinkage = match.Groups[3].Value;
									if (newEdge.ChildLinkage.Length > 0)
									{
										newEdge.ChildLinkage = mapLinkage(newEdge.ChildLinkage[0]).ToString();
									}
									result.Edges.Add(newEdge);

									//add nodes to tree
									GlycanTree.GlycanNode parent = newEdge.ParentNode;
									GlycanTree.GlycanNode child = newEdge.ChildNode;
									child.SortKey = newEdge.ParentLinkage;
									child.ParentEdge = newEdge;
									// Inserting at index 0 leaves Children in reverse order of the
									// LIN lines.
									parent.Children.Insert(0, child);
									child.Parents.Add(parent);
									// A missing or "-1" position is stored as "0"; SortKey is
									// changed with it, but it keeps the "|" that the next line
									// turns into "/" (for example "3|6" becomes "3/6").
									if (newEdge.ParentLinkage.Length < 1 || newEdge.ParentLinkage.Equals("-1"))
									{
										newEdge.ParentLinkage = "0";
										child.SortKey = "0";
									}
									newEdge.ParentLinkage = Regex.Replace(newEdge.ParentLinkage, @"\|", "/");
									// When an UND section exists, linkages whose parent has no
									// parents also tie that parent to the undetermined node.
									if (undeterminedNode != null && newEdge.ParentNode.Parents.Count == 0)
									{
										GlycanTree.GlycanEdge backbone = new GlycanTree.GlycanEdge();
										backbone.ParentNode = undeterminedNode;
										backbone.ParentLinkage = "";
										backbone.ChildNode = newEdge.ParentNode;
										backbone.ChildLinkage = "";
										undeterminedNode.Children.Add(newEdge.ParentNode);
										child.Parents.Add(undeterminedNode);
										result.Edges.Add(backbone);
									}
								}
							}
						}
					}
				}
			}
			// HeadNode is null if no residue line matched, so input needs at least one residue.
			result.HeadNode.Name = cleanupName(result.HeadNode.Name);
			// Walking from the end keeps the indices of unvisited edges valid if a removal
			// shortens Edges.
			for (int i = result.Edges.Count - 1; i >= 0; i--)
			{
				cleanupSubstituents(result, result.Edges[i]);
			}

			// AmbiguousNode stays null when there was no UND section.
			result.AmbiguousNode = undeterminedNode;

			return result;
		}

		/// <summary>
		/// "b-dGlc" matches as 'b', '-', 'd' and captures "Glc"; "n-acetyl" captures "acetyl";
		/// names of two characters or fewer are returned unchanged.
		/// </summary>
		private string cleanupName(string name)
		{
			if (name.Length > 2)
			{
				System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@".-[d,l]?(\D+)-?");
				System.Text.RegularExpressions.Match match = regex.Match(name);
				if (match.Success)
				{
					name = match.Groups[1].Value;
				}
			}
			return name;
		}

		//last thing called in the parsing process
		private void cleanupSubstituents(GlycanTree result, GlycanTree.GlycanEdge e)
		{
			// Substituents are matched by substring of the child's name in this fixed order; for
			// example "Glc" with an "acetyl" child becomes "GlcNac", which SetSymbol shows as a
			// blue square.
			if (e.ChildNode.Name.Contains("acetyl"))
			{
				e.ParentNode.Name = e.ParentNode.Name + "Nac";
				e.ChildNode.RemoveNode(result);
				SetSymbol(e.ParentNode);
			}
			else if (e.ChildNode.Name.Contains("anhydro"))
			{
				e.ParentNode.Name = e.ParentNode.Name + "?";
				e.ChildNode.RemoveNode(result);
				SetSymbol(e.ParentNode);
			}
			else if (e.ChildNode.Name.Contains("pyruvate"))
			{
				e.ParentNode.Name = e.ParentNode.Name + "?";
				e.ChildNode.RemoveNode(result);
				SetSymbol(e.ParentNode);
			}
			else if (e.ChildNode.Name.Contains("methyl"))
			{
				// Labels are only added when the substituent node has no children of its own.
				if (e.ChildNode.Children.Count < 1)
					mapSubstituentLinkage(e.ParentLinkage, "Me", e.ParentNode);
				e.ChildNode.RemoveNode(result);
				SetSymbol(e.ParentNode);
			}
			else if (e.ChildNode.Name.Contains("phosphate"))
			{
				if (e.ChildNode.Children.Count < 1)
					mapSubstituentLinkage(e.ParentLinkage, "P", e.ParentNode);
				e.ChildNode.RemoveNode(result);
				SetSymbol(e.ParentNode);
			}
			else if (e.ChildNode.Name.Contains("sulphate") || e.ChildNode.Name.Contains("sulfate"))
			{
				if (e.ChildNode.Children.Count < 1)
					mapSubstituentLinkage(e.ParentLinkage, "S", e.ParentNode);
				e.ChildNode.RemoveNode(result);
				SetSymbol(e.ParentNode);
			}
			else if (e.ChildNode.Name.Contains("glycolyl"))
			{
				e.ParentNode.Name = e.ParentNode.Name + "Gc";
				e.ChildNode.RemoveNode(result);
				SetSymbol(e.ParentNode);
			}
			else if (e.ChildNode.Name.Contains("amino"))
			{
				// An amino group at position 2 is merged into the name, for example "Gal" becomes
				// "GalN"; other positions go to a label.
				if (e.ParentLinkage.Equals("2"))
				{
					e.ParentNode.Name = e.ParentNode.Name + "N";
				}
				else
				{
					mapSubstituentLinkage(e.ParentLinkage, "N", e.ParentNode);
				}
				e.ChildNode.RemoveNode(result);
				SetSymbol(e.ParentNode);
			}
		}

		private void mapSubstituentLinkage(String linkageString, String substituent, GlycanTree.GlycanNode node)
		{
			// A position that sorts before "1", such as the "0" written for missing positions, is
			// treated as unknown.
			if (linkageString.CompareTo("1") < 0)
			{
				linkageString = "";
			}

			if (linkageString.Length < 1 || linkageString.Equals("-1"))
			{
				//no linking info
				if (node.TopLabel.Length <= node.BottomLabel.Length)
				{
					node.TopLabel = node.TopLabel + substituent + " ";
				}
				else
				{
					node.BottomLabel = node.BottomLabel + substituent + " ";
				}
			}
			else if (linkageString.CompareTo("3") > 0)
			{
				node.TopLabel = node.TopLabel + linkageString + substituent + " ";
			}
			else
			{
				node.BottomLabel = node.BottomLabel + linkageString + substituent + " ";
			}
		}

		private char mapLinkage(char linkage)
		{
			if (linkage == 'a')
			{
				return 'α';
			}
			else if (linkage == 'b')
			{
				return 'β';
			}
			else
			{
				return ' ';
			}
		}

		/// <summary>
		/// Specific endings are tested before the generic Contains checks, so "a-lgal-HEX-1:5|6:d"
		/// becomes "a-lFuc" rather than a Gal name.
		/// </summary>
		private string remapName(string name)
		{
			string anomer = "";

			if (name.EndsWith("|6:a"))
				anomer = "a";

			// Substring(0, 3) keeps the anomer, the dash and the configuration letter; the "x-"
			// forms keep only two characters because they have no configuration letter.
			if (name.EndsWith("ara-PEN-x:x"))
			{
				return name.Substring(0, 3) + "Ara" + anomer;
			}
			else if (name.EndsWith("gro-dgal-NON-2:6|1:a|2:keto|3:d"))
			{
				return name.Substring(0, 3) + "Neu" + anomer;
			}
			else if (name.EndsWith("glc-HEX-1:5|6:d"))
			{
				return name.Substring(0, 3) + "Qui" + anomer;
			}
			else if (name.EndsWith("gal-HEX-1:5|6:d"))
			{
				return name.Substring(0, 3) + "Fuc" + anomer;
			}
			else if (name.EndsWith("man-HEX-1:5|6:d"))
			{
				return name.Substring(0, 3) + "Rha" + anomer;
			}
            else if (name.Equals("x-HEX-1:5"))
			{
				return name.Substring(0, 2) + "Hex" + anomer;
			}
            else if (name.Equals("x-PEN-1:4"))
			{
				return name.Substring(0, 2) + "Pen" + anomer;
			}
			else if (name.Contains("gal-HEX-"))
			{
				return name.Substring(0, 3) + "Gal" + anomer;
			}
			else if (name.Contains("man-HEX-"))
			{
				return name.Substring(0, 3) + "Man" + anomer;
			}
			else if (name.Contains("glc-HEX-"))
			{
				return name.Substring(0, 3) + "Glc" + anomer;
			}
			else if (name.Contains("ido-HEX-"))
			{
				return name.Substring(0, 3) + "Ido" + anomer;
			}
			else if (name.Contains("xyl-PEN-"))
			{
				return name.Substring(0, 3) + "Xyl" + anomer;
			}
			else
			{
				return name;
			}
		}

		void SetSymbol(GlycanTree.GlycanNode node)
		{
			// Colour and shape come from two separate first-match chains over the lower-cased
			// name, so the order of the tests decides overlapping names such as "neu5ac".
			string sugar = node.Name.Trim().ToLower();
			if (sugar.Contains("neu") && sugar.Contains("ac"))
			{
				node.Symbol.Color = Color.FromArgb(200, 0, 200);
			}
			else if (sugar.Contains("neu") && sugar.Contains("gc"))
			{
				node.Symbol.Color = Color.FromArgb(233, 255, 255);
			}
			else if (sugar.Contains("kdn") || sugar.Contains("neu"))
			{
				node.Symbol.Color = Color.FromArgb(0, 200, 50);
			}
			else if (sugar.Contains("rha"))
			{
				node.Symbol.Color = Color.FromArgb(0, 200, 50);
			}
			else if (sugar.Contains("idoa"))
			{
				node.Symbol.Color = Color.FromArgb(150, 100, 50);
			}
			else if (sugar.Contains("gal"))
			{
				node.Symbol.Color = Color.FromArgb(225, 255, 0);
			}
			else if (sugar.Contains("glc") || sugar.Contains("glu") || sugar.Contains("qui"))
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
			else
			{
				node.Symbol.Color = Color.FromArgb(255, 255, 255);
			}

			// The undetermined node is recognised by Id "-1" before any name test.
			if (node.Id.Equals("-1"))
			{
				node.Symbol.Shape = new LeftCurlyBracket();
			}
			else if (sugar.Contains("rha") || sugar.Contains("qui"))
			{
				node.Symbol.Shape = new RotatedTriangle();
			}
			else if (sugar.EndsWith("glcn"))
			{
				node.Symbol.Shape = new DiagonalSquare();
			}
			else if (sugar.EndsWith("galn"))
			{
				node.Symbol.Shape = new DiagonalSquare();
			}
			else if (sugar.EndsWith("mann"))
			{
				node.Symbol.Shape = new DiagonalSquare();
			}
			else if (sugar.EndsWith("hexn"))
			{
				node.Symbol.Shape = new DiagonalSquare();
			}
			else if (sugar.EndsWith("glca"))
			{
				node.Symbol.Shape = new TopHalfDiamond();
			}
			else if (sugar.EndsWith("idoa"))
			{
				node.Symbol.Shape = new BottomHalfDiamond();
			}
			else if (sugar.EndsWith("gala"))
			{
				node.Symbol.Shape = new LeftHalfDiamond();
			}
			else if (sugar.EndsWith("mana"))
			{
				node.Symbol.Shape = new RightHalfDiamond();
			}
			else if (sugar.Contains("neu") || sugar.Contains("kdn"))
			{
				node.Symbol.Shape = new Diamond();
			}
			else if (sugar.EndsWith("xyl") || sugar.EndsWith("pen"))
			{
				node.Symbol.Shape = new Star();
			}
			else if (sugar.EndsWith("ara"))
			{
				node.Symbol.Shape = new Pentangle();
				node.Symbol.Label = "Ara";
			}
			else if (sugar.EndsWith("ac"))
			{
				node.Symbol.Shape = new Square();
			}
			else if (sugar.EndsWith("fuc"))
			{
				node.Symbol.Shape = new Triangle();
			}
			else if (sugar.StartsWith("r") && sugar.Length > 1 && Char.IsDigit(sugar[1]))
			{
				if (node.Id.EndsWith("[]"))
				{
					node.Symbol.Shape = new LeftBracket();
				}
				else
				{
					node.Symbol.Shape = new RightBracket();
				}
			}
		}


		//Recursively drill to the bottom of tree
		private GlycanTree.GlycanNode findDeepestNode(GlycanTree tree)
		{
			// Only a leaf strictly deeper than the current best replaces it, so ties go to the
			// first leaf in Children order, and a head with no children is returned itself.
			int depth = 0;
			GlycanTree.GlycanNode deepest = tree.HeadNode;
			parseTree(tree.HeadNode, ref deepest, ref depth, 0);
			return deepest;
		}

		//Recursively drill to the bottom of tree
		private void parseTree(GlycanTree.GlycanNode node, ref GlycanTree.GlycanNode deepestNode, ref int maxDepth, int myDepth)
		{
			// The depth-first recursion assumes Children links form no cycle.
			if (node.Children.Count == 0)
			{
				if (myDepth > maxDepth)
				{
					maxDepth = myDepth;
					deepestNode = node;
				}
				return;
			}
			else
			{
				for (int i = 0; i < node.Children.Count; i++)
				{
					this.parseTree(node.Children[i], ref  deepestNode, ref maxDepth, myDepth + 1);
				}
			}
		}
	}
}
