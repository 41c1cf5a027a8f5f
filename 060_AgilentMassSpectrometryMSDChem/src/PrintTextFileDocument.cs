/*
 * Holds the settings for printing a text file: font, margin choice, footer text, starting page
 * number and a count of header lines. The caller supplies an open StreamReader; PrintHeader caches
 * the first header lines from it on its first call and redraws that cache on later calls, while
 * GetNextLine keeps reading body lines from the same reader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace Agilent.MassSpectrometry.MSDChem
{
	class PrintTextFileDocument : PrintDocument
	{
		List<string> m_listOfHeaderLines;

		internal PrintTextFileDocument (Font font, Boolean bUseSoftMargin, String strFullPathFileName,
			StreamReader streamReader, String strFooterText, int i32FirstPageNumberToUse, Int32 i32NumberOfRepeatedHeaderLines)
		{
			FontForPrinting = font;
			UseSoftMargin = bUseSoftMargin;
			PrintTextFileStreamReader = streamReader;

			FooterText = strFooterText;
			// Clamping keeps the first page number at 1 or more and the header count at 0 or more,
			// so -3 becomes 1 and 0 respectively.
			FirstPageNumberToUse = Math.Max (1, i32FirstPageNumberToUse);
			NumberOfRepeatedHeaderLines = Math.Max (0, i32NumberOfRepeatedHeaderLines);

			DocumentFileToPrint = strFullPathFileName;

			// The hard margins are copied once here from the default page settings; later changes
			// to those settings do not reach these values.
			HardMarginX = DefaultPageSettings.HardMarginX;
			HardMarginY = DefaultPageSettings.HardMarginY;
		}
		internal String DocumentFileToPrint { get; private set; }
		internal Font FontForPrinting { get; private set; }
		internal int NumberOfPagesPrintTextFileHasGenerated { get; private set; }
		internal void GoToNextPage()
		{
			++NumberOfPagesPrintTextFileHasGenerated;
		}
		internal Boolean UseSoftMargin { get; private set; }
		internal StreamReader PrintTextFileStreamReader { get; private set; }
		internal String FooterText { get; private set; }
		internal Int32 FirstPageNumberToUse { get; private set; }
		internal Int32 NumberOfRepeatedHeaderLines { get; private set; }
		internal Single HardMarginX { get; private set; }
		internal Single HardMarginY { get; private set; }

		/// <summary>
		/// Reads at most NumberOfRepeatedHeaderLines lines and stops early on an IOException,
		/// keeping the lines read so far.
		/// </summary>
		private void CreateListOfHeaderLines (StreamReader sr)
		{
			m_listOfHeaderLines = new List<string> (NumberOfRepeatedHeaderLines);
			for (int i = 0; i < NumberOfRepeatedHeaderLines; ++i)
			{
				String strLine;
				try { strLine = sr.ReadLine (); }
				catch (IOException)
				{
					break;
				}
				m_listOfHeaderLines.Add (strLine);
			}
		}

		internal Int32 PrintHeader (StreamReader sr, Graphics graphics, Font font, Single f32LeftMarginOffset)
		{
			if (m_listOfHeaderLines == null)
				CreateListOfHeaderLines (sr);
			
			int i32NumberOfLines = m_listOfHeaderLines.Count;
			for (int i = 0; i < i32NumberOfLines; ++i)
			{
				// Line i sits i line heights below the top, e.g. the third line at 2 × 14 = 28
				// with a font height of 14.
				float f32LineHeight = i * font.GetHeight (graphics);
				float f32LineYOffset = 0;
				float f32ActualLineOffset = f32LineHeight + f32LineYOffset;
				graphics.DrawString (m_listOfHeaderLines[i], font, Brushes.Black, f32LeftMarginOffset, f32ActualLineOffset);
			}

			return i32NumberOfLines;
		}
		internal String GetNextLine (String strFilePathName, StreamReader printTextFileStreamReader)
		{
			return printTextFileStreamReader.ReadLine ();
		}
	}
}
