/*
 * Serves the rows of a ListView as tab-separated text lines, one row per GetLine call. A private
 * counter, starting at zero, marks the next row to read, and ResetToBeginning sets it back to zero
 * so the rows can be read again.
 */
using System;
using System.Text;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.MSDChem
{
  public class ListViewPrintDocument : PrintDocument, ITextLineServer
  {
    private ListView m_ListView;
    int	m_i32RunningLineCount;

    public ListViewPrintDocument (ListView listView)
    {
      m_ListView = listView;
    }
    public bool GetLine (out String strTextLine)
    {
      int liMaxIndex = m_ListView.Items.Count;
      if (m_i32RunningLineCount < liMaxIndex) 
      {
        StringBuilder strBuild = new StringBuilder();
        bool bIsNotFirstLine = true;
        ListViewItem item = m_ListView.Items[m_i32RunningLineCount];
        strBuild.Append(item.Text);
        foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
        {
          // SubItems[0] holds the item's own text, which was already appended, so the first pass
          // only clears the flag; an item "A" with subitems "B" and "C" gives "A\tB\tC".
          if (bIsNotFirstLine)
          {
            bIsNotFirstLine = false;
            continue;
          }
          strBuild.Append("\t");
          strBuild.Append(subItem.Text);
        }
        strTextLine = strBuild.ToString();
        ++m_i32RunningLineCount;
        return true;
      }
      strTextLine = null;
      return false;
    }
    public void ResetToBeginning()
    {
      m_i32RunningLineCount = 0;
    }
  }
}
