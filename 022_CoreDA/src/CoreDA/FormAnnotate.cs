/*
 * Runs a modal dialog that either adds a text annotation to a plot or removes the annotation the
 * user clicked on. The caller passes the click point, the plot object number and the container,
 * and the dialog edits the container's doubly linked ANNREC list in place. On load it fills the
 * font controls from the user's stored annotation font or a locale default, then searches the list
 * for a record whose boundary holds the click. A hit switches the form to delete-only. Otherwise
 * Add builds a record, sizes its boundary through the container's plot window and pushes it on the
 * list head. Both paths copy the font choices into the read-only properties before closing with
 * OK.
 */
using System;
using System.Drawing;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using System.Windows.Forms;
using static DORMEREX.CoreDA;

namespace CoreDA
{
	internal class FormAnnotate : Form
	{
		private CommandProcessor cp;
		/// <summary>
		/// Set by MatchAnnotationRecord to the record under the click, or null. Its value decides
		/// whether the form opens in delete mode and what OnDelete unlinks.
		/// </summary>
		private ANNREC annotationToDelete = null;
		/// <summary>
		/// Orientation value that pre-checks the Vertical box when the stored user font returns it.
		/// </summary>
		internal const int ANNOTATION_FONT_VERTICAL = 900;
		/// <summary>
		/// Weight value that pre-checks Bold when the stored user font returns it.
		/// </summary>
		private const int FW_BOLD = 700;
		/// <summary>
		/// Help topic id that OnHelp passes to Help.ShowHelp.
		/// </summary>
		private const int HELP_ANNOTATE = 3309;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelJustification;
		private System.Windows.Forms.ComboBox m_ComboJustifyChoice;
		private System.Windows.Forms.Label labelFontSize;
		private System.Windows.Forms.TextBox textBoxFontSize;
		private System.Windows.Forms.CheckBox m_buttonBold;
		private System.Windows.Forms.CheckBox m_buttonVertical;
		private System.Windows.Forms.Button buttonChangeFont;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxAnnotationText;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.TextBox textBoxFontFaceName;

		/// <summary>
		/// Only stores the arguments. All control setup waits for the Load event (OnInitDialog), so
		/// these values must be in place before the form is shown.
		/// </summary>
		internal FormAnnotate(CommandProcessor cp, CONTAINER container,
			int i32AnnAlign, int color, string strAnnotation, int objNum,
			int x, int y, string strHelpPathName)
		{
			InitializeComponent();
			this.cp = cp;
			this.container = container;

			AnnotationAlignment = i32AnnAlign;
			Color = color;
			ObjectNumber = objNum;
			X = x;
			Y = y;
			HelpPathName = strHelpPathName;
			Str = strAnnotation;
		}

		#region Properties

		private CONTAINER container { get; set; }
		private string Str { get; set; }
		private int Color { get; set; }
		private int ObjectNumber { get; set; }
		private int X { get; set; }
		private int Y { get; set; }

		/// <summary>
		/// Set at load from whether the annotation list is empty. When false, the font button and
		/// the Bold and Vertical boxes are disabled.
		/// </summary>
		private bool AllowFontChange { get; set; }
		/// <summary>
		/// The caller reads these after an OK result. GrabDialogBoxValues fills the font fields and
		/// OnAdd may replace the alignment.
		/// </summary>
		internal int AnnotationAlignment { get; private set; }
		internal string FontFaceName { get; private set; }
		internal int FontSize { get; private set; }
		internal bool FontIsVertical { get; private set; }
		internal bool FontIsBold { get; private set; }

		#endregion

		#region Init

		private void MatchAnnotationRecord(CONTAINER container)
		{
			//if user clicks inside of an existing rectangle then he has chosen to adjust that annotation
			annotationToDelete = null;
			// Walks the whole list without stopping. If several records of this object contain the
			// point, the last one visited wins. No match leaves the field null.
			for (ANNREC pRec = container.annRec; pRec != null; pRec = pRec.VW_NEXTANN())
			{
				if ((pRec.ObjectNumber == ObjectNumber) && DORMEREX.CoreDA.InRectI(pRec.boundary, X, Y))
					annotationToDelete = pRec.Annotation;
			}
		}

