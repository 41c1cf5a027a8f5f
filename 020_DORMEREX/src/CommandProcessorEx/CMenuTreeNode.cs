/*
 * Holds one menu entry's label, command, help and eval string ids, an interrupt string and a
 * command-process client, and lets Tree<T> steer a path lookup by label. TreeNodeCompare answers
 * LEFT_CHILD when a path element matches this node's label, which tells the tree to descend into
 * the node's children. Otherwise it answers RIGHT_SIBLING, which tells the tree to try the next
 * entry at the same level. Matching normalizes both strings with ConvertString, then checks that
 * the path element is a case-insensitive prefix of the label.
 */
using System;

namespace CommandProcessorEx
{
    internal class MNU_MENU_NODE : ITreeNodeCompare
    {
        public MenuNodeTypes Type
        {
            get { return (m_nodeType); }
        }

        public string LabelStrId
        {
            get { return m_LabelStrId; }
            set { m_LabelStrId = value; }
        }

        public string CmdStrId
        {
            get { return m_CmdStrId; }
            set { m_CmdStrId = value; }
        }

        public string HelpStrId
        {
            get { return m_HelpStrId; }
            set { m_HelpStrId = value; }
        }

        public string EvalStrId
        {
            get { return m_EvalStrId; }
            set { m_EvalStrId = value; }
        }

        /// <summary>
        /// Read-only, so the value can only be set through the constructor.
        /// </summary>
        public string CPInterrupt
        {
            get { return m_bstrCPInterrupt; }
        }

        /// <summary>
        /// Command process client for this node.
        /// </summary>
        public Agilent.MassSpectrometry.MSDChem.CCpClient CPClient
        {
            get { return cpClient; }
            set { cpClient = value; }
        }

        private MenuNodeTypes m_nodeType;
        private string m_LabelStrId;
        private string m_CmdStrId;
        private string m_HelpStrId;
        private string m_EvalStrId;
        private string m_bstrCPInterrupt;
        #region ITreeNodeCompare Members

        /// <summary>
        /// Returns the same field as Type.
        /// </summary>
        public MenuNodeTypes NodeType
        {
            get
            {
                return m_nodeType;
            }
        }

        public MNU_MENU_NODE(MenuNodeTypes nodeType, string LabelStrId, string CmdStrId, string HelpStrId,
                             string EvalStrId, string CPInterrupt)
        {
            /* Save menu type specified */
            m_nodeType = nodeType;

            /* Save all arguments */
            m_LabelStrId = LabelStrId;
            m_CmdStrId = CmdStrId;
            m_HelpStrId = HelpStrId;
            m_EvalStrId = EvalStrId;
            m_bstrCPInterrupt = CPInterrupt;
        }

        /// <summary>
        /// Separators, an empty path element and an unlabeled node never match, so the walk skips
        /// past them to the next sibling.
        /// </summary>
        public void TreeNodeCompare(string test, out TreeDirections compareRslt)
        {
            MNU_MENU_NODE TestNode = this;
            if (TestNode.Type == MenuNodeTypes.MNU_SEPARATOR)
            {
                compareRslt = TreeDirections.RIGHT_SIBLING;
                return;
            }
            if (test.Length == 0)
            {
                compareRslt = TreeDirections.RIGHT_SIBLING;
                return;
            }
            if (TestNode.LabelStrId.Length == 0)
            {
                compareRslt = TreeDirections.RIGHT_SIBLING;
                return;
            }
            if (EqualLabels(test, LabelStrId))
            {
                compareRslt = TreeDirections.LEFT_CHILD;
                return;
            }
            compareRslt = TreeDirections.RIGHT_SIBLING;
        }

        #endregion

        private static bool EqualLabels(string label_1, string label_2)
        {
            if (label_1.Length == 0)
                return false;

            if (label_2.Length == 0)
                return false;

            string scrap_1;
            ConvertString(label_1, out scrap_1);

            string scrap_2;
            ConvertString(label_2, out scrap_2);

            int size = scrap_1.Length;
            // Only the normalized test's length is compared, so the test matches when it is a
            // case-insensitive prefix of the label. Test "fi" against label "&File" compares "fi"
            // with "Fi" and matches, while test "Files" against "File" fails because the label
            // runs out.
            if (string.Compare(scrap_1, 0, scrap_2, 0, size, true) == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Doubled ampersands collapse to one first, then leading spaces, ampersands and dots are
        /// stripped in that order, so " &amp;&amp;Open" becomes " &amp;Open", then "&amp;Open",
        /// then "Open".
        /// </summary>
        private static void ConvertString(string src, out string rdst)
        {
            rdst = src;
            rdst = rdst.Replace("&&", "&");
            rdst = rdst.TrimStart(new char[] { ' ' });
            rdst = rdst.TrimStart(new char[] { '&' });
            rdst = rdst.TrimStart(new char[] { '.' });
        }

        internal bool IsRoot()
        {
            return Equals(null);
        }

        /// <summary>
        /// Command process client.
        /// </summary>
        private Agilent.MassSpectrometry.MSDChem.CCpClient cpClient;

    }
}
