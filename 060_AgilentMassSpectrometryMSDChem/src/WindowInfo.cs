/*
 * Keeps one window's name, position, size and visibility and moves them to and from a layout XML
 * file obtained through MSDChemUtil.GetWindowDoc. Each window is a window element under
 * UIelements/windows whose identity child has a type equal to the name and a show attribute, next
 * to location (x, y) and size (w, h) children. GetWindowInfo overwrites only the values present in
 * the file, so the constructor's values act as defaults; SetWindowInfo writes the current values
 * back, replacing the matching window element or appending a new one. Failures inside either
 * method are shown in a message box, not thrown.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Xml;
  using System.Xml.XPath;
  using Agilent.MassSpectrometry.MSDChem.Properties;

  public class WindowInfo
  {
    private string m_Name;
    private System.Drawing.Point m_Location;
    private System.Drawing.Size m_Size;
    private bool m_Visible;

    public string Name
    {
      get
      {
        return this.m_Name;
      }
      set
      {
        this.m_Name = value;
      }
    }

    public System.Drawing.Point Location
    {
      get
      {
        return this.m_Location;
      }
      set
      {
        this.m_Location = value;
      }
    }

    public System.Drawing.Size Size
    {
      get
      {
        return this.m_Size;
      }
      set
      {
        this.m_Size = value;
      }
    }

    public bool Visible
    {
      get
      {
        return this.m_Visible;
      }
      set
      {
        this.m_Visible = value;
      }
    }

    public int X
    {
      get
      {
        return this.m_Location.X;
      }
      set
      {
        // Writing through the field changes the stored Point in place; the Location property
        // returns a copy, so Location.X could not be assigned.
        this.m_Location.X = value;
      }
    }

    public int Y
    {
      get
      {
        return this.m_Location.Y;
      }
      set
      {
        this.m_Location.Y = value;
      }
    }

    public int Width
    {
      get
      {
        return this.m_Size.Width;
      }
      set
      {
        this.m_Size.Width = value;
      }
    }

    public int Height
    {
      get
      {
        return this.m_Size.Height;
      }
      set
      {
        this.m_Size.Height = value;
      }
    }

    public WindowInfo(string name, int x, int y, int w, int h, bool show)
    {
      m_Name = name;
      m_Location = new Point(x, y);
      m_Size = new Size(w, h);
      m_Visible = show;
    }

    public WindowInfo(string name, Point location, Size size, bool show)
    {
      m_Name = name;
      m_Location = location;
      m_Size = size;
      m_Visible = show;
    }

    public void GetWindowInfo(string strWindowInfoPath)
    {
      XmlDocument xmldoc = MSDChemUtil.GetWindowDoc(strWindowInfoPath);
      // With no document every value stays as it was.
      if (xmldoc == null)
        return;

      try
      {
        XPathNavigator navWindow = xmldoc.CreateNavigator().SelectSingleNode(
                String.Format(
                    ".//UIelements/windows/window/identity[@type='{0}']",
                    m_Name)
                );
        if (navWindow != null)
        {
          string getAttrib = navWindow.GetAttribute("show", "");
          // GetAttribute returns an empty string for a missing attribute, which keeps the current
          // value.
          if (String.Empty != getAttrib)
          {
            // Accepts True or False in any letter case, matching the text SetWindowInfo writes for
            // a bool.
            m_Visible = Convert.ToBoolean(getAttrib);
          }
          // Moves from identity up to its window element so location can be selected as its
          // sibling; the later MoveToParent returns from location to window the same way.
          navWindow.MoveToParent();

          // A missing location or size element leaves navWindow null and the next call throws,
          // showing the message box while keeping the values already read.
          navWindow = navWindow.SelectSingleNode("location");
          getAttrib = navWindow.GetAttribute("x", "");
          if (String.Empty != getAttrib)
          {
            m_Location.X = Convert.ToInt32(getAttrib);
          }
          getAttrib = navWindow.GetAttribute("y", "");
          if (String.Empty != getAttrib)
          {
            m_Location.Y = Convert.ToInt32(getAttrib);
          }
          navWindow.MoveToParent();

          navWindow = navWindow.SelectSingleNode("size");
          getAttrib = navWindow.GetAttribute("w", "");
          if (String.Empty != getAttrib)
          {
            m_Size.Width = Convert.ToInt32(getAttrib);
          }
          getAttrib = navWindow.GetAttribute("h", "");
          if (String.Empty != getAttrib)
          {
            m_Size.Height = Convert.ToInt32(getAttrib);
          }
        }
      }
      catch
      {
        MessageBox.Show(Resources.ERR_COULD_NOT_READ_LAYOUT);
      }
    }

    public void SetWindowInfo(string strWindowInfoPath)
    {
      XmlDocument xmldoc = MSDChemUtil.GetWindowDoc(strWindowInfoPath);
      string createIdentity = String.Format("" +
         "   <window>" + "\n" +
          "      <identity type=\"{0}\" show=\"{1}\" />" + "\n" +
          "      <location x=\"{2}\" y=\"{3}\" />" + "\n" +
          "      <size w=\"{4}\" h=\"{5}\" />" + "\n" +
          "    </window>",
                  m_Name, m_Visible,
                  m_Location.X, m_Location.Y,
                  m_Size.Width, m_Size.Height
      );
      if (xmldoc == null)
        return;

      try
      {
        XPathNavigator navDoc = xmldoc.CreateNavigator();
        XPathNavigator navWindow = navDoc.SelectSingleNode(
            String.Format(
            ".//UIelements/windows/window/identity[@type='{0}']",
            m_Name)
            );
        // With no window for this name, the new element is appended under UIelements/windows; if
        // that node is absent too, the file is not saved.
        if (navWindow == null)
        {
          navWindow = navDoc.SelectSingleNode(".//UIelements/windows");
          if (navWindow == null)
            return;

          navWindow.AppendChild(createIdentity);
        }
        else
        {
          // The identity's parent window element is replaced as a whole, so any other children it
          // held are dropped.
          navWindow.MoveToParent();
          navWindow.ReplaceSelf(createIdentity);
        }

        xmldoc.Save(strWindowInfoPath);
      }
      catch
      {
        MessageBox.Show(Resources.ERR_LAYOUT_NOT_SAVED);
      }
    }
  }
}
