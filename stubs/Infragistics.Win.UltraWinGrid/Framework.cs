// Stands in for the grid suite's element, editor, tooltip and localization types (namespaces Infragistics.Shared,
// Infragistics.Win, .FormattedLinkLabel, .Misc, .Printing, .UltraWinDock, Infragistics.Windows.*): the grid stand-in
// draws through the DataGridView, so UI elements, draw filters and editors are plain holders of what the callers set.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
    public class SubObjectBase
    {
        public object Tag { get; set; }
    }
}

namespace Infragistics.Win
{
    public class UIElement
    {
        public Rectangle Rect { get; set; }

        public UIElement Parent { get; set; }

        public object Context { get; set; }

        public object GetContext(Type type)
        {
            return Context != null && type.IsInstanceOfType(Context) ? Context : null;
        }

        public UIElement GetAncestor(Type type)
        {
            for (UIElement e = Parent; e != null; e = e.Parent)
            {
                if (type.IsInstanceOfType(e))
                {
                    return e;
                }
            }
            return null;
        }

        public UIElement ElementFromPoint(Point point)
        {
            return Rect.Contains(point) ? this : null;
        }
    }

    public struct AppearanceData
    {
    }

    public sealed class DrawCache : IDisposable
    {
        public DrawCache(Graphics graphics, UIElement element, AlphaBlendMode mode, bool a, float scale)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        public void Dispose()
        {
        }
    }

    public struct UIElementDrawParams
    {
        public UIElementDrawParams(UIElement element, DrawCache cache, Rectangle rect, ref AppearanceData appearance, bool a, bool b, bool c, float scale)
        {
            Element = element;
            Graphics = cache.Graphics;
            Font = Control.DefaultFont;
        }

        public UIElement Element { get; }

        public Graphics Graphics { get; }

        public Font Font { get; }
    }

    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
    }

    public class EmbeddableTextBox : TextBox
    {
    }

    public class EmbeddableEditorBase : Infragistics.Shared.SubObjectBase
    {
        public bool IsInEditMode { get; set; }

        public virtual object Value { get; set; }

        public int SelectionStart { get; set; }

        public int TextLength
        {
            get { return Convert.ToString(Value).Length; }
        }
    }

    public class EditorWithText : EmbeddableEditorBase
    {
        public EmbeddableTextBox TextBox { get; } = new EmbeddableTextBox();

        public string CurrentEditText
        {
            get { return TextBox.Text; }
        }
    }

    public class EditorWithCombo : EditorWithText
    {
    }

    public class CheckEditor : EmbeddableEditorBase
    {
    }

    /// <summary>The grid's header tooltip: shown as a WinForms tooltip over the grid.</summary>
    public class ToolTip
    {
        private readonly System.Windows.Forms.ToolTip m_tip = new System.Windows.Forms.ToolTip();
        private readonly Control m_owner;

        public ToolTip(Control owner)
        {
            m_owner = owner;
        }

        public string ToolTipTitle { get; set; }

        public ToolTipImage ToolTipImage { get; set; }

        public string ToolTipText { get; set; }

        public Image CustomToolTipImage { get; set; }

        public int InitialDelay { get; set; }

        public int AutoPopDelay { get; set; }

        public bool DisplayShadow { get; set; }

        public ToolTipDisplayStyle DisplayStyle { get; set; }

        public void Show(Point location, int a, bool b, bool c, bool d, Rectangle exclusion, bool e, bool f)
        {
            m_tip.ToolTipTitle = ToolTipTitle;
            m_tip.Show(ToolTipText, m_owner, m_owner.PointToClient(location));
        }

        public void Hide()
        {
            m_tip.Hide(m_owner);
        }
    }
}

namespace Infragistics.Win.FormattedLinkLabel
{
    public class LinkClickedEventArgs : EventArgs
    {
        public bool OpenLink { get; set; } = true;

        public object Context { get; set; }

        public string LinkText { get; set; }

        public bool AddToVisitedLinks { get; set; }
    }

    public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);

    public class FormattedLinkEditor : Infragistics.Win.EmbeddableEditorBase
    {
        public event LinkClickedEventHandler LinkClicked;

        public void OnLinkClicked(LinkClickedEventArgs e)
        {
            LinkClicked?.Invoke(this, e);
        }
    }
}

namespace Infragistics.Win.UltraWinGrid.Resources
{
    /// <summary>Takes the customized texts of the suite's own strings (the stand-in grid draws none of them).</summary>
    public static class Customizer
    {
        public static void SetCustomizedString(string name, string value)
        {
        }
    }
}

namespace Infragistics.Win.Misc.Resources
{
    /// <summary>Takes the customized texts of the suite's own strings (the stand-in grid draws none of them).</summary>
    public static class Customizer
    {
        public static void SetCustomizedString(string name, string value)
        {
        }
    }
}

namespace Infragistics.Win.Printing.Resources
{
    /// <summary>Takes the customized texts of the suite's own strings (the stand-in grid draws none of them).</summary>
    public static class Customizer
    {
        public static void SetCustomizedString(string name, string value)
        {
        }
    }
}

namespace Infragistics.Win.UltraWinDock.Resources
{
    /// <summary>Takes the customized texts of the suite's own strings (the stand-in grid draws none of them).</summary>
    public static class Customizer
    {
        public static void SetCustomizedString(string name, string value)
        {
        }
    }
}

namespace Infragistics.Windows.Ribbon.Resources
{
    /// <summary>Takes the customized texts of the suite's own strings (the stand-in grid draws none of them).</summary>
    public static class Customizer
    {
        public static void SetCustomizedString(string name, string value)
        {
        }
    }
}

namespace Infragistics.Windows.DockManager.Resources
{
    /// <summary>Takes the customized texts of the suite's own strings (the stand-in grid draws none of them).</summary>
    public static class Customizer
    {
        public static void SetCustomizedString(string name, string value)
        {
        }
    }
}
