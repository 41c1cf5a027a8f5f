namespace CoreDA
{
    partial class FormInstrumentDataPlot
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInstrumentDataPlot));
            this.m_PlotInstrumentData = new Agilent.MassSpectrometry.GUI.Plot.PlotControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_PlotInstrumentData)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PlotInstrumentData
            // 
            resources.ApplyResources(this.m_PlotInstrumentData, "m_PlotInstrumentData");
            this.m_PlotInstrumentData.Name = "m_PlotInstrumentData";
            this.m_PlotInstrumentData.NumColumnsPerPage = ((short)(1));
            this.m_PlotInstrumentData.NumRowsPerPage = ((short)(1));
            // 
            // FormInstrumentDataPlot
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_PlotInstrumentData);
            this.Name = "FormInstrumentDataPlot";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormInstrumentDataPlot_FormClosed);
            this.Load += new System.EventHandler(this.FormInstrumentDataPlot_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_PlotInstrumentData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Agilent.MassSpectrometry.GUI.Plot.PlotControl m_PlotInstrumentData;
    }
}
