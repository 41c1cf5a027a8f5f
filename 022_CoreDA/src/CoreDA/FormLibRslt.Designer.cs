namespace CoreDA
{
    partial class FormLibRslt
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
            this.listViewPBMResults = new System.Windows.Forms.ListView();
            this.columnHeaderRank = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderReferenceNumber = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMolecularWeight = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderQuality = new System.Windows.Forms.ColumnHeader();
            this.checkBoxDifference = new System.Windows.Forms.CheckBox();
            this.buttonStatistics = new System.Windows.Forms.Button();
            this.buttonText = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonDone = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewPBMResults
            // 
            this.listViewPBMResults.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewPBMResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewPBMResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderRank,
            this.columnHeaderName,
            this.columnHeaderReferenceNumber,
            this.columnHeaderMolecularWeight,
            this.columnHeaderQuality});
            this.listViewPBMResults.FullRowSelect = true;
            this.listViewPBMResults.Location = new System.Drawing.Point(2, 3);
            this.listViewPBMResults.MultiSelect = false;
            this.listViewPBMResults.Name = "listViewPBMResults";
            this.listViewPBMResults.Size = new System.Drawing.Size(712, 90);
            this.listViewPBMResults.TabIndex = 0;
            this.listViewPBMResults.UseCompatibleStateImageBehavior = false;
            this.listViewPBMResults.View = System.Windows.Forms.View.Details;
            this.listViewPBMResults.ItemActivate += new System.EventHandler(this.listViewPBMResults_ItemActivate);
            // 
            // columnHeaderRank
            // 
            this.columnHeaderRank.Text = "Rank";
            this.columnHeaderRank.Width = 50;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 500;
            // 
            // columnHeaderReferenceNumber
            // 
            this.columnHeaderReferenceNumber.Text = "Ref No.";
            this.columnHeaderReferenceNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderReferenceNumber.Width = 65;
            // 
            // columnHeaderMolecularWeight
            // 
            this.columnHeaderMolecularWeight.Text = "MW";
            this.columnHeaderMolecularWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderMolecularWeight.Width = 45;
            // 
            // columnHeaderQuality
            // 
            this.columnHeaderQuality.Text = "Qual";
            this.columnHeaderQuality.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderQuality.Width = 45;
            // 
            // checkBoxDifference
            // 
            this.checkBoxDifference.AutoSize = true;
            this.checkBoxDifference.Location = new System.Drawing.Point(13, 102);
            this.checkBoxDifference.Name = "checkBoxDifference";
            this.checkBoxDifference.Size = new System.Drawing.Size(75, 17);
            this.checkBoxDifference.TabIndex = 1;
            this.checkBoxDifference.Text = "Di&fference";
            this.checkBoxDifference.UseVisualStyleBackColor = true;
            this.checkBoxDifference.CheckedChanged += new System.EventHandler(this.checkBoxDifference_CheckedChanged);
            // 
            // buttonStatistics
            // 
            this.buttonStatistics.Location = new System.Drawing.Point(116, 99);
            this.buttonStatistics.Name = "buttonStatistics";
            this.buttonStatistics.Size = new System.Drawing.Size(88, 21);
            this.buttonStatistics.TabIndex = 2;
            this.buttonStatistics.Text = "&Statistics";
            this.buttonStatistics.UseVisualStyleBackColor = true;
            this.buttonStatistics.Click += new System.EventHandler(this.buttonStatistics_Click);
            // 
            // buttonText
            // 
            this.buttonText.Location = new System.Drawing.Point(241, 99);
            this.buttonText.Name = "buttonText";
            this.buttonText.Size = new System.Drawing.Size(88, 21);
            this.buttonText.TabIndex = 3;
            this.buttonText.Text = "&Text";
            this.buttonText.UseVisualStyleBackColor = true;
            this.buttonText.Click += new System.EventHandler(this.buttonText_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(366, 99);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(88, 21);
            this.buttonPrint.TabIndex = 4;
            this.buttonPrint.Text = "&Print";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.Location = new System.Drawing.Point(491, 99);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(88, 21);
            this.buttonDone.TabIndex = 5;
            this.buttonDone.Text = "&Done";
            this.buttonDone.UseVisualStyleBackColor = true;
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(616, 99);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 21);
            this.buttonHelp.TabIndex = 6;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // FormLibRslt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 131);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonText);
            this.Controls.Add(this.buttonStatistics);
            this.Controls.Add(this.checkBoxDifference);
            this.Controls.Add(this.listViewPBMResults);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLibRslt";
            this.Text = "PBM Search Results";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLibRslt_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLibRslt_FormClosed);
            this.Load += new System.EventHandler(this.FormLibRslt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listViewPBMResults;
        private System.Windows.Forms.ColumnHeader columnHeaderRank;
        private System.Windows.Forms.CheckBox checkBoxDifference;
        private System.Windows.Forms.Button buttonStatistics;
        private System.Windows.Forms.Button buttonText;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonDone;
        private System.Windows.Forms.Button buttonHelp;

        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderReferenceNumber;
        private System.Windows.Forms.ColumnHeader columnHeaderMolecularWeight;
        private System.Windows.Forms.ColumnHeader columnHeaderQuality;
    }
}
