/*
 * Lists the quant database's compounds and lets the user pick one to view, insert above, or
 * delete, returning the choice through the shared QUANT_EDITCPND_INFO. On load the form hides
 * buttons according to viewCalibCurve and quickExitMode. It then builds four columns, fills one
 * row per compound plus a trailing end-of-list row, and selects the row at entryNo. Each button
 * writes operation and entryNo into the info object. View, Insert and Exit also set the command
 * processor scalar _BUTTON to 1 or 0 before closing, and GetInfo hands the updated object back to
 * the caller.
 */
using System;
using System.Windows.Forms;
using static DORMEREX.CoreDA;
using Agilent.MassSpectrometry.MSDChem;
using QDB = Agilent.MassSpectrometry.MSDChem.QDB;

namespace CoreDA
{
	internal partial class FormCompoundList : Form
	{
		private QUANT_EDITCPND_INFO m_info;
		private string m_strHelpPathName;
		/// <summary>
		/// Help topic ids: the calibration-curve view uses the first and compound selection uses
		/// the second.
		/// </summary>
		private const int VIEWCURVE_HELP = 3406;
		private const int CRDSELECT_HELP = 3408;
		/// <summary>
		/// Insert is refused once the database holds this many entries.
		/// </summary>
		private const int QUANT_COMPOUND_DB_MAX = 1000;	//MSDCHEMCOMMON_H

		internal FormCompoundList(QUANT_EDITCPND_INFO info, string strHelpPathName)
		{
			m_strHelpPathName = strHelpPathName;
			m_info = info;

			InitializeComponent();
		}

		internal QUANT_EDITCPND_INFO GetInfo()
		{
			return m_info;
		}
		private void OnInitDialog(object sender, EventArgs e)
		{
			var cp = m_info.cp;

			// Viewing a calibration curve is read-only, so insert and delete are hidden and the
			// title changes.
			if (m_info.viewCalibCurve)
			{
				this.Text = Properties.Resources.IDS_QUANT_VIEW_CALCURVE;
				buttonInsertAbove.Visible = false;
				buttonDelete.Visible = false;
			}

			//quick exit mode, will immediately exit the dialog after an operation is chosen
			if (m_info.quickExitMode)
			{
				buttonExit.Visible = false;
				buttonDelete.Visible = false;
			}

			//init the view
			var hListControl = this.listViewCompounds;
			hListControl.FullRowSelect = true;
			hListControl.Activation = ItemActivation.TwoClick;

			//for each compound
			SelectCpndSetListViewHeader(hListControl);
			SelectCpndFillListViewWithData();

			//we're out of the switch statement, all lists are set up the same way;
			SetUpListView(hListControl, m_info.entryNo);
		}

		/// <summary>
		/// entryNo must be a valid row index, from 0 up to the compound count (the end-of-list
		/// row), or the Items lookup throws.
		/// </summary>
		private void SetUpListView(ListView listView, ushort iEntryNumber)
		{
			listView.HoverSelection = true;
			listView.Items[(int)iEntryNumber].Selected = true;
			listView.FullRowSelect = true;
			listView.EnsureVisible(iEntryNumber);
		}

		private void SelectCpndFillListViewWithData()
		{
			var hListControl = this.listViewCompounds;
			var info = this.m_info;

			hListControl.Items.Clear();

			//for each compound
			ushort sizeInEntries = (ushort)info.quantDatabase.GetSizeInEntries();
			ListViewItem pLVI;
			// Rows are added in database order, so a row's index equals its compound number, which
			// GetCpndSelection relies on.
			for (ushort iCpndNum = 0; iCpndNum < sizeInEntries; iCpndNum++)
			{
				QDB.QUANT_CPNDENTRY cpnd;
				info.quantDatabase.GetCompoundNumber(iCpndNum, out cpnd);

				int iLVIndex = iCpndNum;
				string pCpndName = cpnd.CompoundName;
				string pMinuteString;
				uint lTargetRTMsec = cpnd.TargetRTMsec;
				DORMEREX.CoreDA.qutil_MsecToMin(lTargetRTMsec, out pMinuteString);

				string pBuffer2;
				ushort wAMU = (ushort)cpnd.TargetMz20ths;
				DORMEREX.CoreDA.qutil_20amuToAmu((short)wAMU, out pBuffer2);

				//mark internal standards
				string pBuffer3;
				if (cpnd.IsIstd)
					pBuffer3 = "*";
				else
					pBuffer3 = string.Empty;

				pLVI = new ListViewItem();
				// "{0,4}" right-aligns the 1-based number in four characters, so compound 0 shows
				// as "   1". The time and signal strings are left-padded to ten characters to line
				// up under right-aligned headers, and ISTD rows get a "*" before the name.
				pLVI.Text = string.Format("{0,4}", iLVIndex + 1);
				var pBuffer4 = pMinuteString.PadLeft(10);
				pLVI.SubItems.Add(pBuffer4);
				pBuffer2 = pBuffer2.PadLeft(10);
				pLVI.SubItems.Add(pBuffer2);
				var pBuffer5 = string.Format("{0,2} {1}", pBuffer3, pCpndName);
				pLVI.SubItems.Add(pBuffer5);
				hListControl.Items.Add(pLVI);
			}
			//and: add the end of list buffer element
			info.buf1 = string.Empty;
			// This extra row's index equals the compound count, which gives Insert Above a target
			// after the last compound.
			pLVI = new ListViewItem();
			pLVI.Text = string.Empty;
			pLVI.SubItems.Add(string.Empty);
			pLVI.SubItems.Add(Properties.Resources.IDS_QUANT_END_OF_LIST);
			hListControl.Items.Add(pLVI);
		}

