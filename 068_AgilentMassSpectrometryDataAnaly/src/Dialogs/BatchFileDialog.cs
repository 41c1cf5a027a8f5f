/*
 * Wraps a native batch open, save-as or new dialog in a managed object. Callers set properties
 * such as InitialDir, Readonly or AuditTrail, call ShowDialog, then read BatchFolder, BatchFile
 * and the refreshed Readonly and AuditTrail values. ShowCustomDialog fills an OPENBATCHDIALOG
 * structure with extensions, filter, title, help topic and mode-dependent flags. It also passes
 * GetBatchInfo as the callback for describing a batch file, which reads either the file's binary
 * header or the attributes of its XML root element.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CustomDialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	public sealed class BatchFileDialog : IDisposable
	{
		private BatchFileDialogMode m_mode;
		private string m_batchFolder;
		private string m_batchFile;
		private string m_initialDir;
		private string m_title;
		private bool m_allowReadonly;
		private bool m_readonly;
		private bool m_allowAuditTrail;
		private bool m_auditTrail;
		private bool m_auditTrailCheckboxDisabled;
		private string m_helpFile;
		/// <summary>
		/// A value of -1 means no override; any other value replaces the mode's default help topic
		/// in ShowCustomDialog.
		/// </summary>
		private int m_helpId = -1;

		public BatchFileDialog (BatchFileDialogMode mode)
		{
			m_mode = mode;
		}

		~BatchFileDialog()
		{
		}

        #region IDisposable Members
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        #endregion

		public string InitialDir
		{
			get { return m_initialDir; }
			set { m_initialDir = value; }
		}

		public string BatchFolder
		{
			get { return m_batchFolder; }
		}

		public string BatchFile
		{
			get { return m_batchFile; }
		}

		/// <summary>
		/// Without an explicit title, the mode picks a resource string. A mode outside the three
		/// listed returns null.
		/// </summary>
		public string Title
		{
			get
			{
				if (null == m_title)
				{
					switch (m_mode)
					{
						case BatchFileDialogMode.New:
							return Resources.DlgTitle_NewBatch;

						case BatchFileDialogMode.Open:
							return Resources.DlgTitle_OpenBatch;

						case BatchFileDialogMode.SaveAs:
							return Resources.DlgTitle_SaveBatchAs;
					}
				}
				return m_title;
			}
			set { m_title = value; }	
		}

		public string HelpFile
		{
			get { return m_helpFile; }
			set { m_helpFile = value; }
		}

		public int HelpId
		{
			get { return m_helpId; }
			set { m_helpId = value; }
		}

		public bool AllowReadonly
		{
			get { return m_allowReadonly; }
			set { m_allowReadonly = value; }
		}

		public bool Readonly
		{
			get { return m_readonly; }
			set { m_readonly = value; }
		}

		public bool AllowAuditTrail
		{
			get { return m_allowAuditTrail; }
			set { m_allowAuditTrail = value; }
		}

		public bool AuditTrail
		{
			get { return m_auditTrail; }
			set { m_auditTrail = value; }
		}

		/// <summary>
		/// The flag is stored inverted, so the field's default of false means the checkbox is
		/// enabled.
		/// </summary>
		public bool AuditTrailCheckboxEnabled
		{
			get { return !m_auditTrailCheckboxDisabled; }
			set { m_auditTrailCheckboxDisabled = !value; }
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public bool ShowDialog (IWin32Window parent)
		{
			return ShowCustomDialog (parent);
		}
		
		/// <summary>
		/// Fills in file details for the native dialog. The last-saved date and size come from the
		/// file system, and the remaining fields come from the content: the binary header is tried
		/// first, then XML. Returns false when the file is empty or neither read succeeds.
		/// </summary>
		private bool GetBatchInfo (ref BATCHFILEINFO batchInfo)
		{
			int infoSize = Marshal.SizeOf (typeof (BATCHFILEINFO));

			FileInfo fileInfo = new FileInfo (batchInfo.BatchFile);
			batchInfo.DateLastSaved = fileInfo.LastWriteTime.ToOADate();
			batchInfo.Size = fileInfo.Length;

			if (0 == fileInfo.Length)
			{
				// cannot be binary or XML
				return false;
			}
			
			// Read, IO and access failures in the binary attempt are swallowed so the XML attempt
			// still runs. FileShare.ReadWrite lets a file that is open for writing elsewhere still
			// be inspected.
			try
			{
				using (Stream stream = new FileStream (batchInfo.BatchFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{ 
					// Try reading in as binary format batch file
					using (BinaryReader reader = new BinaryReader (stream))
					{ 
						BatchAttributes attrs = new BatchAttributes();
						// When the header is recognised this branch returns at once; otherwise
						// control falls through and the file is reopened as XML.
						if (BinaryBatch.ReadFileHeader(out _, out _, out _, out int version, out _, reader, attrs))
						{
							batchInfo.DataVersion = version;
							batchInfo.DateAnalyzed = attrs.AnalysisTimeStamp.ToOADate();
							batchInfo.Analyst = attrs.AnalystName;
							batchInfo.AuditTrail = attrs.AuditTrail;
							return true;
						}
					}
				}
			}
			catch (ApplicationCommandException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (IOException)
			{
			}
			
			try
			{
				using (Stream stream = new FileStream (batchInfo.BatchFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// Possibly a binary batch file that is version 1
					//	or XML format
                                using (XmlTextReader reader = new XmlTextReader(stream) { DtdProcessing = DtdProcessing.Prohibit })
					{ 
						if (!reader.ReadToDescendant ("QuantitationDataSet"))
						{
							// must be binary format 1
							return false;
						}
					
						// Attributes come from the QuantitationDataSet element. A missing or empty
						// AnalysisTimeStamp, DataVersion or AuditTrail leaves the field untouched,
						// while AnalystName is copied even when absent, as null.
						string timeStamp = reader.GetAttribute ("AnalysisTimeStamp");
						if (!string.IsNullOrEmpty (timeStamp))
						{
							DateTime dateTime = XmlConvert.ToDateTime (timeStamp, XmlDateTimeSerializationMode.Local);
							batchInfo.DateAnalyzed = dateTime.ToOADate();
						}
						
						string version = reader.GetAttribute ("DataVersion");
						if (!string.IsNullOrEmpty (version))
						{
							// For example, a DataVersion of "3" becomes 3 regardless of the user's
							// culture. Text that is not an integer raises FormatException and the
							// method returns false.
							batchInfo.DataVersion = int.Parse (version, CultureInfo.InvariantCulture);
						}
						
						string analystName = reader.GetAttribute ("AnalystName");
						batchInfo.Analyst = analystName;

						string auditTrail = reader.GetAttribute ("AuditTrail");
						if (!string.IsNullOrEmpty (auditTrail))
						{
							batchInfo.AuditTrail = XmlConvert.ToBoolean (auditTrail);
						}
					}
				}
				// Reaching here means the XML root element was found, even if some of its
				// attributes were absent.
				return true;
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (IOException)
			{
			}
			catch (ArgumentException)
			{
			}
			catch (XmlException)
			{
			}
			catch (FormatException)
			{
			}
			catch (OverflowException)
			{
			}

			return false;
		}
		
		private bool ShowCustomDialog (IWin32Window parent)
		{
			// lStructSize tells the native side the marshalled size of the structure.
			OPENBATCHDIALOG dialog = new OPENBATCHDIALOG();
			dialog.lStructSize = Marshal.SizeOf (typeof (OPENBATCHDIALOG));
			dialog.hwndOwner = (null == parent) ? IntPtr.Zero : parent.Handle;

			dialog.lpstrBatchFileExtensions = FileUtilities.BinBatchFileExtension + "|" +
				FileUtilities.XmlBatchFileExtension;
			dialog.lpstrBatchFolderExtension = FileUtilities.BatchFolderExtension;
			dialog.lpstrFile = null;
			dialog.lpstrResultsFolder = FileUtilities.ResultsFolderName;
			dialog.lpstrTitle = Title;
			dialog.lpfnGetBatchFileInfo = GetBatchInfo;
			// Each mode sets its own filter, base flags and default help topic, and an unknown
			// mode returns false without showing anything. Read-only bits are added only in Open
			// mode and audit-trail bits only in New mode, each gated by its Allow property.
			switch (m_mode)
			{
				case BatchFileDialogMode.Open:
					dialog.lpstrFilter = FileUtilities.GetBatchFileFilter (true) + "|";
					dialog.Flags = 4u;
					dialog.nHelpTopicId = (int)DataAnalysisHelpID.BatchOpenDataFile;
							
					// Bit 16 carries the read-only choice both ways: it is set here from Readonly
					// and read back into it after the dialog closes.
					if (m_allowReadonly)
					{
						dialog.Flags |= 8u;
						if (m_readonly)
						{
							dialog.Flags |= 16u;
						}
					}
					break;
				
				case BatchFileDialogMode.SaveAs:
					dialog.lpstrFilter = FileUtilities.GetBatchFileFilter (false) + "|";
					dialog.Flags = 3u;
					dialog.nHelpTopicId = (int)DataAnalysisHelpID.BatchSaveDataFileAs;
					
					break;
				
				case BatchFileDialogMode.New:
					dialog.lpstrFilter = FileUtilities.GetBatchFileFilter (false) + "|";
					dialog.Flags = 2u;
					dialog.lpstrOKButtonText = Resources.ButtonLabel_NewBatch;
					dialog.nHelpTopicId =(int) DataAnalysisHelpID.BatchSaveDataFileNew;
					
					// Bit 64 likewise carries the audit-trail choice in and out, and bit 128 is
					// added when AuditTrailCheckboxEnabled is false.
					if (m_allowAuditTrail)
					{
						dialog.Flags |= 32u;
						if (m_auditTrail)
						{
							dialog.Flags |= 64u;
						}
						if (m_auditTrailCheckboxDisabled)
						{
							dialog.Flags |= 128u;
						}
					}
					break;

				default:
					return false;
			}

			if (-1 != m_helpId)
			{
				dialog.nHelpTopicId = m_helpId;
			}
			
			// A missing or nonexistent InitialDir falls back to the shared customer home. If that
			// folder does not exist either, no initial directory is passed.
			string initialDir = m_initialDir;
			if (string.IsNullOrEmpty (initialDir) || !Directory.Exists (initialDir))
			{
				initialDir = FileUtilities.SharedCustomerHome;
			}
            if (!string.IsNullOrEmpty (initialDir) && Directory.Exists (initialDir))
            {
                dialog.lpstrInitialDir = initialDir;
            }
            bool result = NativeMethods.ShowOpenBatchDialog (ref dialog);
			// On success lpstrFile holds the full path, which is split into folder and file name.
			// Readonly and AuditTrail are refreshed from the returned flags in every mode.
			if (result)
			{
				m_batchFolder = Path.GetDirectoryName (dialog.lpstrFile);
				m_batchFile = Path.GetFileName (dialog.lpstrFile);
				m_readonly = 0 != (16u & dialog.Flags);
				m_auditTrail = 0 != (64u & dialog.Flags);
			}
            return result;
		}
	}
}
