/*
 * Lets macros build, change, run and inspect application menus. Building is incremental: MENUCMD,
 * MENUCMDFN and MENUMDI append nodes to m_pTempTree after m_LastNodeId, and each raises
 * ERR_CP_NO_MENUBEG_CALL if m_pTempTree is not yet set. MENUEND walks that tree with
 * MenuEndCallback, turns it into a CommandProcessorMenuStrip held in m_hTempBar, registers it as a
 * named OBJ_MENU, releases the previous strip and clears the temporary tree. MENUCHG edits a node
 * of an existing menu object and its visible item, and MENUEXEC runs or reads help for a top-level
 * item. Click, hover and drop-down handlers reach the command processor through the CPClient that
 * MenuEndCallback stores on each node.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.WinForms;
using Agilent.MassSpectrometry;
using CommandProcessorEx;
using CommandProcessorEx.Properties;

namespace DORMEREX
{
    public partial class CommandProcessorEx
    {
        #region command objects

        /// <summary>
        /// Parameters 1 (the menu object) and 2 (the '|'-separated path) are required. Parameters 3
        /// to 6 (label, command, help, evaluation strings) are optional and each carries a separate
        /// null flag.
        /// </summary>
        public static void corecp_command_menuchg(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;

            if (OBJ_BASECLASS.CP_PARAM(args, (ushort)1) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 1));
            if (OBJ_BASECLASS.CP_PARAM(args, (ushort)2) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 2));

            OBJ_MENU p1 = (OBJ_MENU)OBJ_BASECLASS.CP_PARAM(args, (ushort)1);
            string p2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)2, string.Empty);
            // CP_STRINGPARAMDEFAULT turns an omitted parameter into an empty string, so the flag
            // is what lets ChangeNode tell "leave unchanged" apart from "set to empty".
            bool bP3Null = ((OBJ_BASECLASS.CP_PARAM(args, (ushort)3) == null));
            string p3 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)3, string.Empty);
            bool bP4Null = ((OBJ_BASECLASS.CP_PARAM(args, (ushort)4) == null));
            string p4 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)4, string.Empty);
            bool bP5Null = ((OBJ_BASECLASS.CP_PARAM(args, (ushort)5) == null));
            string p5 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)5, string.Empty);
            bool bP6Null = ((OBJ_BASECLASS.CP_PARAM(args, (ushort)6) == null));
            string p6 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)6, string.Empty);

            dormerexModule.corecp_command_menuchg(cp, p1, p2, bP3Null, p3, bP4Null, p4, bP5Null, p5, bP6Null, p6 );
        }
        #endregion

        /// <summary>
        /// Resolves the node from the path, rejects node types that may not be changed, then
        /// applies the requested edits. Either failure raises ERR_CP_MENUITEM_NOT_CHANGED: the
        /// first reports the path, the second reports the new label.
        /// </summary>
        private void corecp_command_menuchg(CommandProcessor cp, OBJ_MENU p1, string p2,
            bool bP3Null, string p3, bool bP4Null, string p4, bool bP5Null, string p5,
            bool bP6Null, string p6)
        {
            MNU_MENU_NODE NodeId;
            MNU_MENU_NODE pNode;

            NodeId = mnu_FindMenuNode(p1.GetMenuTree(), p2);
            // The pNode set here serves only this check; ChangeNode sets it again.
            if (IsNodeOkToChange(p1.GetMenuTree(), NodeId, out pNode) == false)
            {
                throw new CommandProcessorException("ERR_CP_MENUITEM_NOT_CHANGED", String.Format(
                    Resources.ERR_CP_MENUITEM_NOT_CHANGED, p2));
            }

            // ChangeNode returns false only when a label change was requested and no visible menu
            // item carrying the node's current label could be found.
            if (ChangeNode(cp.ClientMainWindow, p1, p2, NodeId, out pNode, bP3Null, p3, bP4Null, p4, bP5Null, p5, bP6Null, p6) == false)
            {
                throw new CommandProcessorException("ERR_CP_MENUITEM_NOT_CHANGED", String.Format(
                    Resources.ERR_CP_MENUITEM_NOT_CHANGED, p3));
            }
        }

        /// <summary>
        /// Splits the path on '|', so "File|Open" becomes ["File", "Open"], and lets the tree
        /// resolve it. A null result is rejected afterwards by IsNodeOkToChange.
        /// </summary>
        private static MNU_MENU_NODE mnu_FindMenuNode(Tree<MNU_MENU_NODE> menuTree, string strNavTxt)
        {
            MNU_MENU_NODE nodeBody;

            char[] delimiter = { '|' };
            string[] navArray = strNavTxt.Split(delimiter);

            menuTree.GetNodeIdByPath(navArray, out nodeBody);

            return (nodeBody);
        }

        /// <summary>
        /// The label is handled first, because ChangeLabel can fail; on failure the method returns
        /// before any other field is touched. The node is written back to the tree only if at least
        /// one field changed. With no optional parameters given, the method changes nothing and
        /// still returns true.
        /// </summary>
        private bool ChangeNode(Form formParent, OBJ_MENU p, string p2MenuPath, MNU_MENU_NODE NodeId, out MNU_MENU_NODE pNode, 
            bool bP3Null, string p3, bool bP4Null, string p4, bool bP5Null, string p5, bool bP6Null, string p6)
        {
            pNode = NodeId;
            bool bChanged = false;

            if (bP3Null == false)
            {
                if (ChangeLabel(formParent, p, p2MenuPath, NodeId, out pNode, p3) == true)
                {
                    bChanged = true;
                }
                else
                {
                    return (false);
                }
            }

            if (bP4Null == false)
            {
                pNode.CmdStrId = p4;
                bChanged = true;
            }

            if (bP5Null == false)
            {
                pNode.HelpStrId = p5;
                bChanged = true;
            }

            if (bP6Null == false)
            {
                pNode.EvalStrId = p6;
                bChanged = true;
            }

            if (bChanged == true)
            {
                p.GetMenuTree().ReplaceNode(NodeId, pNode);
            }

            return (true);
        }

        /// <summary>
        /// Searches each top-level item depth-first and returns the first match, or null if none
        /// matches.
        /// </summary>
        private static ToolStripMenuItem FindMenuItem(CommandProcessorMenuStrip menu, string strMenuPath, string labelToMatch)
        {
            ToolStripMenuItem found = null;
            foreach (ToolStripMenuItem item in menu.Items)
            {
                found = IterateMenus(item, strMenuPath, labelToMatch);
                if (found != null)
                    return (found);
            }
            return (null);
        }

        /// <summary>
        /// An item matches when its text equals labelToMatch, compared case-insensitively. A
        /// matched top-level item is returned directly. A nested match also needs its owner's text
        /// to begin with the path's first segment (retried without a leading '&amp;' accelerator
        /// marker) and to be shorter than the whole path. Example: path "File|Open", label "Open",
        /// owner "&amp;File": "&amp;File" fails the prefix test, "File" passes, and 5 &lt; 9, so
        /// the item is returned. Otherwise the search recurses into the item's drop-down children.
        /// </summary>
        internal static ToolStripMenuItem IterateMenus(ToolStripMenuItem item, string strMenuPath, string labelToMatch)
        {
            if (String.Compare(labelToMatch, item.Text, true) == 0)
            {
                if (item.OwnerItem == null)
                    return (item);

                item.GetCurrentParent();
                string strParentMenu = (item.OwnerItem as ToolStripMenuItem).Text;
                string[] navArray = strMenuPath.Split('|');
                if (navArray.Length > 0)
                {
                    string strFirstMenu = navArray[0];
                    bool bParentInWholeMatch = (strParentMenu.Length < strMenuPath.Length);
                    bool bParentFirstMenuMatch = strParentMenu.StartsWith(strFirstMenu, StringComparison.CurrentCultureIgnoreCase);
                    if (!bParentFirstMenuMatch && strParentMenu.StartsWith("&"))
                    {
                        strParentMenu = strParentMenu.Substring(1);
                        bParentFirstMenuMatch = strParentMenu.StartsWith(strFirstMenu, StringComparison.CurrentCultureIgnoreCase);
                    }
                    if (bParentInWholeMatch && bParentFirstMenuMatch)
                        return (item);
                }
            }

            // Only ToolStripMenuItem children are searched; separators and other item kinds are
            // skipped.
            foreach (ToolStripItem subItem in item.DropDownItems)
            {
                if (subItem is ToolStripMenuItem)
                {
                    ToolStripMenuItem found = IterateMenus((ToolStripMenuItem)subItem, strMenuPath, labelToMatch);
                    if (found != null)
                        return (found);
                }
            }
            return (null);
        }

        /// <summary>
        /// Finds the visible item by the node's current label, so the node's LabelStrId must still
        /// match the item's text for a later change to find it. On success both the item text and
        /// the node label take the new value; on failure the out node is null and false is
        /// returned.
        /// </summary>
        private bool ChangeLabel(Form formParent, OBJ_MENU objMenu, string strMenuPath, MNU_MENU_NODE NodeId, out MNU_MENU_NODE modifiedMenuNode, string strNewLabel)
        {
            ToolStripMenuItem itemUpdate;

            itemUpdate = FindMenuItem(objMenu.pMenu, strMenuPath, NodeId.LabelStrId);
            if (itemUpdate != null)
            {
                string newLabel = strNewLabel;
                UpdateText(formParent, itemUpdate, newLabel);
                NodeId.LabelStrId = newLabel;
                modifiedMenuNode = NodeId;
                return (true);
            }
            else
            {
                modifiedMenuNode = null;
                return (false);
            }
        }

        /// <summary>
        /// When called off the UI thread, the method posts itself to the form's thread with
        /// BeginInvoke and returns at once, so the text may change after ChangeLabel has already
        /// updated the node.
        /// </summary>
        private static void UpdateText(Form formParent, ToolStripMenuItem toolStripMenuSubItem, string strLabel)
        {
            if (formParent.InvokeRequired)
                formParent.BeginInvoke(new ChangeMenuItemTextDelegate(UpdateText), new object[] { formParent, toolStripMenuSubItem, strLabel });
            else
                toolStripMenuSubItem.Text = strLabel;
        }

        /// <summary>
        /// A null node is rejected. Only popup, command, variable-assignment and abort nodes may be
        /// changed; separators, MDI entries and any other type return false.
        /// </summary>
        private static bool IsNodeOkToChange(Tree<MNU_MENU_NODE> menuTree, MNU_MENU_NODE NodeId, out MNU_MENU_NODE modifiedMenuNode)
        {
            modifiedMenuNode = null;

            if (NodeId == null)
            {
                return (false);
            }
            else
            {
                modifiedMenuNode = NodeId;
            }

            switch (modifiedMenuNode.Type)
            {
                case MenuNodeTypes.MNU_POPUP:
                case MenuNodeTypes.MNU_CMDITEM:
                case MenuNodeTypes.MNU_VARASSIGN:
                case MenuNodeTypes.MNU_ABORT:
                    return (true);
            }
            return (false);
        }

        #region command objects

        /// <summary>
        /// Parameters 1 and 2 (label and command, in the order mnu_AddMenuItem takes them) are
        /// required. Optional parameters 3 and 4 (help and evaluation strings) become null when
        /// omitted, not empty strings as in MENUCHG.
        /// </summary>
        public static void corecp_command_menucmd(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;

            if (OBJ_BASECLASS.CP_PARAM(args, (ushort)1) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 1));
            string p1 = OBJ_STRING.CP_STRINGPARAM(args, (ushort)1);

            if (OBJ_BASECLASS.CP_PARAM(args, (ushort)2) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 2));
            string p2 = OBJ_STRING.CP_STRINGPARAM(args, (ushort)2);

            string p3 = ((OBJ_BASECLASS.CP_PARAM(args, (ushort)3) == null) ? null : OBJ_STRING.CP_STRINGPARAM(args, (ushort)3));
            string p4 = ((OBJ_BASECLASS.CP_PARAM(args, (ushort)4) == null) ? null : OBJ_STRING.CP_STRINGPARAM(args, (ushort)4));

            dormerexModule.corecp_command_menucmd(cp, p1, p2, p3, p4);
        }
        #endregion

        /// <summary>
        /// Storing the returned node in m_LastNodeId makes the next added item attach after this
        /// one.
        /// </summary>
        private void corecp_command_menucmd(CommandProcessor cp, string p1, string p2, string p3, string p4)
        {
            if (m_pTempTree == null)
            {
                throw new CommandProcessorException("ERR_CP_NO_MENUBEG_CALL", Resources.ERR_CP_NO_MENUBEG_CALL);
            }
            m_LastNodeId = mnu_AddMenuItem(m_pTempTree, m_LastNodeId, MenuNodeTypes.MNU_CMDITEM, p1, p2, p3, p4, null);
         }

        /// <summary>
        /// Attaches the new node relative to the previous one. If the previous node is a popup, the
        /// new node becomes its left child; otherwise it becomes the previous node's right sibling.
        /// Example: after popup "File", command "Open" becomes File's child, and a following "Save"
        /// becomes Open's sibling. Throws when there is no previous node or no tree, naming the
        /// label, or the node type if the label is empty.
        /// </summary>
        private static MNU_MENU_NODE mnu_AddMenuItem(Tree<MNU_MENU_NODE> menuTree, MNU_MENU_NODE PrevNodeId,
            MenuNodeTypes Type, String strLabel, String strCommand, String strHelp, String strForEvaluation, String strCPInterruptAction)
        {
            MNU_MENU_NODE NodeId = PrevNodeId;

            if ((NodeId == null) || (menuTree == null))
            {
                throw new CommandProcessorException("ERR_CANNOT_ADD_MENU_ITEM", String.Format(Resources.ERR_CANNOT_ADD_MENU_ITEM,
                    (string.IsNullOrEmpty(strLabel) ? Type.ToString() : strLabel)));
            }

            MNU_MENU_NODE nodeid = new MNU_MENU_NODE(Type, strLabel, strCommand, strHelp, strForEvaluation, strCPInterruptAction);

            if (NodeId.Type == MenuNodeTypes.MNU_POPUP)
            {
                menuTree.AddLeftChild(PrevNodeId, nodeid);
            }
            else
            {
                menuTree.AddRightSibling(PrevNodeId, nodeid);
            }

            return (nodeid);
        }
        #region menucmdfn conversion
        #region command objects

        /// <summary>
        /// MENUCMDFN takes the same parameters as MENUCMD and behaves the same way.
        /// </summary>
        public static void corecp_command_menucmdfn(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            corecp_command_menucmd(cpClient, args);
        }
        #endregion
        #endregion
        #region command objects

        /// <summary>
        /// The optional menu name keeps a null flag so that an omitted name (standard menu) is
        /// distinguishable from an empty one.
        /// </summary>
        public static void corecp_command_menuend(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;

            bool bP1Null = ((OBJ_BASECLASS.CP_PARAM(args, (ushort)1) == null));
            string p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)1, string.Empty);

            dormerexModule.corecp_command_menuend(cpClient, bP1Null, p1);
        }
        #endregion

        private static void DisposeMenuStrip(ToolStrip theStrip)
        {
            if (theStrip.InvokeRequired)
                theStrip.BeginInvoke(new DisposeMenuStripDelegate(DisposeMenuStrip), new object[] { theStrip });
        }


        /// <summary>
        /// Allowed only inside a macro and only after a temporary tree exists. The current strip is
        /// kept aside, a new strip is filled node by node, the result is registered under the given
        /// name or "STDMENU", and the old strip is released in a finally block so the release also
        /// happens if building throws.
        /// </summary>
        private void corecp_command_menuend(CCpClient cpClient, bool bP1Null, string p1)
        {
            CommandProcessor cp = cpClient.CP;
            // Ensure we're running in a macro context.
            if (!cp.IsMacroRunning())
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", Resources.ERR_CP_MACRO_ONLY);
            }

            // Ensure we've got the makings for a valid temporary tree.
            if (m_pTempTree == null)
            {
                throw new CommandProcessorException("ERR_CP_NO_MENUBEG_CALL", Resources.ERR_CP_NO_MENUBEG_CALL);
            }

            // If there was a menu existing under our purview, suspend it.
            if (m_hTempBar != null)
            {
                // m_hTempBar is about to be replaced, so the old reference is kept here for the
                // finally block.
                m_oldyMoldyMenuStrip = m_hTempBar;
            }

            // Prepare to start making our new menu.
            m_hLastPopupMenu = null;

            bool bDaisyChainMenuShow = false;


            // m_hTempBar must be the new strip before Enumerate runs, because MenuEndCallback adds
            // items to dormerexModule.m_hTempBar.
            try
            {
                // Create a menu providing pickup point for ".menuexec" statements.


                m_hTempBar = new CommandProcessorMenuStrip();

                // Enumerate the menu building the menu object we're going to create.
                // Pass a pointer to the client object for later use.
                m_pTempTree.Enumerate(MenuEndCallback, cpClient);

                // Create the named menu object.
                string menuName;
                if (bP1Null == false)
                {
                    menuName = p1;
                }
                else
                {
                    // With no name, the standard menu name is used and MENUSHW is chained once the
                    // build finishes.
                    menuName = "STDMENU";
                    bDaisyChainMenuShow = true;
                }
                // The tree passed on here is the same object that MENUCHG later edits through the
                // menu object.
                CreateNamedMenuObject(cp, menuName, m_hTempBar, m_pTempTree);
            }
            finally
            {
                // Release the previous menu strip.
                if (m_oldyMoldyMenuStrip != null)
                {
                    DisposeMenuStrip(m_oldyMoldyMenuStrip);
                    m_oldyMoldyMenuStrip = null;
                }
            }


            // Clean-up.
            m_pTempTree = null;
            m_hLastPopupMenu = null;

            // Without a menu name, show the standard menu.
            if (bDaisyChainMenuShow)
            {
                // Queues a MENUSHW command on the command processor to display the menu just
                // built.
                cp.DaisyChainCommand("MENUSHW STDMENU");
            }
        }



        /// <summary>
        /// Wraps the tree, the strip and the main window in an OBJ_MENU and stores it in the
        /// command processor under the given name.
        /// </summary>
        private static void CreateNamedMenuObject(CommandProcessor cp, string name, CommandProcessorMenuStrip cpMenuStrip,
            Tree<MNU_MENU_NODE> pTree)
        {
            OBJ_MENU menuObject;
            OBJ_MENU.OBJOP_CREATE(pTree, cpMenuStrip, cp.ClientMainWindow, out menuObject);
            cp.SetObject(name, menuObject);
        }

        /// <summary>
        /// Clears the help text, but only while the item is visible. The Tag must be a node whose
        /// CPClient was set by MenuEndCallback.
        /// </summary>
        private static void MenuSubitemMouseLeave(object sender, EventArgs e)
        {
            ToolStripMenuItem item;

            item = sender as ToolStripMenuItem;
            MNU_MENU_NODE nodeBody = item.Tag as MNU_MENU_NODE;
            CommandProcessor cp = nodeBody.CPClient.CP;
            if (item.Visible && cp.MenuHelpControl != null)
                cp.MenuHelpControl.Text = string.Empty;
        }

        /// <summary>
        /// Shows the node's help string in the help control, if one exists.
        /// </summary>
        private static void MenuSubitemMouseEnter(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            MNU_MENU_NODE nodeBody = item.Tag as MNU_MENU_NODE;
            CommandProcessor cp = nodeBody.CPClient.CP;
            if (cp.MenuHelpControl != null)
                cp.MenuHelpControl.Text = nodeBody.HelpStrId;
        }

        /// <summary>
        /// Click handler. A command item runs its command string, abort aborts, and variable
        /// assignment injects the node's CPInterrupt text. An MDI entry activates the first child
        /// window whose title matches the label, compared case-insensitively. Other node types do
        /// nothing.
        /// </summary>
        private static void MenuSelectHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem item;
            item = sender as ToolStripMenuItem;
            MNU_MENU_NODE nodeBody = item.Tag as MNU_MENU_NODE;
            CommandProcessor cp = nodeBody.CPClient.CP;

            switch (nodeBody.NodeType)
            {
                case MenuNodeTypes.MNU_CMDITEM:
                    {
                        cp.PerformCmdFromMenu(nodeBody.CmdStrId);
                        break;
                    }
                case MenuNodeTypes.MNU_ABORT:
                    {
                        cp.Abort();
                        break;
                    }
                case MenuNodeTypes.MNU_VARASSIGN:
                    {
                        cp.InterjectVariableAssignment(nodeBody.CPInterrupt);
                        break;
                    }
                case MenuNodeTypes.MNU_MDI:
                    {
                        foreach (Form child in cp.ClientMainWindow.MdiChildren)
                        {
                            if (String.Compare(child.Text, nodeBody.LabelStrId, true) == 0)
                            {
                                child.Activate();
                                // This break leaves only the loop over child windows; the case's
                                // own break follows.
                                break;
                            }
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

        }

        /// <summary>
        /// Runs each time a popup is about to open and refreshes the state of its children. Entries
        /// without a node tag, such as the "-" separators from AppendMacroItem, are skipped.
        /// </summary>
        private static void MenuPopupHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuSubItem = sender as ToolStripMenuItem;
            ToolStripItemCollection dropDownItems = toolStripMenuSubItem.DropDownItems;
            foreach (ToolStripItem dropDownItem in dropDownItems)
            {
                MNU_MENU_NODE tag = dropDownItem.Tag as MNU_MENU_NODE;
                if (tag == null)
                {
                    continue;
                }
                switch (tag.NodeType)
                {
                    case MenuNodeTypes.MNU_CMDITEM:
                        {
                            // With an evaluation expression, the result sets the item state: 1
                            // checks it, 2 disables it, 3 does both, and any other value leaves it
                            // unchecked and enabled. For example, 3 gives Checked true and
                            // doEnable false. Command items are disabled whenever a macro is
                            // running, whatever the result.
                            short valueInt = 0;
                            bool doEnable = true;
                            if (tag.EvalStrId != null && dropDownItem is ToolStripMenuItem)
                            {
                                ToolStripMenuItem item = dropDownItem as ToolStripMenuItem;
                                valueInt = EvaluateMenuFormatExpression(tag.CPClient, tag.EvalStrId);
                                item.Checked = (valueInt == 1 || valueInt == 3);
                                doEnable = (valueInt == 2 || valueInt == 3) ? false : true;
                            }
                            if (tag.CPClient.CP.IsMacroRunning())
                            {
                                doEnable = false;
                            }
                            dropDownItem.Enabled = doEnable;
                            continue;
                        }
                    case MenuNodeTypes.MNU_MDI:
                        {
                            ToolStripMenuItem item = dropDownItem as ToolStripMenuItem;
                            Form activeChild = tag.CPClient.CP.ClientMainWindow.ActiveMdiChild;
                            // This title comparison is case-sensitive, while MenuSelectHandler
                            // compares titles case-insensitively.
                            item.Checked = (activeChild != null && activeChild.Text == tag.LabelStrId);
                            continue;
                        }
                    case MenuNodeTypes.MNU_ABORT:
                    case MenuNodeTypes.MNU_VARASSIGN:
                        {
                            // Abort and variable-assignment entries are enabled only while a macro
                            // is running.
                            dropDownItem.Enabled = tag.CPClient.CP.IsMacroRunning();
                            continue;
                        }
                    default:
                        {
                            continue;
                        }
                }
            }
        }

        /// <summary>
        /// Called by Enumerate once per tree node, with the client passed through oParam. It stores
        /// the client on the node so the event handlers can reach the command processor. Every
        /// popup node, at whatever depth, becomes a new top-level strip item and the attach point.
        /// Separator, command, MDI, abort and variable-assignment nodes go under the last top-level
        /// item. A null node, and every other case, returns 0.
        /// </summary>
        internal static int MenuEndCallback(MNU_MENU_NODE nodeBody, Object oParam)
        {
            MNU_MENU_NODE pSubItem = nodeBody;
            CCpClient cpClient = oParam as CCpClient;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            string label = string.Empty;

            if (nodeBody == null)
            {
                return (0);
            }

            // Pass a pointer to the current CpClient into the node's storage area.
            nodeBody.CPClient = cpClient;

            // A null label becomes empty, which AppendMacroItem turns into a separator.
            if (pSubItem.LabelStrId != null)
            {
                label = pSubItem.LabelStrId;
            }

            switch (pSubItem.Type)
            {
                case MenuNodeTypes.MNU_POPUP:
                    dormerexModule.m_hLastPopupMenu = new ToolStripMenuItem();
                    dormerexModule.m_hLastPopupMenu.DropDownOpening += new EventHandler(MenuPopupHandler);
                    dormerexModule.m_hLastPopupMenu.Text = pSubItem.LabelStrId;
                    dormerexModule.m_hTempBar.Items.Add(dormerexModule.m_hLastPopupMenu);
                    break;
                case MenuNodeTypes.MNU_VARASSIGN:
                case MenuNodeTypes.MNU_ABORT:
                    AppendMacroItem(dormerexModule.m_hTempBar, label, pSubItem, dormerexModule.m_pTempTree, pSubItem.CPInterrupt);
                    return 0;
                case MenuNodeTypes.MNU_SEPARATOR:
                case MenuNodeTypes.MNU_CMDITEM:
                case MenuNodeTypes.MNU_MDI:
                    AppendMacroItem(dormerexModule.m_hTempBar, label, pSubItem, dormerexModule.m_pTempTree, null);
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// Attaches to the last top-level item on the strip. For example, with [File, Edit] the
        /// count 2 gives index 1, which is Edit. An empty strip means no popup came before the
        /// first item, and this raises ERR_CP_NO_MENUBEG_CALL. An empty label adds a "-" separator;
        /// any other label adds a clickable item with click and hover handlers.
        /// </summary>
        private static void AppendMacroItem(CommandProcessorMenuStrip cpMenuStrip, string label,
            MNU_MENU_NODE nodeid, Tree<MNU_MENU_NODE> temporaryTree, string strCPInterruptItemAction)
        {
            if (temporaryTree == null)
            {
                throw new CommandProcessorException("ERR_CP_NO_MENUBEG_CALL", Resources.ERR_CP_NO_MENUBEG_CALL);
            }

            int whereToAttach = cpMenuStrip.Items.Count;

            if (whereToAttach < 1)
            {
                throw new CommandProcessorException("ERR_CP_NO_MENUBEG_CALL", Resources.ERR_CP_NO_MENUBEG_CALL);
            }

            if (whereToAttach > 0)
            {
                whereToAttach--;
            }

            ToolStripMenuItem toolStripMenuItem = cpMenuStrip.Items[whereToAttach] as ToolStripMenuItem;

            ToolStripMenuItem toolStripMenuSubItem;
            if (label.Length == 0)
            {
                toolStripMenuSubItem = new ToolStripMenuItem();
                toolStripMenuItem.DropDownItems.Add("-");
            }
            else
            {
                toolStripMenuSubItem = new ToolStripMenuItem(label, null, new EventHandler(MenuSelectHandler));
                toolStripMenuSubItem.MouseEnter += new EventHandler(MenuSubitemMouseEnter);
                toolStripMenuSubItem.MouseLeave += new EventHandler(MenuSubitemMouseLeave);
                toolStripMenuItem.DropDownItems.Add(toolStripMenuSubItem);
            }
            // For an empty label, the tagged item is not the one added; the separator added in its
            // place has no tag.
            toolStripMenuSubItem.Tag = nodeid;
        }

        #region menuexec conversion
        #region command objects

        /// <summary>
        /// Both parameters are scalars that default to 0. Parameter 1 selects a top-level item of
        /// the main window's MainMenuStrip; a nonzero parameter 2 asks for the item's help text
        /// instead of running it.
        /// </summary>
        public static void corecp_command_menuexec(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;

            double p1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)1, 0.0);
            double p2 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)2, 0.0);

            dormerexModule.corecp_command_menuexec(cp, p1, p2);
        }
        #endregion

        private void corecp_command_menuexec(CommandProcessor cp, double dP1, double dP2)
        {
            // Test our bounds before accessing the menu item.
            int popupMenu = (int)Math.Round(dP1);

            // Math.Round uses banker's rounding, so 2.5 selects 2 and 2.6 selects 3. With three
            // items, an index of 3 or more, or a negative one, returns silently.
            if (popupMenu < 0 || cp.ClientMainWindow.MainMenuStrip.Items.Count <= popupMenu)
            {
                return;
            }

            bool bGetHelpString = ((0.0 == dP2) ? false : true);
            // The cast with 'as' gives null when the Tag is not a node, and both helpers ignore a
            // null node.
            MNU_MENU_NODE nodeBody = ((ToolStripMenuItem)cp.ClientMainWindow.MainMenuStrip.Items[popupMenu]).Tag as MNU_MENU_NODE;
            if (bGetHelpString)
            {
                SetMenuHelpVariable(cp, nodeBody);
            }
            else
            {
                ExecuteCmdFromMenuItem(cp, nodeBody);
            }
        }

        /// <summary>
        /// Writes the help string to the _HELPTEXT string variable, but only when a menu tree is in
        /// use and the node is a command item.
        /// </summary>
        private void SetMenuHelpVariable(CommandProcessor cp, MNU_MENU_NODE node)
        {
            if (m_pMenuTreeInUse == null)
            {
                return;
            }

            if (node != null && MenuNodeTypes.MNU_CMDITEM == node.Type)
            {
                cp.SetString("_HELPTEXT", node.HelpStrId);
            }
        }

        /// <summary>
        /// Same guards as SetMenuHelpVariable; the node's command string is then queued on the
        /// command processor.
        /// </summary>
        private void ExecuteCmdFromMenuItem(CommandProcessor cp, MNU_MENU_NODE node)
        {
            if (m_pMenuTreeInUse == null)
            {
                return;
            }

            if ((node != null && MenuNodeTypes.MNU_CMDITEM == node.Type))
            {
                RespondToEvenItem(cp, node.CmdStrId);
            }
        }

        private static void RespondToEvenItem(CommandProcessor cp, String CmdStrId)
        {
            cp.DaisyChainCommand(CmdStrId);
        }
        #endregion

        #region menuhlp conversion
        #region command objects

        /// <summary>
        /// Parameter 1 is optional; its null flag lets the call only report the current help
        /// setting without changing it.
        /// </summary>
        public static void corecp_command_menuhlp(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;

            bool bP1Null = ((OBJ_BASECLASS.CP_PARAM(args, (ushort)1) == null));
            double p1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)1, 0.0);

            dormerexModule.corecp_command_menuhlp(cp, bP1Null, p1);
        }
        #endregion

        private void corecp_command_menuhlp(CommandProcessor cp, bool bP1Null, double dP1)
        {
            if (!bP1Null)
            {
                // The value is rounded before the test, so 0.4 turns help off and 0.6 turns it on.
                cp.m_bMenuHelpEnabled = ((0.0 == Math.Round(dP1)) ? false : true );
            }
            // The status message is shown whether or not the setting changed.
            string strHelpOn = (cp.m_bMenuHelpEnabled) ? Resources.IDS_MESSAGESTR_ON : Resources.IDS_MESSAGESTR_OFF;
            cp.PutMsg(CPMessageType.StatusMessage, String.Format(Resources.IDS_CP_MENUHELP_IS, strHelpOn));
        }
        #endregion
        #region menumdi conversion
        #region command objects

        public static void corecp_command_menumdi(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            CommandProcessor cp = cpClient.CP;

            // No parameters!
            dormerexModule.corecp_command_menumdi(cp);
        }
        #endregion

        /// <summary>
        /// Adds a separator and then one MDI entry per open child window, titled with the window's
        /// text at this moment. Adds nothing when no child window is open.
        /// </summary>
        private void corecp_command_menumdi(CommandProcessor cp)
        {
            // .MENUMDI adds the open child windows to our menu.

            // Ensure we're running in a macro context.
            if (!cp.IsMacroRunning())
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", Resources.ERR_CP_MACRO_ONLY);
            }

            // Ensure we've got the makings for a valid temporary tree.
            if (m_pTempTree == null)
            {
                throw new CommandProcessorException("ERR_CP_NO_MENUBEG_CALL", Resources.ERR_CP_NO_MENUBEG_CALL);
            }

            // Simply run through the clientMainWindow's MDI children and 
            // add them as additional menu bind-points.

            if (cp.ClientMainWindow.MdiChildren.Length != 0)
            {
                m_LastNodeId = mnu_AddMenuItem(m_pTempTree, m_LastNodeId, MenuNodeTypes.MNU_SEPARATOR, null, null, null, null, null);
                foreach (Form mdichild in cp.ClientMainWindow.MdiChildren)
                {
                    m_LastNodeId = mnu_AddMenuItem(m_pTempTree, m_LastNodeId, MenuNodeTypes.MNU_MDI, mdichild.Text, null, null, null, null);
                }
            }
        }
        #endregion
        #region menunew conversion
        #region command objects

        /// <summary>
        /// The optional menu name keeps a null flag, so an omitted name is distinguishable from an
        /// empty one; both go to the instance method.
        /// </summary>
        public static void corecp_command_menunew(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;

            bool bP1Null = ((OBJ_BASECLASS.CP_PARAM(args, (ushort)1) == null));
            string p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)1, string.Empty);

            dormerexModule.corecp_command_menunew(cp, bP1Null, p1);
        }
        #endregion
        #endregion

    }
}