		private void SelectCpndSetListViewHeader(ListView hListControl)
		{
			var pLVC = new ColumnHeader();
			pLVC.Text = Properties.Resources.IDS_SELECT_CPND_INDEX;
			pLVC.Width = 70;
			pLVC.TextAlign = HorizontalAlignment.Right;
			hListControl.Columns.Add(pLVC);

			pLVC = new ColumnHeader();
			var idString = Properties.Resources.IDS_SELECT_CPND_RET_TIME;
			pLVC.Width = 100;
			pLVC.Text = idString;
			pLVC.TextAlign = HorizontalAlignment.Right;
			hListControl.Columns.Add(pLVC);

			pLVC = new ColumnHeader();
			//ID_select_cpnd_hdr_options1
			idString = Properties.Resources.IDS_SELECT_CPND_SIGNAL;
			pLVC.Width = 100;
			pLVC.Text = idString;
			pLVC.TextAlign = HorizontalAlignment.Right;
			hListControl.Columns.Add(pLVC);

			pLVC = new ColumnHeader();
			idString = Properties.Resources.IDS_SELECT_CPND_NAME;
			pLVC.Width = 242;
			pLVC.Text = idString;
			pLVC.TextAlign = HorizontalAlignment.Left;
			hListControl.Columns.Add(pLVC);
		}

		private void buttonExit_Click(object sender, EventArgs e)
		{
			// A _BUTTON value of 0 marks Exit; the View and Insert paths set it to 1.
			m_info.cp.SetScalar("_BUTTON", 0.0);
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, m_strHelpPathName, HelpNavigator.TopicId, (m_info.viewCalibCurve ? (int)VIEWCURVE_HELP : (int)CRDSELECT_HELP).ToString());
		}

		private void buttonInsertAbove_Click(object sender, EventArgs e)
		{
			// At the limit the user is told and no operation is recorded.
			if ((ushort)m_info.quantDatabase.GetSizeInEntries() == QUANT_COMPOUND_DB_MAX)
			{
				string buf = Properties.Resources.IDS_QUANT_TOO_MANY_CPNDS;
				MessageBox.Show(buf, Text, MessageBoxButtons.OK);
				return;
			}
			m_info.hCpnd = null;
			m_info.operation = (int)CPND_db_ops.CPND_INSERT_ABOVE;
			if (!GetCpndSelection(true, out var iCpndSelected))
				return;
			m_info.entryNo = (ushort)iCpndSelected;
			//set the dialog return code to quickExitMode specific value
			DialogResult = m_info.quickExitMode ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK;
			m_info.cp.SetScalar("_BUTTON", 1.0);
			Close();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			m_info.operation = (int)CPND_db_ops.CPND_DELETE;
			// Confirmation is asked only for a real compound row. Declining, or picking the end
			// row, leaves the dialog open, and this path never sets _BUTTON.
			bool inList = GetCpndSelection(false, out var iCpndSelected);
			m_info.entryNo = (ushort)iCpndSelected;

			var warn = Properties.Resources.IDS_QUANT_DEL_CPND_WARN;
			var title = Text;
			//if in the list and user wants to delete it
			if (inList
				&& (DialogResult.OK ==
					MessageBox.Show(warn, title, MessageBoxButtons.OKCancel)))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// Returns false when nothing is selected or, unless inserting, when the end-of-list row is
		/// chosen. Example: with 5 compounds, rows 0-4 are compounds and row 5 is the end marker;
		/// View and Delete reject row 5, while Insert Above accepts it.
		/// </summary>
		private bool GetCpndSelection(bool inserting, out short nSelectedCpnd)
		{
			nSelectedCpnd = 0;
			var hListControl = this.listViewCompounds;
			int nCpnd = (short)(ushort)m_info.quantDatabase.GetSizeInEntries();

			if (hListControl.SelectedIndices.Count == 0)
				return false;
			int itemID = hListControl.SelectedIndices[0];
			//can't choose the last list item
			if ((itemID >= nCpnd) && !inserting)
				return false;
			nSelectedCpnd = (short)itemID;
			return true;
		}

		private void buttonView_Click(object sender, EventArgs e)
		{
			m_info.operation = (int)CPND_db_ops.CPND_VIEW_ONLY;
			if (!GetCpndSelection(false, out var iCpndSelected))
				return;
			m_info.entryNo = (ushort)iCpndSelected;
			//set the dialog return code to quickExitMode specific value
			DialogResult = m_info.quickExitMode ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK;
			m_info.cp.SetScalar("_BUTTON", 1.0);
			Close();
		}
	}
}
