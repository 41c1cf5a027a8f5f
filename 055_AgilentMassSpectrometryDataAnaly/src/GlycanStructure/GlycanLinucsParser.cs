/*
 * Parses a bracketed text spec of a glycan into a GlycanTree of nodes, edges and drawing symbols.
 * ParseStructureSpec starts a recursive ProcessNode, which creates the root when the spec begins
 * with "[]". ProcessNode then splits the text after the first '{' into top-level brace groups with
 * ParseChildren, builds a child node and edge from each group's bracketed header, and recurses
 * into that group. CleanupName shortens residue names, and SetSymbol turns each name into a color
 * and a shape. Siblings are ordered by descending linkage and equal linkages are tagged "?", then
 * the tree's edge list is sorted the same way; m_Openbrackets keeps state between SetSymbol calls,
 * including across separate parses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    public class GlycanLinucsParser : GlycanParser
    {
        /// <summary>
        /// Decides whether a "*" node opens or closes a bracket pair: 0 means the next "*" gets
        /// RightBracket and the count becomes 1, otherwise it gets LeftBracket and the count goes
        /// back to 0. ParseStructureSpec does not reset it, so an unpaired "*" in one spec flips
        /// the first bracket of the next spec parsed by the same instance.
        /// </summary>
        private int m_Openbrackets;

        public GlycanTree ParseStructureSpec(string structureSpec)
        {
            GlycanTree tree = new GlycanTree();
            ProcessNode(tree, structureSpec, null);

            // Sorts edges by descending ParentLinkage, using string comparison. This runs after
            // every ProcessNode level has appended its "?" tags, because the edges are the same
            // objects the child nodes hold. For example, "6", "3" and "0?" end up in that order.
            tree.Edges.Sort((e1, e2) => { return -e1.ParentLinkage.CompareTo(e2.ParentLinkage); });
            return tree;
        }

        /// <summary>
        /// Splits text into its top-level brace groups, each kept with the header text in front of
        /// it. For "[(1+2)][x]{}[(1+3)][y]{}}" it returns "[(1+2)][x]{}" and "[(1+3)][y]{}"; the
        /// final '}' drives the depth to -1, not 0, so that leftover text is dropped.
        /// </summary>
        private string[] ParseChildren(string structureSpec)
        {
            List<string> children = new List<string>();
            int bracketcount = 0;
            string current = "";
            for (int i = 0; i < structureSpec.Length; i++)
            {
                current = current + structureSpec[i].ToString();
                if (structureSpec[i] == '{')
                {
                    bracketcount++;
                }
                else if (structureSpec[i] == '}')
                {
                    bracketcount--;
                    // Depth 0 right after a '}' marks the end of one complete sibling group,
                    // including any nested groups inside it.
                    if (bracketcount == 0)
                    {
                        if (current.Length > 0) children.Add(current);
                        current = "";
                    }
                }
            }

            return children.ToArray();
        }

        /// <summary>
        /// Drops a leading prefix and then every lowercase 'p' and every digit. For example,
        /// "b-D-GlcpNAc" matches the first pattern, skips "b-D-", and "GlcpNAc" becomes "GlcNAc".
        /// </summary>
        private string CleanupName(string name)
        {
            string result = "";
            int start = 0;
            System.Text.RegularExpressions.Regex numberRegex = new System.Text.RegularExpressions.Regex(@"\w-\w-\w+");
            System.Text.RegularExpressions.Match match = numberRegex.Match(name);
            // The skip of 4 characters always counts from the start of the string, wherever in the
            // name the pattern matched.
            if (System.Text.RegularExpressions.Regex.Match(name, @"\w-\w-\w+").Success)
            {
                start += 4;
            }
            else if (System.Text.RegularExpressions.Regex.Match(name, @"\w-\w-ol").Success)
            {
                start += 2;
                name = name.Substring(name.Length - 3);
            }

            while (start < name.Length)
            {
                // Only lowercase 'p' is removed; an uppercase 'P' and all other letters are kept.
                if(name[start] != 'p'&& !char.IsNumber(name[start]))
                result = result + name[start].ToString();
                start++;
            }

            return result;
        }

        /// <summary>
        /// Adds the nodes and edges for one brace group to the tree, below parent. Text that is
        /// null, empty or has no '{' is a leaf with nothing to add.
        /// </summary>
        private void ProcessNode(GlycanTree tree, string structureSpec, GlycanTree.GlycanNode parent)
        {
            if (structureSpec == null) return;
            if (structureSpec.Length < 1) return;

            int child_index = structureSpec.IndexOf('{');

            if (child_index == -1) return;

            // Only the outermost spec starts with "[]". In that case a fresh root replaces the
            // passed parent and becomes the tree's HeadNode.
            if (structureSpec.StartsWith("[]"))
            {
                parent = new GlycanTree.GlycanNode();

                System.Text.RegularExpressions.Regex numberRegex = new System.Text.RegularExpressions.Regex(@"\[\]\[(.*?)\]{");
                System.Text.RegularExpressions.Match match = numberRegex.Match(structureSpec);
                if (match.Success)
                {
                    parent.Name = CleanupName(match.Groups[1].Value);
                }

                SetSymbol(parent);

                tree.Nodes.Add(parent);
                tree.HeadNode = parent;
            }
            // Everything after the first '{' is the body of this group, and ParseChildren cuts it
            // into direct children.
            string[] children = ParseChildren(structureSpec.Substring(child_index + 1, structureSpec.Length - (child_index + 1)));
            for (int i = 0; i < children.Length; i++)
            {
                GlycanTree.GlycanNode current = new GlycanTree.GlycanNode();

                System.Text.RegularExpressions.Regex numberRegex = new System.Text.RegularExpressions.Regex(@"\[(.*?)+(.*?)\]\[(.*?)\]{");
                // Group 3 is the residue text in the second pair of brackets. Its first character
                // is the anomeric letter and the rest is cleaned into the node name.
                System.Text.RegularExpressions.Match match = numberRegex.Match(children[i]);

                if (match.Success)
                {
                    current.Name = CleanupName(match.Groups[3].Value);
                    // Any name containing "fuc" or "xyl", in any case, marks the node
                    // RightAngleOnly.
                    if (current.Name.ToLower().Contains("fuc") || current.Name.ToLower().Contains("xyl"))
                        current.RightAngleOnly = true;
                    current.Parents.Add(parent);
                    current.ParentEdge = new GlycanTree.GlycanEdge();
                    current.ParentEdge.ChildNode = current;
                    current.ParentEdge.ParentNode = parent;
                    // The parent linkage is the second character of group 2. The child linkage is
                    // the first character of group 3, so a residue such as "b-D-GlcpNAc" gives
                    // "b".
                    current.ParentEdge.ParentLinkage = match.Groups[2].Value[1].ToString();
                    current.ParentEdge.ChildLinkage = match.Groups[3].Value[0].ToString();
                    if (current.ParentEdge.ChildLinkage.Length > 0)
                    {
                        // Maps the anomeric letter 'a' to "α" and 'b' to "β"; any other character
                        // is left as it is.
                        if (current.ParentEdge.ChildLinkage[0] == 'a')
                        {
                            current.ParentEdge.ChildLinkage = "α";
                        }

                        if (current.ParentEdge.ChildLinkage[0] == 'b')
                        {
                            current.ParentEdge.ChildLinkage = "β";
                        }
                    }
                    current.SortKey = current.ParentEdge.ParentLinkage;
                    // An empty or "?" linkage becomes "0", so such children sort after numbered
                    // ones in the descending order used below.
                    if (current.ParentEdge.ParentLinkage.Length < 1 || current.ParentEdge.ParentLinkage.Equals("?"))
                    {
                        current.ParentEdge.ParentLinkage = "0";
                        current.SortKey = "0";
                    }

                    SetSymbol(current);

                    // Inserting at the front reverses the order in the spec. The sort below sets
                    // the final order whenever there is more than one child.
                    parent.Children.Insert(0, current);
                    tree.Nodes.Add(current);
                    tree.Edges.Add(current.ParentEdge);
                }

                // Recursion happens before this level is sorted, so deeper levels are already
                // ordered and tagged when this one is.
                ProcessNode(tree, children[i], current);
            }

            // Orders siblings by descending SortKey and treats a null key as "". For example, keys
            // "3", "6" and "0" become "6", "3", "0".
            if (parent.Children.Count > 1)
            {
                parent.Children.Sort((n1, n2) => {
                    string s1 = n1.SortKey == null ? "" : n1.SortKey;
                    string s2 = n2.SortKey == null ? "" : n2.SortKey;
                    return -s1.CompareTo(s2); });
            }

            // Equal linkages on neighbouring siblings get "?" appended to both edges, and to the
            // later sibling's SortKey. Two children that both have "0" end as "0?" and "0?".
            for (int i = 1; i < parent.Children.Count; i++)
            {
                if (parent.Children[i].ParentEdge.ParentLinkage.Equals(parent.Children[i - 1].ParentEdge.ParentLinkage))
                {
                    parent.Children[i].SortKey += "?";
                    parent.Children[i].ParentEdge.ParentLinkage += "?";
                    parent.Children[i - 1].ParentEdge.ParentLinkage += "?";
                }
            }
        }

        /// <summary>
        /// Sets the color and the shape in two separate if-chains keyed on the trimmed, lowercased
        /// name; the first test that matches wins. If no test matches, the value already on Symbol
        /// is left unchanged.
        /// </summary>
        private void SetSymbol(GlycanTree.GlycanNode node)
        {
            string lowerName = node.Name.Trim().ToLower();
            if (lowerName.Contains("neu") && lowerName.Contains("ac"))
            {
                node.Symbol.Color = Color.FromArgb(200, 0, 200);
            }
            else if (lowerName.Contains("neu") && lowerName.Contains("gc"))
            {
                node.Symbol.Color = Color.FromArgb(233, 255, 255);
            }
            else if (lowerName.Contains("kdn"))
            {
                node.Symbol.Color = Color.FromArgb(0, 200, 50);
            }
            else if (lowerName.Contains("rha"))
            {
                node.Symbol.Color = Color.FromArgb(0, 200, 50);
            }
            else if (lowerName.Contains("glca"))
            {
                node.Symbol.Color = Color.FromArgb(0, 0, 250);
            }
            else if (lowerName.Contains("idoa"))
            {
                node.Symbol.Color = Color.FromArgb(150, 100, 50);
            }
            else if (lowerName.Contains("gala"))
            {
                node.Symbol.Color = Color.FromArgb(255, 255, 0);
            }
            else if (lowerName.Contains("mana"))
            {
                node.Symbol.Color = Color.FromArgb(0, 200, 50);
            }
            else if (lowerName.Contains("gal"))
            {
                node.Symbol.Color = Color.FromArgb(225, 255, 0);
            }
            else if (lowerName.Contains("glc") || lowerName.Contains("glu"))
            {
                node.Symbol.Color = Color.FromArgb(0, 0, 250);
            }
            else if (lowerName.Contains("man"))
            {
                node.Symbol.Color = Color.FromArgb(0, 200, 50);
            }
            else if (lowerName.Contains("fuc"))
            {
                node.Symbol.Color = Color.FromArgb(250, 0, 0);
            }
            else if (lowerName.Contains("xyl"))
            {
                node.Symbol.Color = Color.FromArgb(250, 234, 213);
            }
            else if (lowerName.Contains("hex"))
            {
                node.Symbol.Color = Color.FromArgb(255, 255, 255);
            }

            // Example: "glcnac" gets the "glc" color and reaches the "ac" test, giving Square;
            // "fuc" reaches "uc", giving Triangle; "man" matches no shape test.
            if (lowerName.Contains("rha"))
            {
                node.Symbol.Shape = new RotatedTriangle();
            }
            else if (lowerName.EndsWith("n") && !lowerName.EndsWith("man"))
            {
                node.Symbol.Shape = new DiagonalSquare();
            }
            else if (lowerName.Contains("glca"))
            {
                node.Symbol.Shape = new TopHalfDiamond();
            }
            else if (lowerName.Contains("idoa"))
            {
                node.Symbol.Shape = new BottomHalfDiamond();
            }
            else if (lowerName.Contains("gala"))
            {
                node.Symbol.Shape = new LeftHalfDiamond();
            }
            else if (lowerName.Contains("mana"))
            {
                node.Symbol.Shape = new RightHalfDiamond();
            }
            else if (lowerName.Contains("neu") || lowerName.Contains("kdn"))
            {
                node.Symbol.Shape = new Diamond();
            }
            else if (lowerName.Contains("xyl"))
            {
                node.Symbol.Shape = new Star();
            }
            else if (lowerName.Contains("ac"))
            {
                node.Symbol.Shape = new Square();
            }
            else if (lowerName.Contains("uc"))
            {
                node.Symbol.Shape = new Triangle();
            }
            else if (lowerName.Contains("er") || lowerName.Contains("sn"))
            {
                node.Symbol.Shape = new Squiggle();
            }
            else if (lowerName.Equals("*"))
            {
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
