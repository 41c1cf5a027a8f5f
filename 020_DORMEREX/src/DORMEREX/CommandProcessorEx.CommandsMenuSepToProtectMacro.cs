/*
 * Implements a group of macro commands for a command processor: building and showing menus,
 * refreshing menu item states, making directories, opening numbered files, printing to the screen
 * or a file, and password-protecting macro files. Most commands have a static entry point that
 * takes a client and its argument array or raw command line, takes the CommandProcessorEx instance
 * from the client's module and hands the work to an instance method. Menu building shares
 * m_pTempTree, m_LastRootNodeId and m_LastNodeId, and each new item is attached relative to the
 * last node created. Menu refresh reads m_pMenuTreeInUse, which MENUSHW sets. OPEN and PRINT share
 * OpenFileList and two encoding flags that OPENANSI and OPENUNI set before they chain into OPEN.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Forms;

using System.Resources;
using System.Reflection;
using System.Diagnostics;

using System.Text;
using System.IO;
using System.Management;
using System.Xml.XPath;
using Agilent.MassSpectrometry;

using Agilent.MassSpectrometry.MSDChem;
using CommandProcessorEx;
using Properties = CommandProcessorEx.Properties;

namespace DORMEREX
{
    public partial class CommandProcessorEx : IDisposable
    {
        // MENUNEW [[<parent>,]<label>] [,MENU=<filename>]
        // Precondition: P1 passed, MENUBEG issued
        // Postcondition: Menu item added below <parent>
        void corecp_command_menunew(CommandProcessor cp, bool bP1Null, String p1)
        {
            // Check for errors

            if (!cp.IsMacroRunning())
            {
                // MENUNEW is accepted only while a macro runs, so an interactive call fails before
                // any tree state is touched.
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_MACRO_ONLY", Properties.Resources.ERR_CP_MACRO_ONLY);
                throw (exceptionToThrow);
            }

            // A null temporary tree is reported as a missing MENUBEG, so the menu under
            // construction must already exist before a submenu can be added.
            if (m_pTempTree == null)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_NO_MENUBEG_CALL", Properties.Resources.ERR_CP_NO_MENUBEG_CALL);
                throw (exceptionToThrow);
            }

            // The label is required. The caller passes bP1Null separately because the string value
            // alone cannot tell an absent parameter from an empty one.
            if (bP1Null)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
                throw (exceptionToThrow);
            }

            // The new popup node becomes both the current root and the last node. Items added next
            // (separators, abort or variable items) then hang off this popup through m_LastNodeId.
            m_LastRootNodeId = mnu_CreateSubMenu(m_pTempTree,
                                                  m_LastRootNodeId,
                                                  p1);

            m_LastNodeId = m_LastRootNodeId;
        }

        /// <summary>
        /// Creates a popup node with only a label. If there is no reference node, it is inserted
        /// with AddLeftChild on a null node. Otherwise it becomes the right sibling of the given
        /// node, placing it at the same menu level. The new node is returned so the caller can
        /// track it as the insertion point.
        /// </summary>
        private static MNU_MENU_NODE mnu_CreateSubMenu(
            Tree<MNU_MENU_NODE> menuTree, MNU_MENU_NODE nodeid,
            string strLabel)
        {

            MNU_MENU_NODE NodeMenu = new MNU_MENU_NODE(MenuNodeTypes.MNU_POPUP,
                strLabel, null, null, null, null);

            // A null nodeid means nothing has been placed yet at this level. For example, the
            // first MENUNEW after MENUBEG starts with a null m_LastRootNodeId, and a second
            // MENUNEW then gets the first popup as its sibling anchor.
            if (nodeid == null)              // create new submenu level
            {
                menuTree.AddLeftChild(nodeid, NodeMenu);
            }
            else                         // add at current menu level
            {
                menuTree.AddRightSibling(nodeid, NodeMenu);
            }
            return NodeMenu;
        }

        /// <summary>
        /// Static command entry for MENUSEP. It ignores the arguments because a separator carries
        /// no label or action.
        /// </summary>
        static public void corecp_command_menusep(CCpClient cpClient,
            OBJ_BASECLASS[] args)
        {
            var cpx = cpClient.DORMEREXModule as CommandProcessorEx;
            var cp = cpClient.CP;

            cpx.corecp_command_menusep(cp);
        }

        // MENUSEP
        // Precondition: MENUBEG issued
        void corecp_command_menusep(CommandProcessor cp)
        {
            // Separators may only be added from a running macro, the same rule as MENUNEW.
            if (!cp.IsMacroRunning())
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_MACRO_ONLY", Properties.Resources.ERR_CP_MACRO_ONLY);
                throw (exceptionToThrow);
            }
            // A separator has no label, variable, help text or action, so every text argument is
            // null. The node it returns becomes the new anchor for the next item.
            m_LastNodeId = mnu_AddMenuItem(m_pTempTree,
                             m_LastNodeId,
                             MenuNodeTypes.MNU_SEPARATOR,
                             null,
                             null,
                             null,
                             null,
                             null);
        }

        /// <summary>
        /// MENUSHW takes a menu object as its first parameter and makes it the active menu. A
        /// missing parameter is rejected before the cast.
        /// </summary>
        static public void corecp_command_menushw(CCpClient cpClient,
            OBJ_BASECLASS[] args)
        {
            var cpx = cpClient.DORMEREXModule as CommandProcessorEx;

            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
                throw (exceptionToThrow);
            }

            // The explicit cast throws InvalidCastException if parameter 1 is some other object
            // type rather than a menu.
            cpx.SetShellObject(
                cpClient.CP,
                (OBJ_MENU)OBJ_BASECLASS.CP_PARAM(args, 1));
        }

        void SetShellObject(CommandProcessor cp, OBJ_MENU newObj)
        {
            SetShellMenu(cp, newObj);
        }

        // Part of the command processor
        void SetShellMenu(CommandProcessor cp, OBJ_MENU objMenu)
        {
            // The menu handle is saved and passed to the processor first. The tree used by the
            // menu update handler is then replaced, and the menu object is stored last. Once
            // m_pMenuTreeInUse is non-null, corecp_command_menuupdate starts processing items.
            m_SaveClientActiveMenu = objMenu.pMenu;
            cp.AdviseMenu(objMenu.pMenu);
            m_pMenuTreeInUse = objMenu.GetMenuTree();
            GC.Collect();
            m_pMenuObjInUse = objMenu;
        }

        /// <summary>
        /// Static entry for MENUSTP, which adds an abort item. Parameter 1 is the label and
        /// parameter 2 is passed on as help text. Both default to an empty string when absent.
        /// </summary>
        static public void corecp_command_menustp(CCpClient cpClient,
            OBJ_BASECLASS[] args)
        {
            var cpx = cpClient.DORMEREXModule as CommandProcessorEx;
            var cp = cpClient.CP;

            Boolean bP1Null = OBJ_BASECLASS.CP_PARAM(args, 1) == null;

            String p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(
                args, 1, String.Empty);
            String p2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(
                args, 2, String.Empty);
            cpx.corecp_command_menustp(cp, bP1Null, p1, p2);
        }

        void corecp_command_menustp(CommandProcessor cp,
                                    Boolean bP1Null,
                                    String p1,
                                    String p2)
        {
            // MENUSTP has the same preconditions as MENUNEW: a running macro and a temporary tree
            // created by MENUBEG.
            if (!cp.IsMacroRunning())
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_MACRO_ONLY", Properties.Resources.ERR_CP_MACRO_ONLY);
                throw (exceptionToThrow);
            }
            if (m_pTempTree == null)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_NO_MENUBEG_CALL", Properties.Resources.ERR_CP_NO_MENUBEG_CALL);
                throw (exceptionToThrow);
            }

            // When no label is given, the resource default abort string is used. An explicitly
            // empty string given by the macro is kept as an empty label.
            String strItemLabel = bP1Null
                                     ? Properties.Resources.IDS_DEFMENUSTR_ABORT
                                     : p1;
            // The abort item is tied to the fixed command text "ABORT". The returned node becomes
            // the anchor for the next item.
            m_LastNodeId = mnu_AddMenuItem(m_pTempTree,
                                            m_LastNodeId,
                                            MenuNodeTypes.MNU_ABORT,
                                            strItemLabel,
                                            null,
                                            p2,
                                            null,
                                            "ABORT");

        }

        /// <summary>
        /// Refreshes one menu item's Enabled and Checked state from the node stored in its Tag.
        /// Command items are enabled only while no macro runs. Variable-assignment and abort items
        /// are enabled only while a macro runs. Other node types are left unchanged.
        /// </summary>
        static public void corecp_command_menuupdate(CCpClient cpClient, ToolStripMenuItem menuItem)
        {
            var cp = cpClient.CP;
            var bMacroIsRunning = cp.IsMacroRunning();
            var activeMenu = cp.ClientMainWindow.MainMenuStrip;
            var cpx = cpClient.DORMEREXModule as CommandProcessorEx;
            // Nothing is updated until a menu has been installed with MENUSHW, because there is no
            // tree to read states from.
            if (cpx.m_pMenuTreeInUse == null)
                return;

            {
                MNU_MENU_NODE currentItemTag = menuItem.Tag as MNU_MENU_NODE;

                // For a command item, Enabled is first set from the macro state. A non-empty
                // EvalStrId expression then overrides both Enabled and Checked through
                // ChangeMenuItem.
                switch (currentItemTag.Type)
                {
                    case MenuNodeTypes.MNU_CMDITEM:
                        {
                            // update state of the item. "grayed" if "enabled",
                            // else make the item gray
                            menuItem.Enabled = !bMacroIsRunning;


                            //Process update id only if the non-zero
                            if (currentItemTag.EvalStrId.Length > 0)
                                ChangeMenuItem(cpClient, currentItemTag.EvalStrId, menuItem);
                            break;
                        }

                    // Variable-assignment and abort items only make sense inside a running macro,
                    // so their enabled state is the opposite of the command items' state.
                    case MenuNodeTypes.MNU_VARASSIGN:
                    case MenuNodeTypes.MNU_ABORT:
                        {
                            menuItem.Enabled = bMacroIsRunning;
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the evaluated format code to the item state. 0 gives enabled and unchecked, 1 gives
        /// enabled and checked, 2 gives disabled and unchecked, and 3 gives disabled and checked.
        /// Any other value, such as 4 or -1, behaves like 0.
        /// </summary>
        static private void ChangeMenuItem(CCpClient cpClient, string EvalStrId, System.Windows.Forms.ToolStripMenuItem menuItem)
        {
            var cpx = cpClient.DORMEREXModule;

            // Update changed if the ID is so specified
            short nFormat = GetItemFormat(cpClient, EvalStrId);
            // For example, nFormat 3 gives isEnabled = false and isCheck = true, so the item is
            // shown checked but grayed.
            bool isEnabled = !(nFormat == 2 || nFormat == 3);
            bool isCheck = (nFormat == 1 || nFormat == 3);
            menuItem.Checked = isCheck;
            menuItem.Enabled = isEnabled;
        }


        /// <summary>
        /// Returns 0 for a null or empty expression without calling the parser, so items with no
        /// expression are enabled and unchecked.
        /// </summary>
        static private short GetItemFormat(CCpClient cpClient, string stmt)
        {
            short nFormat = 0;

            if (stmt == null)
                return nFormat;

            if (stmt.Length == 0)
                return nFormat;

            // Now set state of the item
            nFormat = EvaluateMenuFormatExpression(cpClient, stmt);
            return nFormat;
        }


        // Evaluate a String Expression
        // intpu Text : String to eb evaluated
        private static short EvaluateMenuFormatExpression(CCpClient cpClient, string inputText)
        {
            // Evaluates the expression with a parser bound to the client. Only a numeric scalar
            // result counts. Any other result type, or a parse error, gives format 0.
            Parse pars = new Parse(cpClient);

            // Parse the logical Expression
            short nFormat = 0;
            OBJ_BASECLASS objValue = null;

            if (pars != null)
            {
                // Done change expression
                try
                {
                    // A CommandProcessorException from the parser is swallowed and yields 0, so a
                    // bad menu expression never stops the menu from drawing.
                    pars.ExprAnalyze(inputText, out objValue);
                }
                catch (CommandProcessorException)
                {
                    return 0;
                }

                // The exact-type test means a subclass of OBJ_SCALAR, or a string result, is
                // treated as no value and keeps format 0.
                if (objValue != null && objValue.GetType() == typeof(OBJ_SCALAR))
                {
                    // Math.Round uses banker's rounding by default. For example, 2.6 gives 3 and
                    // 2.5 gives 2, so an expression evaluating to 2.5 shows the item disabled and
                    // unchecked.
                    nFormat = (short)Math.Round(((OBJ_SCALAR)(objValue)).Value);
                }
            }
            return nFormat;
        }

        /// <summary>
        /// Static entry for MENUVAR. Parameters 1 and 2 are required and parameter 3 is optional.
        /// </summary>
        static public void corecp_command_menuvar(CCpClient cpClient,
            OBJ_BASECLASS[] args)
        {
            var cp = cpClient.CP;
            var cpx = cpClient.DORMEREXModule as CommandProcessorEx;

            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
                throw (exceptionToThrow);
            }

            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
                throw (exceptionToThrow);
            }

            String p1 = OBJ_STRING.CP_STRINGPARAM(args, 1);
            String p2 = OBJ_STRING.CP_STRINGPARAM(args, 2);
            // An absent parameter 3 becomes null rather than an empty string, so the node can tell
            // "not given" from "empty".
            String p3 = (OBJ_BASECLASS.CP_PARAM(args, 3) == null
                         ? null
                         : OBJ_STRING.CP_STRINGPARAM(args, 3));
            cpx.corecp_command_menuvar(cpx, p1, p2, p3);
        }

        void corecp_command_menuvar(CommandProcessorEx cpEx, String p1, String p2, String p3)
        {
            // Adds a variable-assignment item. p1 is the label and p3 is the third text. p2 is
            // passed both in the variable slot and in the final slot that MENUSTP fills with its
            // command text.
            m_LastNodeId = mnu_AddMenuItem(m_pTempTree,
                                            m_LastNodeId,
                                            MenuNodeTypes.MNU_VARASSIGN,
                                            p1,
                                            p2,
                                            p3,
                                            null,
                                            p2);
        }

        /// <summary>
        /// MKDIR resolves the given path to a full path and creates it if it does not exist. An
        /// absent parameter becomes an empty string, which GetFullPath rejects with
        /// ArgumentException, so it ends in the same "unable to create" error.
        /// </summary>
        static public void corecp_command_mkdir(CCpClient cpClient,
            OBJ_BASECLASS[] args)
        {
            String newDir;
            newDir = OBJ_STRING.CP_STRINGPARAMDEFAULT(
                args, 1, String.Empty);
            try
            {
                // A relative path is resolved against the process's current directory. For
                // example, "data" becomes "<current dir>\data".
                newDir = Path.GetFullPath(newDir);
            }
            catch (ArgumentException)
            {
                // Invalid path.
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_UNABLE_TO_CREATE", String.Format(Properties.Resources.ERR_CP_UNABLE_TO_CREATE, newDir));
                throw (exceptionToThrow);
            }
            // An existing directory counts as success and produces no message.
            if (Directory.Exists(newDir))
            {
                return;
            }
            else
            {
                // CreateDirectory also creates any missing parent directories. Each failure type
                // it can raise here is converted into the same processor error that names the
                // path.
                try
                {
                    Directory.CreateDirectory(newDir);
                }
                catch (IOException)
                {
                    Exception exceptionToThrow = new CommandProcessorException(
                        "ERR_CP_UNABLE_TO_CREATE", String.Format(Properties.Resources.ERR_CP_UNABLE_TO_CREATE, newDir));
                    throw (exceptionToThrow);
                }
                catch (UnauthorizedAccessException)
                {
                    Exception exceptionToThrow = new CommandProcessorException(
                        "ERR_CP_UNABLE_TO_CREATE", String.Format(Properties.Resources.ERR_CP_UNABLE_TO_CREATE, newDir));
                    throw (exceptionToThrow);
                }
                catch (ArgumentException)
                {
                    Exception exceptionToThrow = new CommandProcessorException(
                        "ERR_CP_UNABLE_TO_CREATE", String.Format(Properties.Resources.ERR_CP_UNABLE_TO_CREATE, newDir));
                    throw (exceptionToThrow);
                }
                // The confirmation message is sent only after a directory was actually created.
                String strPutMsg = String.Format(
                    Properties.Resources.IDS_CP_DIR_MADE, newDir);
                cpClient.CP.PutMsg(CPMessageType.CPMSGTYPE_TEXT, strPutMsg);
                return;
            }
        }
        /// <summary>
        /// Returns the encoding of a file. Assumes that the input file is one of the formats shown in the lstSupportedEncodings list.
        /// </summary>
        /// <param name="FileName">Path for the file whose encoding we need to find</param>
        /// <returns></returns>
        private static System.Text.Encoding GetFileEncoding(string FileName)
        {
            Encoding Result = null;

            // Any IOException while opening or reading the file is swallowed, and the method then
            // falls back to Encoding.Default as if no byte order mark were found.
            FileInfo fFileInfo = new FileInfo(FileName);
            FileStream oFileStream = null;
            try
            {
                oFileStream = fFileInfo.OpenRead();

                // Now we know the file exsists and is readable.
                // The next step is to get the BOM from the file.
                // If there is no BOM in the file, we will assume it is ASCII and not check for encoding
                Encoding[] lstSupportedEncodings = new Encoding[] { Encoding.BigEndianUnicode, Encoding.Unicode, Encoding.UTF8 };
                // Candidates are tried in order: UTF-16 big-endian (FE FF), UTF-16 little-endian
                // (FF FE), then UTF-8 (EF BB BF). The loop stops at the first match.
                for (int i = 0; Result == null && i < lstSupportedEncodings.Length; i++)
                {
                    // Workaround: .Preamble returns the BOM if the encodig is little Endian. Without this we cannot properly read files with Unicode BOM.
                    // There is a bug in Microsoft's implementation. See here: http://stackoverflow.com/questions/13257956/utf-8-byte-order-mark-screws-up-file-read
                    oFileStream.Position = 0;
                    // The stream position is reset to 0 just before this, because the previous
                    // candidate's comparison consumed bytes. Each candidate is compared against
                    // the start of the file.
                    byte[] bPreamble = lstSupportedEncodings[i].GetPreamble();
                    bool bPreambleMatch = true;
                    // ReadByte returns -1 at end of file, which never equals a preamble byte. A
                    // file shorter than the preamble therefore never matches. For example, a file
                    // starting EF BB BF fails on FE and on FF, then matches UTF-8.
                    for (int p = 0; bPreambleMatch && p < bPreamble.Length; p++)
                        bPreambleMatch = bPreamble[p] == oFileStream.ReadByte();
                    if (bPreambleMatch)
                    {
                        // We found a matching BOM in the file
                        Result = lstSupportedEncodings[i];
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                // The stream is closed whether detection succeeded, failed or threw, so the file
                // is free to be reopened for append right after.
                if (oFileStream != null)
                    oFileStream.Close();
            }

            // If we couldnt find a valid BOM, assume it is ASCII
            if (Result == null)
                Result = Encoding.Default;

            return Result;
        }


        static public void corecp_command_open(CCpClient cpClient,
            String strCommandLine)
        {
            FileAccess fileAccess = FileAccess.Read;
            var cp = cpClient.CP;
            FileMode fileMode;
            var cpx = cpClient.DORMEREXModule as CommandProcessorEx;

            Parse parse = new Parse(cpClient);

            Encoding fileEncoding;

            // The encoding comes from flags set by OPENUNI or OPENANSI before they chain into
            // OPEN. UTF-16 takes precedence over ANSI, and UTF-8 is used when neither flag is set.
            if (cpx.m_bPrintCommandUsesUTF16Unicode)
            {
                fileEncoding = System.Text.Encoding.Unicode;
            }
            else if (cpx.PrintCommandUsesANSI)
            {
                fileEncoding = System.Text.Encoding.Default;
            }
            else
            {
                fileEncoding = Encoding.UTF8;
            }
            // The first token is the command word itself. Advancing past it leaves the parser at
            // the filename expression.
            parse.SetInputLine(strCommandLine);
            // Get first significant token in input line
            parse.GetToken();

            parse.Advance();

            String tmps;
            // The filename is a string expression, so it can be built from variables rather than
            // only a literal.
            parse.StringExprAnalyze(out tmps);
            String strFileName = tmps;
            if (String.IsNullOrEmpty(strFileName))
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_MUST_GIVE_FILENAME", Properties.Resources.ERR_CP_MUST_GIVE_FILENAME);
                throw (exceptionToThrow);
            }

            // A path naming an existing directory is rejected with a bad-path error before any
            // mode is chosen.
            if (Directory.Exists(strFileName))
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_BAD_PATH", String.Format(Properties.Resources.ERR_CP_BAD_PATH, strFileName));
                throw (exceptionToThrow);
            }
            parse.GetToken();
            // The FOR keyword is optional. When it is present, a mode keyword must follow it.
            if (parse.CurrTokenType() == (int)ParseTokenType.PARSE_KEYWORD &&
                 IsKeyword(parse.CurrTokStringValue(), OpenKeywords.KWD_FIRST))
            {
                parse.Advance();

                parse.GetToken();
                if (parse.CurrTokenType() != (int)ParseTokenType.PARSE_KEYWORD)
                {
                    Exception exceptionToThrow = new CommandProcessorException(
                        "ERR_CP_OPEN_SYNTAX", Properties.Resources.ERR_CP_OPEN_SYNTAX);
                    throw (exceptionToThrow);
                }

                // APPEND on an existing file reads the file's byte order mark and uses the
                // detected encoding, replacing any encoding chosen from the OPENANSI/OPENUNI
                // flags. APPEND on a missing file creates it with the chosen encoding.
                if (IsKeyword(parse.CurrTokStringValue(), OpenKeywords.KWD_APPEND))
                {
                    fileAccess = FileAccess.Write;
                    if (File.Exists(strFileName))
                    {
                        fileMode = FileMode.Append;
                        // Open in Append mode so need to find out encoding of existing file.
                        fileEncoding = GetFileEncoding(strFileName);
                    }
                    else
                    {
                        fileMode = FileMode.Create;
                    }
                }
                else if (IsKeyword(parse.CurrTokStringValue(), OpenKeywords.KWD_INPUT))
                {
                    fileAccess = FileAccess.Read;
                    fileMode = FileMode.Open;
                }
                else if (IsKeyword(parse.CurrTokStringValue(), OpenKeywords.KWD_OUTPUT))
                {
                    fileAccess = FileAccess.Write;
                    fileMode = FileMode.Create;
                }
                else
                {
                    Exception exceptionToThrow = new CommandProcessorException(
                        "ERR_CP_OPEN_SYNTAX", Properties.Resources.ERR_CP_OPEN_SYNTAX);
                    throw (exceptionToThrow);
                }
                parse.Advance();
            }
            else                                // No FOR clause
            {
                // Without FOR, the mode depends on the file: an existing file is opened for
                // reading, and a missing one is created for writing.
                if (File.Exists(strFileName))
                {
                    fileAccess = FileAccess.Read;
                    fileMode = FileMode.Open;
                }
                else
                {
                    fileAccess = FileAccess.Write;
                    fileMode = FileMode.Create;
                }
            }

            // After the filename and optional FOR clause, the keyword AS and then a '#' token must
            // follow. Anything else is a syntax error.
            parse.GetToken();
            if (parse.CurrTokenType() != (int)ParseTokenType.PARSE_KEYWORD)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_OPEN_SYNTAX", Properties.Resources.ERR_CP_OPEN_SYNTAX);
                throw (exceptionToThrow);
            }
            if (!IsKeyword(parse.CurrTokStringValue(), OpenKeywords.KWD_AS))
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_OPEN_SYNTAX", Properties.Resources.ERR_CP_OPEN_SYNTAX);
                throw (exceptionToThrow);
            }

            parse.Advance();

            parse.GetToken();
            if (parse.CurrTokenType() != (int)ParseTokenType.PARSE_POUND)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_OPEN_SYNTAX", Properties.Resources.ERR_CP_OPEN_SYNTAX);
                throw (exceptionToThrow);
            }
            parse.Advance();

            double dNumericExpression;
            // The file number is a numeric expression, for example #2 or #n+1.
            parse.ScalarExprAnalyze(out dNumericExpression);

            // Verify that the value is within limits
            // be careful that some C++ range-check may generate unsigned overflow error
            CheckFileNumber(dNumericExpression);
            // CheckFileNumber checks the double before this cast. The cast truncates toward zero,
            // so 2.9 becomes file number 2.
            int nFilenum = (int)dNumericExpression;

            CP_OPENFILE cpOpenFile = null;

            // TryGetValue leaves cpOpenFile null when the number is not registered. A non-null
            // result means the number is already in use.
            cpx.OpenFileList.TryGetValue(nFilenum, out cpOpenFile);

            if (cpOpenFile != null)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_FILE_ALREADY_OPEN", String.Format(Properties.Resources.ERR_CP_FILE_ALREADY_OPEN, nFilenum));
                throw (exceptionToThrow);
            }
            // The stream is opened inside the CP_OPENFILE construction. I/O and permission
            // failures both become the same open-failed error naming the file.
            try
            {
                cpOpenFile = new CP_OPENFILE(fileAccess,
                                              0,
                                              File.Open(strFileName, fileMode, fileAccess),
                                              fileEncoding);
            }
            catch (IOException)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "SYSERR_OPENFILE_FAILED", String.Format(Properties.Resources.SYSERR_OPENFILE_FAILED, strFileName));
                throw (exceptionToThrow);
            }
            catch (UnauthorizedAccessException)
            {
                Exception exceptionToThrow = new CommandProcessorException(
                    "SYSERR_OPENFILE_FAILED", String.Format(Properties.Resources.SYSERR_OPENFILE_FAILED, strFileName));
                throw (exceptionToThrow);
            }
            finally
            {
                // Both encoding flags are cleared whether the open succeeds or throws, so an
                // OPENANSI or OPENUNI request applies to this one OPEN only.
                cpx.m_bPrintCommandUsesUTF16Unicode =
                cpx.PrintCommandUsesANSI = false;
            }

            // The file is registered only after it opened successfully, so a failed OPEN leaves
            // the file number free.
            cpx.OpenFileList[nFilenum] = cpOpenFile;
        }

        /// <summary>
        /// Case-insensitive prefix match of the token against the keyword text. Only as many
        /// characters as the keyword has are compared. For example, "for" matches FOR, "FORMAT"
        /// also matches FOR, and "FO" does not.
        /// </summary>
        static private Boolean IsKeyword(String CurPos, OpenKeywords keywd)
        {
            String sz_str = String.Empty;
            switch (keywd)
            {
                case OpenKeywords.KWD_AS:
                    sz_str = "AS";
                    break;
                case OpenKeywords.KWD_FIRST:
                    sz_str = "FOR";
                    break;
                case OpenKeywords.KWD_APPEND:
                    sz_str = "APPEND";
                    break;
                case OpenKeywords.KWD_INPUT:
                    sz_str = "INPUT";
                    break;
                case OpenKeywords.KWD_OUTPUT:
                    sz_str = "OUTPUT";
                    break;
            }
            // An unrecognized enum value leaves sz_str empty. Comparing zero characters then
            // returns 0, so the method reports a match.
            return String.Compare(sz_str, 0, CurPos, 0, sz_str.Length, true) == 0;
        }
        /// <summary>
        /// Set by OPENANSI and cleared by OPEN. While it is true, OPEN writes with Encoding.Default
        /// unless the UTF-16 flag is also set.
        /// </summary>
        public Boolean PrintCommandUsesANSI { get; private set; }
        /// <summary>
        /// OPENANSI sets the ANSI flag, then rewrites the command line as OPEN followed by the
        /// parser's input line after the command word is read and passed, and hands that to the
        /// processor.
        /// </summary>
        static public void corecp_command_openansi(CCpClient cpClient,
           String strCommandLine)
        {
            var cpx = cpClient.DORMEREXModule as CommandProcessorEx;
            cpx.PrintCommandUsesANSI = true;

            Parse parse = new Parse(cpClient);
            parse.SetInputLine(strCommandLine);
            // Get first significant token in input line
            parse.GetToken();
            parse.Advance();
            // The rewritten line goes through DaisyChainCommand, so OPEN's own parsing handles the
            // rest of the syntax.
            String args = String.Format("OPEN {0}", parse.GetInputLine());
            cpClient.CP.DaisyChainCommand(args);
        }

        /// <summary>
        /// OPENUNI works like OPENANSI but sets the UTF-16 flag, which OPEN checks first.
        /// </summary>
        static public void corecp_command_openuni(CCpClient cpClient,
            String strCommandLine)
        {
            var cpx = cpClient.DORMEREXModule as CommandProcessorEx;
            cpx.m_bPrintCommandUsesUTF16Unicode = true;

            Parse parse = new Parse(cpClient);
            parse.SetInputLine(strCommandLine);
            // Get first significant token in input line
            parse.GetToken();
            parse.Advance();
            String args = String.Format("OPEN {0}", parse.GetInputLine());
            cpClient.CP.DaisyChainCommand(args);
        }

        void corecp_command_print(CommandProcessor cp, Parse parse, String strCommandLine)

        {
            parse.SetInputLine(strCommandLine);

            // Get first significant token in input line
            parse.GetToken();

            parse.Advance();

            String sz_Using = "USING";

            parse.GetToken();

            Boolean bFormat = false;
            // USING is recognized by a case-insensitive prefix match on the keyword token. It
            // switches output to user-format mode.
            if (parse.CurrTokenType() == (int)ParseTokenType.PARSE_KEYWORD &&
                 String.Compare(parse.CurrTokStringValue(), 0, sz_Using, 0, sz_Using.Length, true) == 0)
            {
                parse.Advance();

                parse.GetToken();

                bFormat = true;
            }

            Double dNumericExpression = 0;
            Boolean bExprGiven = false;
            // A '#' starts a file-number expression, which must end with a comma, for example
            // PRINT #1, ...; without it, the line goes to the screen.
            if (parse.CurrTokenType() == (int)ParseTokenType.PARSE_BACKSLASH)
            {
                // Print to dest file
                parse.Advance();

                parse.ScalarExprAnalyze(out dNumericExpression);

                bExprGiven = true;

                parse.GetToken();

                if (parse.CurrTokenType() != (int)ParseTokenType.PARSE_DASH)
                {
                    Exception exceptionToThrow = new CommandProcessorException(
                        "ERR_CP_PRINT_SYNTAX", Properties.Resources.ERR_CP_PRINT_SYNTAX);
                    throw (exceptionToThrow);
                }

                parse.Advance();
            }

            // In USING mode the format string expression comes next. It may be followed by a
            // semicolon, which is left in place, or by a dash token, which is consumed. Any other
            // token is a syntax error.
            String pszFormat = String.Empty;
            if (bFormat)
            {
                String strTmp;
                parse.StringExprAnalyze(out strTmp);
                pszFormat = strTmp;
                if (parse.CurrTokenType() != (int)ParseTokenType.PARSE_SEMICOLON)          // incomplete clause
                {
                    if (parse.CurrTokenType() != (int)ParseTokenType.PARSE_DASH)
                    {
                        Exception exceptionToThrow = new CommandProcessorException(
                            "ERR_CP_PRINT_SYNTAX", Properties.Resources.ERR_CP_PRINT_SYNTAX);
                        throw (exceptionToThrow);
                    }

                    parse.Advance();                    // Get past dash

                }
            }

            // bExprGiven is true only when a file-number expression was parsed.
            if (bExprGiven)
            {
                this.PrintToFile(cp, parse, dNumericExpression, pszFormat, bFormat);
            }
            else
            {
                this.DisplayToUser(cp, parse, pszFormat, bFormat);
            }
        }

        /// <summary>
        /// Builds the line from the remaining print items, with the user format or free formatting,
        /// echoes it to the string variable, and then shows it as a print message.
        /// </summary>
        void DisplayToUser(CommandProcessor cp, Parse parse,
            String strFormat, Boolean bUserFmt)
        {
            String newLine;

            if (bUserFmt)
            {
                GetUserFormatLine(cp, parse,
                                 strFormat,
                                 out newLine);
            }
            else
            {
                GetFreeFormatLine(cp, parse, out newLine);
            }
            EchoLineToStrVar(cp, newLine);

            cp.PutMsg(CPMessageType.CPMSGTYPE_PRINT, newLine);
        }

        /// <summary>
        /// Builds the line the same way as DisplayToUser, then looks up the open file for the
        /// number and writes the line to it.
        /// </summary>
        void PrintToFile(CommandProcessor cp, Parse parse,
             Double dNumericExpression, String strFormat, Boolean bUserFmt)
        {
            String newLine;

            if (bUserFmt)
            {
                GetUserFormatLine(cp, parse,
                                  strFormat,
                                  out newLine);
            }
            else
            {
                GetFreeFormatLine(cp, parse, out newLine);
            }
            EchoLineToStrVar(cp, newLine);
            // Free-format output ends with a newline. User-format output is written without one,
            // so consecutive PRINT USING lines continue on the same line of the file.
            Boolean addNewLine = !bUserFmt;
            // Lookup the output file
            CP_OPENFILE cpOpenFile;
            GetFileInfo(dNumericExpression, out cpOpenFile, true);

            WriteOutTheLine(cpOpenFile, newLine, addNewLine);
        }

        /// <summary>
        /// Writes through the open file's writer. The encoding is the one fixed when the file was
        /// opened.
        /// </summary>
        static void WriteOutTheLine(CP_OPENFILE cpOpenFile, String strLine, Boolean addNewLine)
        {
            if (addNewLine)
                cpOpenFile.Writer.WriteLine(strLine);
            else
                cpOpenFile.Writer.Write(strLine);
        }

        /// <summary>
        /// Static entry for PRINT. It creates a fresh parser per call, so no parse state carries
        /// over between commands.
        /// </summary>
        static public void corecp_command_print(CCpClient cpClient,
            String strCommandLine
            )
        {
            CommandProcessor cp = cpClient.CP;
            var cpx = cpClient.DORMEREXModule as CommandProcessorEx;
            Parse parse = new Parse(cpClient);
            cpx.corecp_command_print(cp, parse, strCommandLine);
        }

        #region corecp_command_protectmacro
        /// <summary>
        /// Scrambles a macro file with a password. When the macro name is absent, a file dialog
        /// asks for it. When the password is absent, a password window asks for it. A cancelled
        /// password window leaves the file untouched and prints no message.
        /// </summary>
        static public void corecp_command_protectmacro(CCpClient cpClient,
            OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            String strMacroName;

            // The file dialog defaults to *.mac files with a fallback to all files. The chosen
            // path is not passed through VerifyMacroName.
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                // Look for macro name
                GetMacroFilename(
                    cp,
                    Properties.Resources.IDS_CP_MACRO_PROTECT,
                    String.Format("{0} (*.mac)|*.mac|{1} (*.*)|*.*",
                                  Properties.Resources.IDS_MACRO_FILES,
                                  Properties.Resources.IDS_ALL_FILES),
                    "mac",
                    out strMacroName);
            }
            else
            {
                // A given name is normalized and must exist, otherwise VerifyMacroName throws a
                // bad-path error.
                strMacroName = OBJ_STRING.CP_STRINGPARAM(args, 1);
                VerifyMacroName(cp, ref strMacroName);
            }

            String pwd = null;
            bool bHasPassword = false;
            // The dialog must run on the UI thread, so the code uses the WinForms main window's
            // Invoke when it exists and the WPF window's Dispatcher otherwise. Both calls are
            // synchronous, so pwd and bHasPassword are set before they are checked below.
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                string helpPathName = GetHelpPath(cp);

                if (cp.ClientMainWindow != null)
                {
                    cp.ClientMainWindow.Invoke((MethodInvoker)delegate
                    {
                        var window = new WindowProtectMacro(cp.ClientMainWindow, helpPathName);
                        bHasPassword = (Boolean)window.ShowDialog();
                        if (bHasPassword)
                        {
                            pwd = window.Password;
                        }
                    });
                }
                else
                {
                    ShowOnWPFWindow(); // WPF calls sit in their own method, so this one runs where WPF is absent
                    void ShowOnWPFWindow() {
                    cp.ClientMainWPFWindow.Dispatcher.Invoke((Action)delegate
                    {
                        var window = new WindowProtectMacro(cp.ClientMainWPFWindow, helpPathName);
                        bHasPassword = (Boolean)window.ShowDialog();
                        if (bHasPassword)
                        {
                            pwd = window.Password;
                        }
                    });
                    }
                }
            }
            else
            {
                // If we have the password already just call it
                pwd = OBJ_STRING.CP_STRINGPARAM(args, 2);
                bHasPassword = true;
            }


            // Now protect the macro

            if (bHasPassword)
            {
                // The macro is scrambled only when a password was supplied or confirmed. Only then
                // is the completion message shown.
                CommandProcessor.mac_ScrambleMacro(strMacroName, pwd);
                String strMsg = String.Format(
                    Properties.Resources.IDS_CP_MACRO_PROTECT_DONE, strMacroName);
                cp.PutMsg(CPMessageType.CPMSGTYPE_TEXT, strMsg);
            }
            return;
        }

        /// <summary>
        /// Normalizes a macro name in place: trims spaces and tabs, resolves a relative path
        /// against the _EXEPATH$ string variable, and adds .MAC when there is no extension. It
        /// throws when the resulting file does not exist.
        /// </summary>
        static void VerifyMacroName(CommandProcessor cp, ref String strMacroName)
        {

            // Remove white spaces
            strMacroName = strMacroName.Trim(new[] { ' ', '\t' });

            String mcrPath;
            cp.GetString("_EXEPATH$", out mcrPath);
            // For example, "  test " with _EXEPATH$ set to C:\app becomes C:\app\test, and then
            // C:\app\test.MAC.
            if (!Path.IsPathRooted(strMacroName))
            {
                strMacroName = Path.Combine(mcrPath, strMacroName);
            }
            // Path.GetExtension returns an empty string both for a name with no dot and for one
            // ending in a dot, so "name." also becomes "name.MAC".
            String ext = Path.GetExtension(strMacroName);
            // If no extension, assume mac
            if (ext.Length == 0)
            {
                strMacroName = Path.ChangeExtension(strMacroName, ".MAC");
            }
            // Existence is checked only after the path is fully resolved, so the error message
            // reports the expanded path that was tried.
            if (!File.Exists(strMacroName))
            {
                // Could not open the macro.
                Exception exceptionToThrow = new CommandProcessorException(
                    "ERR_CP_BAD_PATH",
                    String.Format(
                        Properties.Resources.ERR_CP_BAD_PATH,
                        strMacroName));
                throw (exceptionToThrow);
            }

            // We found the file.
            return;
        }
        #endregion
    }
}
