/*
 * Stores a general tree as left-child/right-sibling links: each header points to its first child
 * (idLC) and its next sibling (idRS), and a dictionary maps every stored node to its header. The
 * root header holds default(T) and is not in the dictionary; Lookup returns it for a null key, so
 * a null existing node addresses the top level. GetNodeIdByPath walks the sibling chains, asking
 * each node through ITreeNodeCompare whether to descend or move right. DeleteNode unlinks a node
 * before removing it and its descendants, and Enumerate visits headers in pre-order from the root.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandProcessorEx
{
    /// <summary>
    /// LEFT_CHILD means the node matches the path element and the walk should descend, while
    /// RIGHT_SIBLING means try the next sibling.
    /// </summary>
    interface ITreeNodeCompare
    {
        void TreeNodeCompare(string test, out TreeDirections compareRslt);
    }

    class TREE_NODEHEADER<T> where T : ITreeNodeCompare
    {
        public T idNode;
        public TREE_NODEHEADER<T> idLC;
        public TREE_NODEHEADER<T> idRS;
    }

    class Tree<T> : IDisposable where T : ITreeNodeCompare
    {
        internal delegate int TreeCallback(T t, object oParam);

        public const int MAX_NODE_SIZE = 256;
        public const ushort TREE_ROOT_ID = 0;

        private Dictionary<T, TREE_NODEHEADER<T>> theTree;
        private TREE_NODEHEADER<T> rootNode;

        public Tree()
        {
            theTree = new Dictionary<T, TREE_NODEHEADER<T>>();

            TREE_NODEHEADER<T> header = new TREE_NODEHEADER<T>();
            header.idNode = default(T);
            header.idLC = null;
            header.idRS = null;
            rootNode = header;
        }

        public void AddRightSibling(T existingNode, T newNode)
        {
            TREE_NODEHEADER<T> new_nh = new TREE_NODEHEADER<T>();
            TREE_NODEHEADER<T> target_nh = Lookup(existingNode);
            TREE_NODEHEADER<T> right_sib = target_nh.idRS;
            target_nh.idRS = new_nh;

            new_nh.idNode = newNode;
            new_nh.idLC = null;
            new_nh.idRS = right_sib;
            theTree[newNode] = new_nh;
        }

        /// <summary>
        /// The new node becomes the first child and the previous first child becomes its right
        /// sibling, so repeated calls list children in reverse order of insertion.
        /// </summary>
        public void AddLeftChild(T existingNode, T newNode)
        {
            TREE_NODEHEADER<T> existing_nh = Lookup(existingNode);
            TREE_NODEHEADER<T> old_lc = existing_nh.idLC;
            TREE_NODEHEADER<T> nh = new TREE_NODEHEADER<T>();
            existing_nh.idLC = nh;
            nh.idNode = newNode;
            nh.idLC = null;
            nh.idRS = old_lc;
            theTree[newNode] = nh;
        }

        /// <param name="node">the requested node, or default(T) on failure</param>
        public void GetNodeIdByPath(string[] path, out T node)
        {
            ushort path_cnt = TREE_ROOT_ID;

            TreeDirections compareRslt;

            TREE_NODEHEADER<T> th;

            th = rootNode;
            // Requires the root to have at least one child and path to hold at least one element.
            node = th.idLC.idNode;
            while (!(object.Equals(node, default(T))))
            {
                theTree.TryGetValue(node, out th);
                if (th == null)
                {
                    node = default(T);
                    return;
                }

                node.TreeNodeCompare(path[path_cnt], out compareRslt);
                if (compareRslt == TreeDirections.RIGHT_SIBLING)
                {
                    if (th.idRS == null)
                    {
                        node = default(T);
                        return;
                    }

                    node = th.idRS.idNode;
                }
                else	/* compareRslt == LEFT_CHILD */
                {
                    // A match consumes one path element, and once all are consumed the current
                    // node is the result. For path {"File","Open"}, matching "File" at the top
                    // level moves to its first child; siblings are then tried until "Open" matches
                    // and path_cnt reaches 2.
                    path_cnt++;

                    if (path_cnt >= path.Length)
                        break;

                    if (th.idLC == null)
                    {
                        node = default(T);
                        return;
                    }

                    node = th.idLC.idNode;
                }
            }
        }

        public void DeleteNode(T node)
        {
            T referring_node;

            TREE_NODEHEADER<T> node_h = Lookup(node);
            // Captured before unlinking because the referrer is pointed at it, closing the gap in
            // the chain.
            TREE_NODEHEADER<T> orig_rs = node_h.idRS;
            TreeDirections refer_type;
            // If nothing points to the node, the method returns and the node stays in the
            // dictionary.
            if (!FindReferringNode(node, out referring_node, out refer_type))
                return;
            TREE_NODEHEADER<T> referring_h = Lookup(referring_node);
            if (refer_type == TreeDirections.LEFT_CHILD)
            {
                /* left child of its parent */
                referring_h.idLC = orig_rs;
            }
            else
            {
                /* right sibling of either left child or right sibling */
                referring_h.idRS = orig_rs;
            }
            node_h = Lookup(node);
            // Cleared before DeleteSubtree, which also follows idRS; otherwise the node's later
            // siblings would be removed with it.
            node_h.idRS = null;
            DeleteSubtree(node);
        }

        private bool FindReferringNode(T node, out T idReferring, out TreeDirections referType)
        {
            // The root is appended because it is not in the dictionary; a match on the root yields
            // default(T), which Lookup maps back to the root.
            foreach (TREE_NODEHEADER<T> nh in theTree.Values.Concat(new TREE_NODEHEADER<T>[] { rootNode }))
            {
                if (nh.idLC != null && object.Equals(nh.idLC.idNode, node))
                {
                    idReferring = nh.idNode;
                    referType = TreeDirections.LEFT_CHILD;
                    return true;
                }
                if (nh.idRS != null && object.Equals(nh.idRS.idNode, node))
                {
                    idReferring = nh.idNode;
                    referType = TreeDirections.RIGHT_SIBLING;
                    return true;
                }
            }

            /* not found */
            idReferring = default(T);
            referType = TreeDirections.LEFT_CHILD;
            return false;
        }

        /// <summary>
        /// Recurses through the first child and the sibling chain, so it removes every sibling that
        /// follows the given node as well as descendants; recursion depth grows with both depth and
        /// sibling count.
        /// </summary>
        private void DeleteSubtree(T node)
        {
            TREE_NODEHEADER<T> temp_nh = Lookup(node);
            TREE_NODEHEADER<T> temp_lc;

            TREE_NODEHEADER<T> temp_rs;
            temp_lc = temp_nh.idLC;
            temp_rs = temp_nh.idRS;

            if (temp_lc != null)
                DeleteSubtree(temp_lc.idNode);

            if (temp_rs != null)
                DeleteSubtree(temp_rs.idNode);

            /* clear this node out */
            temp_nh.idNode = node;
            theTree.Remove(node);
        }

        /// <summary>
        /// The header is kept and its dictionary entry moves from oldNode to newNode.
        /// </summary>
        public void ReplaceNode(T oldNode, T newNode)
        {
            TREE_NODEHEADER<T> nh = Lookup(oldNode);
            nh.idNode = newNode;
            // With a null oldNode the root header is relabeled and the dictionary is left
            // unchanged.
            if (oldNode != null)
            {
                theTree.Remove(oldNode);
                theTree[newNode] = nh;
            }
            return;
        }

        /// <summary>
        /// Pre-order: the callback runs before the children. A nonzero return skips this node's
        /// children and the siblings reached through it, but siblings of its ancestors are still
        /// visited.
        /// </summary>
        private void LC_RS_TraverseTree(T node, TreeCallback callBack, object oParam)
        {
            TREE_NODEHEADER<T> th = Lookup(node);
            TREE_NODEHEADER<T> temp_lc;
            TREE_NODEHEADER<T> temp_rs;
            temp_lc = th.idLC;
            temp_rs = th.idRS;

            /* tips: always navigate to the left firstone to avoid some problem with tree views - such as windows tree view etc */

            if (callBack(node, oParam) != 0)
                return;

            if (temp_lc != null)
                LC_RS_TraverseTree(temp_lc.idNode, callBack, oParam);

            if (temp_rs != null)
                LC_RS_TraverseTree(temp_rs.idNode, callBack, oParam);

            return;
        }

        public void Enumerate(TreeCallback callback, object oParam)
        {
            // Starts at the root header, so the callback is first called with default(T) for the
            // root itself.
            LC_RS_TraverseTree(default(T), callback, oParam);
        }

        private TREE_NODEHEADER<T> Lookup(T key)
        {
            // Any non-null key missing from the dictionary throws KeyNotFoundException.
            if (key == null)
            {
                return rootNode;
            }
            else
            {
                return theTree[key];
            }
        }

        public void Dispose()
        {
            theTree.Clear();
        }
    }

}
