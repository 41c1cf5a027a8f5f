/*
 * Turns the rows of a grid control into tab-separated text lines, one row per GetLine call, with
 * the first cell (the line number) leading and each remaining cell value preceded by a tab. A
 * running row counter holds the position between calls, and ResetToBeginning sets it back to the
 * first row.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using Agilent.MassSpectrometry.MSDChem;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class DataGridViewPrintDocument : PrintDocument, ITextLineServer
    {
        DataGridView m_DataGridView;
        /// <summary>
        /// Index of the next row to emit; it starts at 0 without needing a reset call.
        /// </summary>
        int m_i32RunningRowCount;

        public DataGridViewPrintDocument(DataGridView dataGridView)
        {
            m_DataGridView = dataGridView;
        }


        /// <summary>
        /// Returns false with a null line once every row has been read. A cell whose value is null
        /// adds nothing after its tab.
        /// </summary>
        public bool GetLine(out string strTextLine)
        {
            int i32TotalRows = m_DataGridView.Rows.Count;

            if (m_i32RunningRowCount < i32TotalRows)
            {
                bool bIsLineNumberCell = true;
                DataGridViewRow dataGridViewRow = m_DataGridView.Rows[m_i32RunningRowCount];

                StringBuilder stringBuilder = new StringBuilder();

                // Add line number.
                stringBuilder.Append(dataGridViewRow.Cells[0].Value);
                foreach (DataGridViewCell cell in dataGridViewRow.Cells)
                {
                    // Cell 0 has already been appended without a leading tab, so the loop skips it
                    // and gives only the later cells their tabs.
                    if (bIsLineNumberCell)
                    {
                        bIsLineNumberCell = false;
                        continue;
                    }

                    // Add a tab followed by data.
                    stringBuilder.Append("\t");
                    stringBuilder.Append(cell.Value);
                }

                strTextLine = stringBuilder.ToString();
                m_i32RunningRowCount++;

                return true;
            }
            else
            {
                strTextLine = null;
                return false;
            }
        }


        public void ResetToBeginning()
        {
            m_i32RunningRowCount = 0;
        }
    }
}