		/// <summary>
		/// Gets font used for the local language version of the CLC
		/// </summary>
		void GetLocalFont(out string rStrFont)
		{
			int currentLocale = System.Threading.Thread.CurrentThread.CurrentUICulture.LCID;
			// Chooses by UI culture LCID: simplified Chinese and Japanese get their own face
			// names, and every other culture falls back to Arial.
			if ((int)Languages.LCID_CHINESE_SIM == currentLocale)
				rStrFont = "SimSun";
			else if ((int)Languages.LCID_JAPANESE == currentLocale)
				rStrFont = "MS UI Gothic";
			else
				rStrFont = "Arial";
		}

		private void OnInitDialog(object sender, EventArgs e)
		{
			AllowFontChange = (container.annRec == null);

			string strLeft = Properties.Resources.IDS_ANNOTATE_LEFT;
			string strCenter = Properties.Resources.IDS_ANNOTATE_CENTER;
			string strRight = Properties.Resources.IDS_ANNOTATE_RIGHT;
			m_ComboJustifyChoice.Items.Insert(0, strLeft);
			m_ComboJustifyChoice.Items.Insert(1, strCenter);
			m_ComboJustifyChoice.Items.Insert(2, strRight);

			string strFontFaceName = string.Empty;
			// These defaults (8 points, not bold, not vertical) stay in place when no stored font
			// info is returned.
			textBoxFontSize.Text = 8.ToString();
			m_buttonBold.Checked = false;
			m_buttonVertical.Checked = false;

			//check for user font info
			int iWeight, iOrientation, iPointSize;
			// Only a return of 1 counts as success. The stored face is used unless it is empty, in
			// which case the locale default replaces it.
			if (1 == Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetUserFontInfo(cp, "FONTANN", out strFontFaceName, out iWeight, out iPointSize,out iOrientation))
			{
				textBoxFontSize.Text = iPointSize.ToString();
				if (string.IsNullOrEmpty(strFontFaceName))
				{
					string strLocalFont;
					GetLocalFont(out strLocalFont);
					textBoxFontFaceName.Text = strLocalFont;
				}
				else
				{
					textBoxFontFaceName.Text = strFontFaceName;
				}
				if (FW_BOLD == iWeight)
					m_buttonBold.Checked = true;
				if (ANNOTATION_FONT_VERTICAL == iOrientation)
					m_buttonVertical.Checked = true;
			}
			else
			{
				string strLocalFont;
				GetLocalFont(out strLocalFont);
				textBoxFontFaceName.Text = strLocalFont;
			}

			//now try to match a future annotation record
			MatchAnnotationRecord(container);
			if (annotationToDelete != null)
			{
				//we have found an annotation record that the user has clicked on for some reason
				//turn it into the text to edit

				//deactivate the add menu command, point focus to delete, and block other commands
				buttonCancel.Focus();
				// In this mode Add, the text box, justification and font controls are disabled, so
				// only Delete, Cancel and Help stay usable.
				ANNREC pRec = annotationToDelete;
				textBoxAnnotationText.Text = pRec.AnnotationText;
				buttonAdd.Enabled = false;
				m_ComboJustifyChoice.Enabled = false;
				textBoxAnnotationText.Enabled = false;
				buttonChangeFont.Enabled = false;
				m_buttonBold.Enabled = false;
				m_buttonVertical.Enabled = false;
			}
			else
			{
				//we are finished here
				buttonDelete.Enabled = false;
				// The alignment is used as an index into the three items inserted above, so 0, 1
				// and 2 select left, center and right.
				m_ComboJustifyChoice.SelectedIndex = AnnotationAlignment;
			}

			//and because the font is picked once per plot, not per annotation
			if (!AllowFontChange)
			{
				buttonChangeFont.Enabled = false;
				m_buttonBold.Enabled = false;
				m_buttonVertical.Enabled = false;
			}
		}

