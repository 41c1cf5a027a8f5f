/*
 * Wraps a menu tree, its menu strip and the owning form as a command-processor object that refuses
 * duplication. Destroying it clears the form's Menu, disposes the tree and disposes the strip on
 * the strip's UI thread, while Dispose releases both at once.
 */
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.WinForms;
using System;
using System.Windows.Forms;

namespace CommandProcessorEx
{
	class OBJ_MENU : OBJ_BASECLASS, IDisposable
	{
		Tree<MNU_MENU_NODE> menuTree;
		private CommandProcessorMenuStrip menu;
		private Form parent;
		public CommandProcessorMenuStrip pMenu
		{
			get
			{
				return menu;
			}
		}

		public Tree<MNU_MENU_NODE> GetMenuTree()
		{
			return menuTree;
		}

		public OBJ_MENU(Tree<MNU_MENU_NODE> menuTree, CommandProcessorMenuStrip menu, Form parent)
			: base()
		{
			this.menu = menu;
			this.menuTree = menuTree;
			this.parent = parent;
		}

		private delegate void DisposeMenuDelegate();
		/// <summary>
		/// Off the UI thread it posts itself to the strip's thread with BeginInvoke, so Dispose and
		/// the nulling run there; an InvalidOperationException from posting is ignored.
		/// </summary>
		private void DisposeMenu()
		{
			if (menu != null)
			{
				if (menu.InvokeRequired)
				{
					try
					{
						menu.BeginInvoke(new DisposeMenuDelegate(DisposeMenu));
					}
					catch (InvalidOperationException)
					{
						//ignore
					}
				}
				else
				{
					menu.Dispose();
					menu = null;
				}
			}
		}

		public override void OBJOP_DUPLICATE(out OBJ_BASECLASS pDuplicate)
		{
			// Menu objects cannot be copied, so every duplicate request raises this error.
			throw new CommandProcessorException(@"ERR_CANNOT_COPY_MENU_OBJECT", CommandProcessorEx.Properties.Resources.ERR_CANNOT_COPY_MENU_OBJECT);
		}

		public override void OBJOP_DESTROY()
		{
			if (parent != null)
			{
				parent.Menu = null;
			}
			menuTree.Dispose();
			DisposeMenu();
		}

		public override string ToString()
		{
			return "MENU";
		}

		public static void OBJOP_CREATE(Tree<MNU_MENU_NODE> menuTree, CommandProcessorMenuStrip menu, Form parent, out OBJ_MENU objMenu)
		{
			objMenu = new OBJ_MENU(menuTree, menu, parent);
		}
		/// <summary>
		/// Each field is nulled after disposal, so a second call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (menuTree != null)
			{
				menuTree.Dispose();
				menuTree = null;
			}
			if (menu != null)
			{
				menu.Dispose();
				menu = null;
			}
		}

		public static String OBJOP_GETCLASS()
		{
			return "Menu";
		}
	}
}
