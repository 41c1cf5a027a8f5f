/*
 * Shows a calibration curve dialog for one compound, using the calibration data taken from
 * m_info's quant state when the form loads. On Load, OnInitDialog fills the list view with the
 * measured points and sets the equation and statistics text boxes. It then adds the same points to
 * calibrationPointPeakData and samples the fitted polynomial into calibrationCurvePlotData, and
 * both are given to the single plot pane. The Print button sends that pane to a printer, and OK
 * closes the dialog. Callers must set m_info.m_pQuantState before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.GUI.Plot;
using static DORMEREX.CoreDA;

namespace CoreDA
{
	internal class FormPlotCalibrationCurve : Form
	{
		/// <summary>
		/// Input set by the caller; if its m_pQuantState is null at Load, the dialog stays empty.
		/// </summary>
		internal CalPlotInfo m_info;
		/// <summary>
		/// Measured calibration points, drawn as the pane's peak data.
		/// </summary>
		private CalibrationPointPeakData calibrationPointPeakData = new CalibrationPointPeakData();
		/// <summary>
		/// Fitted curve sampled at 100 steps, drawn as the pane's plot data.
		/// </summary>
		private CalibrationCurvePlotData calibrationCurvePlotData = new CalibrationCurvePlotData();
		private IContainer components;
		private PlotControl m_PlotCalibrationCurve;
		private TextBox textBoxEquation;
		private TextBox textBoxStatistics;
		private ListView listViewCalibrationDataPoints;
		private Button buttonOK;
		private Button buttonPrint;

		internal FormPlotCalibrationCurve()
		{
			m_info = new CalPlotInfo();
			InitializeComponent();
		}

		/// <summary>
		/// Plot types 3 and above are shown as a quadratic; other types are shown as a linear
		/// resource format. An invalid curve gives the "none" text.
		/// </summary>
		private void GetEquString(out string strResult, ushort usPlotType,
			bool bCalibCurveInvalid, double[] dCoeff, bool bInternalStandardPlot)
		{
			if (bCalibCurveInvalid)
			{
				strResult = Properties.Resources.IDS_QUANT_EQU_NONE;
				return;
			}
			string strIntercept = string.Empty;
			string sinIntercept;

			// Signs are printed separately from the absolute values, so coeff {-0.5, 2, 3} gives
			// "R = 3.00E+000 A*A + 2.00E+000 A - 5.00E-001".
			if (usPlotType >= 3)
			{
				// character is a sign for following printf allways working with absolute values
				char sinX = (dCoeff[1] < 0) ? '-' : '+';
				char sinN = (dCoeff[0] < 0) ? '-' : '+';

				strResult = string.Format("R = {0:E2} A*A {1} {2:E2} A {3} {4:E2}",
					dCoeff[2], sinX, Math.Abs(dCoeff[1]), sinN, Math.Abs(dCoeff[0]));
				return;
			}

			double dNegIntercept;
			// Only plot type 0 shows an intercept; types 1 and 2 pass an empty intercept, so only
			// the slope appears. For example, dCoeff[0] = -0.25 gives "- 2.50E-001".
			if (0 == usPlotType)
			{
				dNegIntercept = dCoeff[0];
				if (0 > dNegIntercept)
				{
					dNegIntercept = -dNegIntercept;
					sinIntercept = "- {0:E2}";
				}
				else
					sinIntercept = "+ {0:E2}";
				strIntercept = string.Format(sinIntercept, dNegIntercept);
			}
			string strEquation = bInternalStandardPlot ?
				Properties.Resources.IDS_QUANT_EQU_LIN_ISTD
				: Properties.Resources.IDS_QUANT_EQU_LIN_ESTD;
			// The resource format receives the slope dCoeff[1] and the intercept text built above.
			strResult = string.Format(strEquation, dCoeff[1], strIntercept);
		}

		/// <summary>
		/// Picks a fit description by plot type and weight type (0, 1, or any other value for the
		/// third form). It then formats it with rho into a statistic label.
		/// </summary>
		private void GetStatString(out string rString, ushort usWeightType, ushort usPlotType,
			bool bCalibCurveInvalid, double dRho)
		{
			double dFactor = 1;
			string sFormat;
			string sCurveFitType = string.Empty;

			string formatString;

			switch(usPlotType)
			{
				case 1:
					// Type 1 shows rho as a percentage RSD, so rho 0.034 is shown as 3.4.
					dFactor = 100.0;
					formatString = Properties.Resources.IDS_QUANT_CURVEFIT_ARF;
					sCurveFitType = Properties.Resources.IDS_QUANT_STAT_RSD;
					break;
				case 2:
					if (0 == usWeightType)
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_LR_O;
						sCurveFitType = Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
					}
					else if (1 == usWeightType)
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_WLR_INV_O;
						sCurveFitType = Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
					}
					else
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_WLR_INV2_O;
						sCurveFitType = Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
					}
					break;
				case 0:
					if (0 == usWeightType)
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_LR;
						sCurveFitType = Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
					}
					else if (1 == usWeightType)
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_WLR_INV;
						sCurveFitType = Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
					}
					else
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_WLR_INV2;
						sCurveFitType = Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
					}
					break;
				case 3:
					sCurveFitType = Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
					if (0 == usWeightType)
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_QR;
					}
					else if (1 == usWeightType)
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_WQR_INV;
					}
					else
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_WQR_INV2;
					}
					break;

				default:
					sCurveFitType = Properties.Resources.IDS_QUANT_STAT_CORRCOEF;

					if (0 == usWeightType)
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_QR_O;
					}
					else if (1 == usWeightType)
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_WQR_INV_O;
					}
					else
					{
						formatString = Properties.Resources.IDS_QUANT_CURVEFIT_WQR_INV2_O;
					}
					break;
			}

			const double NULL_RHO_VALUE = -1d;

			string dataFitString = formatString;

			// A rho of exactly -1 means there is no statistic, so the text stays empty.
			if (bCalibCurveInvalid || dRho == NULL_RHO_VALUE)
			{
				rString = string.Empty;
			}
			else
			{
				sFormat = sCurveFitType;
				// The statistic label is the format string; it receives the scaled rho and then
				// the fit description.
				rString = string.Format(sFormat, dRho * dFactor, dataFitString);
			}
		}

		/// <summary>
		/// Internal-standard plots label the columns as amount and response ratios instead of plain
		/// amount and response.
		/// </summary>
		private void PlotCalCurveSetListViewHeader(bool sIsIStdPlot)
		{
			var column1 = new ColumnHeader();
			string sResName = sIsIStdPlot ? Properties.Resources.IDS_QUANT_AMT_RATIO
				: Properties.Resources.IDS_QUANT_AMOUNT;
			column1.Width = 175;
			column1.Text = sResName;
			column1.TextAlign = HorizontalAlignment.Center;
			this.listViewCalibrationDataPoints.Columns.Add(column1);

			sResName = sIsIStdPlot ? Properties.Resources.IDS_QUANT_RESP_RATIO
				: Properties.Resources.IDS_QUANT_RESPONSE;
			var column2 = new ColumnHeader();
			column2.Width = 178;
			column2.Text = sResName;
			column2.TextAlign = HorizontalAlignment.Center;
			this.listViewCalibrationDataPoints.Columns.Add(column2);
		}

		/// <summary>
		/// Runs on Load and reads all of its data from m_info's quant state.
		/// </summary>
		private void OnInitDialog(object sender, EventArgs e)
		{
			QUANT_STATE pQuantState = m_info.m_pQuantState;
			if (pQuantState == null)
			{
				return;
			}
			var calibPlotData = pQuantState.calibPlotData;
			PlotCalCurveSetListViewHeader(calibPlotData.internalStdPlot);
			PlotCalCurveFillListViewWithData(calibPlotData);
			GetEquString(out var str, calibPlotData.plottype, calibPlotData.calibCurveInvalid,
				calibPlotData.coeff, calibPlotData.internalStdPlot);
			this.textBoxEquation.Text = str;
			GetStatString(out var str2, calibPlotData.usWeightType, calibPlotData.plottype,
				calibPlotData.calibCurveInvalid, calibPlotData.rho);
			this.textBoxStatistics.Text = str2;

			Pane pane = m_PlotCalibrationCurve.Panes[0, 0];
			int i = 0;
			double concentration;

			// Stops at the end of Abscissa or at the first negative concentration, which marks the
			// end of the data. This is the same rule the list view fill uses. Ordinate is read at
			// the same index.
			while (true)
			{
				if (calibPlotData.Abscissa.Length <= i)
				{
					break;
				}
				concentration = calibPlotData.Abscissa[i];
				if (0.0 > concentration)
				{
					break;
				}
				double response = calibPlotData.Ordinate[i];
				calibrationPointPeakData.AddPoint(concentration, response);
				i++;
			}
			double minConcentration = calibrationPointPeakData.MinConcentration;
			double maxConcentration = calibrationPointPeakData.MaxConcentration;

			// A single concentration (say 5) is widened to 4..6. Without this the sampling step
			// below would be zero and the loop would never advance.
			if (minConcentration == maxConcentration)
			{
				minConcentration -= 1.0;
				maxConcentration += 1.0;
			}
			// Pads to three coefficients so the quadratic formula also works for linear fits. For
			// example, coeff {1, 2} becomes 0*n*n + 2n + 1.
			var coefficients = new List<double>(3);
			for (int j = 0; j < 3; j++)
			{
				if (j < calibPlotData.coeff.Length)
				{
					coefficients.Add(calibPlotData.coeff[j]);
				}
				else
				{
					coefficients.Add(0.0);
				}
			}
			this.calibrationCurvePlotData.SetCurveFitType(calibPlotData.plottype);

			// The curve is only sampled when the data is marked valid; otherwise only the points
			// are shown.
			if (calibPlotData.valid)
			{
				this.calibrationCurvePlotData.MakeNull();

				// The step is one hundredth of the range, so 0..10 steps by 0.1. The strict < with
				// floating-point accumulation can include or exclude the endpoint.
				for (double n = minConcentration; n < maxConcentration; n += (maxConcentration - minConcentration) / 100.0)
				{
					double curveResponse = n * n * coefficients[2] + n * coefficients[1] + coefficients[0];
					this.calibrationCurvePlotData.AddPoint(n, curveResponse);
				}
			}
			string title = calibPlotData.compound_name;
			((TitleBase)m_PlotCalibrationCurve.Panes[0, 0].Title).Text = title;
			// Tells the peak data whether the points are internal-standard ratios before it is
			// attached to the pane.
			this.calibrationPointPeakData.IsISTDAnalyte = calibPlotData.internalStdPlot;
			pane.PeakData = this.calibrationPointPeakData;
			pane.PlotData = this.calibrationCurvePlotData;
		}
		
		/// <summary>
		/// Clears the list first, so calling it again does not duplicate rows. Each point is shown
		/// with eight decimals.
		/// </summary>
		private void PlotCalCurveFillListViewWithData(QUANT_CALIB_PLOT_DATA calibPlotData)
		{
			listViewCalibrationDataPoints.Items.Clear();

			for (int i = 0; i < calibPlotData.Abscissa.Length; ++i)
			{
				double abscissa = calibPlotData.Abscissa[i]; 
				if (abscissa < 0) 
					break; // no more data points

				double ordinate = calibPlotData.Ordinate[i]; 

				var listItem = new ListViewItem();

				// concentration or amount
				string concentrationString = string.Format("{0:F8}", abscissa);
				listItem.Text = concentrationString;
				// area or response
				string areaString = string.Format("{0:F8}", ordinate);
				listItem.SubItems.Add(areaString);

				listViewCalibrationDataPoints.Items.Add(listItem);
			}
		}

		/// <summary>
		/// Prints to the default printer with no print dialog.
		/// </summary>
		private void buttonPrint_Click(object sender, EventArgs e)
		{
			PrintDocument pPD = new PrintDocument();
			pPD.DocumentName = "Plot Calibration Curve";
			pPD.PrintPage += new PrintPageEventHandler(PrintPageHandler_FormCalibrationPlot);
			pPD.Print();
		}

		/// <summary>
		/// Draws the first pane into the page margins. HasMorePages is never set, so the output is
		/// one page.
		/// </summary>
		private void PrintPageHandler_FormCalibrationPlot(object sender, PrintPageEventArgs e)
		{
			Graphics myGraphics = e.Graphics;
			this.m_PlotCalibrationCurve.Panes[0, 0].PlotControl.PrintPage(myGraphics, e.MarginBounds, 0, 0);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; it also wires OnInitDialog to Load and connects both button handlers.
		/// </summary>
		private void InitializeComponent()
		{
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlotCalibrationCurve));
		    this.m_PlotCalibrationCurve = new Agilent.MassSpectrometry.GUI.Plot.PlotControl();
		    this.textBoxEquation = new System.Windows.Forms.TextBox();
		    this.textBoxStatistics = new System.Windows.Forms.TextBox();
		    this.listViewCalibrationDataPoints = new System.Windows.Forms.ListView();
		    this.buttonOK = new System.Windows.Forms.Button();
		    this.buttonPrint = new System.Windows.Forms.Button();
		    ((System.ComponentModel.ISupportInitialize)(this.m_PlotCalibrationCurve)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // m_PlotCalibrationCurve
		    // 
		    resources.ApplyResources(this.m_PlotCalibrationCurve, "m_PlotCalibrationCurve");
		    this.m_PlotCalibrationCurve.Name = "m_PlotCalibrationCurve";
		    this.m_PlotCalibrationCurve.NumColumnsPerPage = ((short)(1));
		    this.m_PlotCalibrationCurve.NumRowsPerPage = ((short)(1));
		    // 
		    // textBoxEquation
		    // 
		    resources.ApplyResources(this.textBoxEquation, "textBoxEquation");
		    this.textBoxEquation.Name = "textBoxEquation";
		    this.textBoxEquation.ReadOnly = true;
		    // 
		    // textBoxStatistics
		    // 
		    resources.ApplyResources(this.textBoxStatistics, "textBoxStatistics");
		    this.textBoxStatistics.Name = "textBoxStatistics";
		    this.textBoxStatistics.ReadOnly = true;
		    // 
		    // listViewCalibrationDataPoints
		    // 
		    resources.ApplyResources(this.listViewCalibrationDataPoints, "listViewCalibrationDataPoints");
		    this.listViewCalibrationDataPoints.Name = "listViewCalibrationDataPoints";
		    this.listViewCalibrationDataPoints.UseCompatibleStateImageBehavior = false;
		    this.listViewCalibrationDataPoints.View = System.Windows.Forms.View.Details;
		    // 
		    // buttonOK
		    // 
		    resources.ApplyResources(this.buttonOK, "buttonOK");
		    this.buttonOK.Name = "buttonOK";
		    this.buttonOK.UseVisualStyleBackColor = true;
		    this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
		    // 
		    // buttonPrint
		    // 
		    resources.ApplyResources(this.buttonPrint, "buttonPrint");
		    this.buttonPrint.Name = "buttonPrint";
		    this.buttonPrint.UseVisualStyleBackColor = true;
		    this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
		    // 
		    // FormPlotCalibrationCurve
		    // 
		    resources.ApplyResources(this, "$this");
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.buttonPrint);
		    this.Controls.Add(this.buttonOK);
		    this.Controls.Add(this.listViewCalibrationDataPoints);
		    this.Controls.Add(this.textBoxStatistics);
		    this.Controls.Add(this.textBoxEquation);
		    this.Controls.Add(this.m_PlotCalibrationCurve);
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "FormPlotCalibrationCurve";
		    this.Load += new System.EventHandler(this.OnInitDialog);
		    ((System.ComponentModel.ISupportInitialize)(this.m_PlotCalibrationCurve)).EndInit();
		    this.ResumeLayout(false);
		    this.PerformLayout();

		}
	}
}