		#endregion

		#region Help

		private string HelpPathName { get; set; }
		private void OnHelp(object sender, EventArgs e)
		{
			Help.ShowHelp(this, HelpPathName, HelpNavigator.TopicId, HELP_ANNOTATE.ToString());
		}

		#endregion

		#region Delete an annotation

		/// <summary>
		/// Unlinks a node from the doubly linked list and returns its successor. For the head, the
		/// caller's list reference moves to the next node and that node's prev is cleared. For the
		/// tail, the predecessor's next is cleared. A middle node is spliced out by joining its
		/// neighbours. The removed node keeps its own links, and a null input returns null with the
		/// list untouched.
		/// </summary>
		private static ANNREC AnnDelete(ref ANNREC annotationList, ANNREC annotationToDelete)
		{
			if (null == annotationToDelete)
				return null;

			ANNREC next = annotationToDelete.next;
			if (null == annotationToDelete.prev)
			{
				annotationList = annotationToDelete.next;
				if (null != annotationToDelete.next)
				{
					ANNREC tempAnnotation = annotationToDelete.next;
					if (null != tempAnnotation)
						tempAnnotation.prev = null;
				}
			}
			else if (null == annotationToDelete.next)
			{
				ANNREC tempAnnotation = annotationToDelete.prev;
				if (null != tempAnnotation)
					tempAnnotation.next = null;
			}
			else
			{
				ANNREC tempAnnotation = annotationToDelete.next;
				if (null != tempAnnotation)
					tempAnnotation.prev = annotationToDelete.prev;
				tempAnnotation = annotationToDelete.prev;
				if (null != tempAnnotation)
					tempAnnotation.next = annotationToDelete.next;
			}
			annotationToDelete = null;
			return next;
		}

