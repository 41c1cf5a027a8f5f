// Stands in for ExpTreeLib's ExpTree (a folder tree over the Windows shell): a TreeView over the
// folders of the file system, loaded as nodes are expanded.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExpTreeLib.Shell;

namespace ExpTreeLib
{
    public delegate void ExpTreeNodeSelectedEventHandler(string selPath, CShItem item);

    /// <summary>A folder tree; selecting a folder raises ExpTreeNodeSelected with its path.</summary>
    public class ExpTree : UserControl
    {
        public enum StartDir
        {
            Desktop,
            MyComputer,
            Personal
        }

        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private CShItem _rootItem;
        private StartDir _startUpDirectory = StartDir.Desktop;

        public event ExpTreeNodeSelectedEventHandler ExpTreeNodeSelected;

        public ExpTree()
        {
            Controls.Add(_tree);
            _tree.BeforeExpand += (s, e) => LoadChildren(e.Node);
            _tree.AfterSelect += (s, e) =>
            {
                if (e.Node?.Tag is CShItem item) ExpTreeNodeSelected?.Invoke(item.Path, item);
            };
            RootItem = StartItem(_startUpDirectory);
        }

        public bool AllowFolderRename { get; set; }

        public bool ShowRootLines
        {
            get => _tree.ShowRootLines;
            set => _tree.ShowRootLines = value;
        }

        public StartDir StartUpDirectory
        {
            get => _startUpDirectory;
            set
            {
                _startUpDirectory = value;
                RootItem = StartItem(value);
            }
        }

        /// <summary>The top folder of the tree; setting it rebuilds the tree below it.</summary>
        public CShItem RootItem
        {
            get => _rootItem;
            set
            {
                _rootItem = value;
                _tree.Nodes.Clear();
                if (value == null) return;
                var node = NewNode(value);
                _tree.Nodes.Add(node);
                node.Expand();
            }
        }

        public CShItem SelectedItem => _tree.SelectedNode?.Tag as CShItem;

        /// <summary>
        /// Opens the nodes down to path below the root and selects it when select is set; false when
        /// the path is not below the root.
        /// </summary>
        public bool ExpandANode(string path, bool select)
        {
            if (string.IsNullOrEmpty(path) || _tree.Nodes.Count == 0) return false;
            var target = new CShItem(path).Path;
            var node = _tree.Nodes[0];
            while (true)
            {
                var nodePath = ((CShItem)node.Tag).Path;
                if (string.Equals(nodePath, target)) break;
                var prefix = nodePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? nodePath : nodePath + Path.DirectorySeparatorChar;
                if (!target.StartsWith(prefix)) return false;
                LoadChildren(node);
                node.Expand();
                var next = node.Nodes.Cast<TreeNode>().FirstOrDefault(n =>
                {
                    var p = (n.Tag as CShItem)?.Path;
                    return p != null && (target == p || target.StartsWith(p + Path.DirectorySeparatorChar));
                });
                if (next == null) return false;
                node = next;
            }
            if (select) _tree.SelectedNode = node;
            node.Expand();
            return true;
        }

        private static CShItem StartItem(StartDir dir)
        {
            switch (dir)
            {
                case StartDir.Personal:
                    return new CShItem(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                default:
                    return new CShItem(Path.GetPathRoot(Environment.CurrentDirectory));
            }
        }

        private static TreeNode NewNode(CShItem item)
        {
            var node = new TreeNode(item.DisplayName) { Tag = item };
            // A placeholder child lets the node show as expandable until it is loaded.
            node.Nodes.Add(new TreeNode());
            return node;
        }

        private static void LoadChildren(TreeNode node)
        {
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null) return;
            node.Nodes.Clear();
            var item = (CShItem)node.Tag;
            string[] dirs;
            try
            {
                dirs = Directory.GetDirectories(item.Path);
            }
            catch (Exception)
            {
                return;
            }
            foreach (var dir in dirs.OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
                node.Nodes.Add(NewNode(new CShItem(dir)));
        }
    }
}