		private void OnDelete(object sender, EventArgs e)
		{
			// Does nothing unless a record was matched at load. The font values are still
			// captured, so the caller sees the same properties as after Add.
			if (annotationToDelete != null)
			{
				if (container != null)
					AnnDelete(ref container.annRec, annotationToDelete);
				GrabDialogBoxValues();
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		#endregion

		/// <summary>
		/// ann_boundary -- build the boundary box
		/// For annotations, we don't know how big the rendered text will
		/// be (ok, I guess we could). So we ask the plot window how big
		/// the text will be if we put it within the current font constraints
		/// </summary>
		private static void AnnBoundary(CONTAINER container, ANNREC ann)
		{
			// we know that the iUlx, iUly, iLrx, iLry are already set:
			long xExtent, yExtent;

			//must call annotation plot because pen has been manipulated for continuous data
			container.formInstrumentDataPlot.GetDataExtents(ann.ObjectNumber, ann.AnnotationText, out xExtent, out yExtent);
			// The boundary always spans yExtent downward from Y. Horizontally the text extent is
			// placed right of, centred on, or left of X. Example: centred with X = 100 and xExtent
			// = 41 gives left 100 - 20 = 80 and right 120, since long division truncates. Any
			// other alignment value leaves the boundary unchanged.
			switch (ann.Alignment)
			{
				case (int)annotationJustify.ann_justify_left:
					ann.boundary.left = ann.X;
					ann.boundary.top = ann.Y;
					ann.boundary.right = xExtent + ann.X;
					ann.boundary.bottom = yExtent + ann.Y;
					break;
				case (int)annotationJustify.ann_justify_center:
					ann.boundary.left = ann.X - (xExtent / 2);
					ann.boundary.top = ann.Y;
					ann.boundary.right = (xExtent / 2) + ann.X;
					ann.boundary.bottom = yExtent + ann.Y;
					break;
				case (int)annotationJustify.ann_justify_right:
					ann.boundary.left = ann.X - xExtent;
					ann.boundary.top = ann.Y;
					ann.boundary.right = ann.X;
					ann.boundary.bottom = yExtent + ann.Y;
					break;
			}
		}

		#region add a new annotation box

		internal bool AddOperationChosen { get; private set; }

		private void OnAdd(object sender, EventArgs e)
		{
			// A negative index means nothing is selected, and the alignment from the constructor
			// is kept.
			if (m_ComboJustifyChoice.SelectedIndex >= 0)
				AnnotationAlignment = m_ComboJustifyChoice.SelectedIndex;
			ANNREC pRec = new ANNREC(X, Y, textBoxAnnotationText.Text,
				12, AnnotationAlignment, ObjectNumber);
			if (pRec != null)
			{
				// Sizes the boundary that MatchAnnotationRecord hit-tests when the dialog is
				// opened again.
				AnnBoundary(container, pRec);
				// The new record becomes the list head: the old head's prev and the new record's
				// next point at each other, then the container's head reference moves to the new
				// record.
				ANNREC pTempRec = container.annRec;
				if (null != pTempRec)
				{	//make link
					pTempRec.prev = pRec.Annotation;
					pRec.next = pTempRec.Annotation;
				}
			}
			container.annRec = pRec;
			AddOperationChosen = true;
			GrabDialogBoxValues();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void GrabDialogBoxValues()
		{
			FontFaceName = textBoxFontFaceName.Text;
			// A size that fails to parse leaves FontSize at 0.
			int.TryParse(textBoxFontSize.Text, out var val);
			FontSize = val;
			FontIsBold = m_buttonBold.Checked;
			FontIsVertical = m_buttonVertical.Checked;
		}

		private void ann_add()
		{
			// A colour index outside the FOREGROUND_BLACK to FOREGROUND_SPECIAL range is replaced
			// by blue before the record is built from the constructor's text.
			if ((Color < (int)FOREGROUND_COLORS.FOREGROUND_BLACK) || (Color > (int)FOREGROUND_COLORS.FOREGROUND_SPECIAL))
			{
				/* default color index */
				Color = (int)FOREGROUND_COLORS.FOREGROUND_BLUE;
			}

			ANNREC pRec = new ANNREC(X, Y, Str, Color, AnnotationAlignment, ObjectNumber);
			if (pRec != null)
			{
				AnnBoundary(container, pRec);
				ANNREC pTempRec = container.annRec;
				if (null != pTempRec)
				{   /* make link */
					pTempRec.prev = pRec.Annotation;
					pRec.next = pTempRec.Annotation;
				}
			}
			container.annRec = pRec;
		}

		#endregion

		private void OnClickButtonChangeFont(object sender, EventArgs e)
		{
			// Seeds the font dialog from the current controls. An empty or unparseable size falls
			// back to 10 points.
			string strFont = textBoxFontFaceName.Text;
			FontStyle fnt = m_buttonBold.Checked ? FontStyle.Bold : FontStyle.Regular;

			FontDialog frmFont = new FontDialog();

			// Show the Font dialog.
			int.TryParse(textBoxFontSize.Text, out var tempSize);
			if (tempSize == 0)
				tempSize = 10;
			frmFont.FontMustExist = true;
			frmFont.Font = new Font(strFont, tempSize, fnt, GraphicsUnit.Point);
			frmFont.FixedPitchOnly = false;
			if (DialogResult.OK == frmFont.ShowDialog(this))
			{
				// Writes back the chosen family, the size rounded to whole points, and the bold
				// and vertical flags. A non-vertical font also disables the Vertical box.
				textBoxFontFaceName.Text = frmFont.Font.FontFamily.Name;
				textBoxFontSize.Text = ((int)Math.Round(frmFont.Font.SizeInPoints)).ToString();
				m_buttonBold.Checked = frmFont.Font.Bold;
				m_buttonVertical.Checked = frmFont.Font.GdiVerticalFont;
				if (!frmFont.Font.GdiVerticalFont)
					m_buttonVertical.Enabled = false; //can't turn on vertical
			}
		}

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Makes Enter trigger Add and Escape trigger Cancel, and hooks Load to OnInitDialog. The
		/// face and size boxes are read-only, so only init or the font dialog change them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAnnotate));
			this.labelJustification = new System.Windows.Forms.Label();
			this.m_ComboJustifyChoice = new System.Windows.Forms.ComboBox();
			this.labelFontSize = new System.Windows.Forms.Label();
			this.textBoxFontSize = new System.Windows.Forms.TextBox();
			this.m_buttonBold = new System.Windows.Forms.CheckBox();
			this.m_buttonVertical = new System.Windows.Forms.CheckBox();
			this.buttonChangeFont = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxAnnotationText = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.textBoxFontFaceName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelJustification
			// 
			resources.ApplyResources(this.labelJustification, "labelJustification");
			this.labelJustification.Name = "labelJustification";
			// 
			// m_ComboJustifyChoice
			// 
			this.m_ComboJustifyChoice.FormattingEnabled = true;
			resources.ApplyResources(this.m_ComboJustifyChoice, "m_ComboJustifyChoice");
			this.m_ComboJustifyChoice.Name = "m_ComboJustifyChoice";
			// 
			// labelFontSize
			// 
			resources.ApplyResources(this.labelFontSize, "labelFontSize");
			this.labelFontSize.Name = "labelFontSize";
			// 
			// textBoxFontSize
			// 
			resources.ApplyResources(this.textBoxFontSize, "textBoxFontSize");
			this.textBoxFontSize.Name = "textBoxFontSize";
			this.textBoxFontSize.ReadOnly = true;
			// 
			// m_buttonBold
			// 
			resources.ApplyResources(this.m_buttonBold, "m_buttonBold");
			this.m_buttonBold.Name = "m_buttonBold";
			this.m_buttonBold.UseVisualStyleBackColor = true;
			// 
			// m_buttonVertical
			// 
			resources.ApplyResources(this.m_buttonVertical, "m_buttonVertical");
			this.m_buttonVertical.Name = "m_buttonVertical";
			this.m_buttonVertical.UseVisualStyleBackColor = true;
			// 
			// buttonChangeFont
			// 
			resources.ApplyResources(this.buttonChangeFont, "buttonChangeFont");
			this.buttonChangeFont.Name = "buttonChangeFont";
			this.buttonChangeFont.UseVisualStyleBackColor = true;
			this.buttonChangeFont.Click += new System.EventHandler(this.OnClickButtonChangeFont);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// textBoxAnnotationText
			// 
			resources.ApplyResources(this.textBoxAnnotationText, "textBoxAnnotationText");
			this.textBoxAnnotationText.Name = "textBoxAnnotationText";
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.OnAdd);
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.OnDelete);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonHelp
			// 
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.OnHelp);
			// 
			// textBoxFontFaceName
			// 
			resources.ApplyResources(this.textBoxFontFaceName, "textBoxFontFaceName");
			this.textBoxFontFaceName.Name = "textBoxFontFaceName";
			this.textBoxFontFaceName.ReadOnly = true;
			// 
			// FormAnnotate
			// 
			this.AcceptButton = this.buttonAdd;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.textBoxFontFaceName);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.textBoxAnnotationText);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonChangeFont);
			this.Controls.Add(this.m_buttonVertical);
			this.Controls.Add(this.m_buttonBold);
			this.Controls.Add(this.textBoxFontSize);
			this.Controls.Add(this.labelFontSize);
			this.Controls.Add(this.m_ComboJustifyChoice);
			this.Controls.Add(this.labelJustification);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAnnotate";
			this.Load += new System.EventHandler(this.OnInitDialog);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
