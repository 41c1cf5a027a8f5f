namespace CoreDA
{
    partial class FormQuantSetup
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
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.radioButtonTarget = new System.Windows.Forms.RadioButton();
            this.radioButtonQ1 = new System.Windows.Forms.RadioButton();
            this.radioButtonQ2 = new System.Windows.Forms.RadioButton();
            this.radioButtonQ3 = new System.Windows.Forms.RadioButton();
            this.labelRetentionTimePrompt = new System.Windows.Forms.Label();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.checkBoxISTD = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelTargetMZ = new System.Windows.Forms.Label();
            this.labelRetentionTimeValue = new System.Windows.Forms.Label();
            this.labelQ1MZ = new System.Windows.Forms.Label();
            this.labelQ2MZ = new System.Windows.Forms.Label();
            this.labelQ3MZ = new System.Windows.Forms.Label();
            this.labelQ1RatioPrompt = new System.Windows.Forms.Label();
            this.labelQ2RatioPrompt = new System.Windows.Forms.Label();
            this.labelQ3RatioPrompt = new System.Windows.Forms.Label();
            this.labelQ1RatioValue = new System.Windows.Forms.Label();
            this.labelQ2RatioValue = new System.Windows.Forms.Label();
            this.labelQ3RatioValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 6);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(61, 3);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(161, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // radioButtonTarget
            // 
            this.radioButtonTarget.AutoSize = true;
            this.radioButtonTarget.Location = new System.Drawing.Point(6, 50);
            this.radioButtonTarget.Name = "radioButtonTarget";
            this.radioButtonTarget.Size = new System.Drawing.Size(41, 17);
            this.radioButtonTarget.TabIndex = 2;
            this.radioButtonTarget.TabStop = true;
            this.radioButtonTarget.Text = "&Tgt";
            this.radioButtonTarget.UseVisualStyleBackColor = true;
            // 
            // radioButtonQ1
            // 
            this.radioButtonQ1.AutoSize = true;
            this.radioButtonQ1.Location = new System.Drawing.Point(6, 71);
            this.radioButtonQ1.Name = "radioButtonQ1";
            this.radioButtonQ1.Size = new System.Drawing.Size(39, 17);
            this.radioButtonQ1.TabIndex = 3;
            this.radioButtonQ1.TabStop = true;
            this.radioButtonQ1.Text = "Q&1";
            this.radioButtonQ1.UseVisualStyleBackColor = true;
            // 
            // radioButtonQ2
            // 
            this.radioButtonQ2.AutoSize = true;
            this.radioButtonQ2.Location = new System.Drawing.Point(6, 92);
            this.radioButtonQ2.Name = "radioButtonQ2";
            this.radioButtonQ2.Size = new System.Drawing.Size(39, 17);
            this.radioButtonQ2.TabIndex = 4;
            this.radioButtonQ2.TabStop = true;
            this.radioButtonQ2.Text = "Q&2";
            this.radioButtonQ2.UseVisualStyleBackColor = true;
            // 
            // radioButtonQ3
            // 
            this.radioButtonQ3.AutoSize = true;
            this.radioButtonQ3.Location = new System.Drawing.Point(6, 113);
            this.radioButtonQ3.Name = "radioButtonQ3";
            this.radioButtonQ3.Size = new System.Drawing.Size(39, 17);
            this.radioButtonQ3.TabIndex = 5;
            this.radioButtonQ3.TabStop = true;
            this.radioButtonQ3.Text = "Q&3";
            this.radioButtonQ3.UseVisualStyleBackColor = true;
            // 
            // labelRetentionTimePrompt
            // 
            this.labelRetentionTimePrompt.AutoSize = true;
            this.labelRetentionTimePrompt.Location = new System.Drawing.Point(45, 30);
            this.labelRetentionTimePrompt.Name = "labelRetentionTimePrompt";
            this.labelRetentionTimePrompt.Size = new System.Drawing.Size(28, 13);
            this.labelRetentionTimePrompt.TabIndex = 6;
            this.labelRetentionTimePrompt.Text = "R.T.";
            // 
            // labelMinutes
            // 
            this.labelMinutes.AutoSize = true;
            this.labelMinutes.Location = new System.Drawing.Point(139, 30);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(23, 13);
            this.labelMinutes.TabIndex = 8;
            this.labelMinutes.Text = "min";
            // 
            // checkBoxISTD
            // 
            this.checkBoxISTD.AutoSize = true;
            this.checkBoxISTD.Location = new System.Drawing.Point(171, 29);
            this.checkBoxISTD.Name = "checkBoxISTD";
            this.checkBoxISTD.Size = new System.Drawing.Size(51, 17);
            this.checkBoxISTD.TabIndex = 9;
            this.checkBoxISTD.Text = "ISTD";
            this.checkBoxISTD.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(10, 133);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(66, 23);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(82, 133);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(66, 23);
            this.buttonExit.TabIndex = 11;
            this.buttonExit.Text = "&Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(154, 133);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(66, 23);
            this.buttonHelp.TabIndex = 12;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // labelTargetMZ
            // 
            this.labelTargetMZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTargetMZ.Location = new System.Drawing.Point(52, 50);
            this.labelTargetMZ.Name = "labelTargetMZ";
            this.labelTargetMZ.Size = new System.Drawing.Size(48, 18);
            this.labelTargetMZ.TabIndex = 13;
            // 
            // labelRetentionTimeValue
            // 
            this.labelRetentionTimeValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRetentionTimeValue.Location = new System.Drawing.Point(79, 28);
            this.labelRetentionTimeValue.Name = "labelRetentionTimeValue";
            this.labelRetentionTimeValue.Size = new System.Drawing.Size(56, 18);
            this.labelRetentionTimeValue.TabIndex = 14;
            // 
            // labelQ1MZ
            // 
            this.labelQ1MZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelQ1MZ.Location = new System.Drawing.Point(52, 71);
            this.labelQ1MZ.Name = "labelQ1MZ";
            this.labelQ1MZ.Size = new System.Drawing.Size(48, 18);
            this.labelQ1MZ.TabIndex = 15;
            // 
            // labelQ2MZ
            // 
            this.labelQ2MZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelQ2MZ.Location = new System.Drawing.Point(52, 92);
            this.labelQ2MZ.Name = "labelQ2MZ";
            this.labelQ2MZ.Size = new System.Drawing.Size(48, 18);
            this.labelQ2MZ.TabIndex = 16;
            // 
            // labelQ3MZ
            // 
            this.labelQ3MZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelQ3MZ.Location = new System.Drawing.Point(52, 113);
            this.labelQ3MZ.Name = "labelQ3MZ";
            this.labelQ3MZ.Size = new System.Drawing.Size(48, 18);
            this.labelQ3MZ.TabIndex = 17;
            // 
            // labelQ1RatioPrompt
            // 
            this.labelQ1RatioPrompt.AutoSize = true;
            this.labelQ1RatioPrompt.Location = new System.Drawing.Point(107, 74);
            this.labelQ1RatioPrompt.Name = "labelQ1RatioPrompt";
            this.labelQ1RatioPrompt.Size = new System.Drawing.Size(32, 13);
            this.labelQ1RatioPrompt.TabIndex = 18;
            this.labelQ1RatioPrompt.Text = "Ratio";
            // 
            // labelQ2RatioPrompt
            // 
            this.labelQ2RatioPrompt.AutoSize = true;
            this.labelQ2RatioPrompt.Location = new System.Drawing.Point(107, 94);
            this.labelQ2RatioPrompt.Name = "labelQ2RatioPrompt";
            this.labelQ2RatioPrompt.Size = new System.Drawing.Size(32, 13);
            this.labelQ2RatioPrompt.TabIndex = 19;
            this.labelQ2RatioPrompt.Text = "Ratio";
            // 
            // labelQ3RatioPrompt
            // 
            this.labelQ3RatioPrompt.AutoSize = true;
            this.labelQ3RatioPrompt.Location = new System.Drawing.Point(107, 115);
            this.labelQ3RatioPrompt.Name = "labelQ3RatioPrompt";
            this.labelQ3RatioPrompt.Size = new System.Drawing.Size(32, 13);
            this.labelQ3RatioPrompt.TabIndex = 20;
            this.labelQ3RatioPrompt.Text = "Ratio";
            // 
            // labelQ1RatioValue
            // 
            this.labelQ1RatioValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelQ1RatioValue.Location = new System.Drawing.Point(152, 70);
            this.labelQ1RatioValue.Name = "labelQ1RatioValue";
            this.labelQ1RatioValue.Size = new System.Drawing.Size(62, 18);
            this.labelQ1RatioValue.TabIndex = 21;
            // 
            // labelQ2RatioValue
            // 
            this.labelQ2RatioValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelQ2RatioValue.Location = new System.Drawing.Point(152, 91);
            this.labelQ2RatioValue.Name = "labelQ2RatioValue";
            this.labelQ2RatioValue.Size = new System.Drawing.Size(62, 18);
            this.labelQ2RatioValue.TabIndex = 22;
            // 
            // labelQ3RatioValue
            // 
            this.labelQ3RatioValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelQ3RatioValue.Location = new System.Drawing.Point(152, 112);
            this.labelQ3RatioValue.Name = "labelQ3RatioValue";
            this.labelQ3RatioValue.Size = new System.Drawing.Size(62, 18);
            this.labelQ3RatioValue.TabIndex = 23;
            // 
            // FormQuantSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 160);
            this.Controls.Add(this.labelQ3RatioValue);
            this.Controls.Add(this.labelQ2RatioValue);
            this.Controls.Add(this.labelQ1RatioValue);
            this.Controls.Add(this.labelQ3RatioPrompt);
            this.Controls.Add(this.labelQ2RatioPrompt);
            this.Controls.Add(this.labelQ1RatioPrompt);
            this.Controls.Add(this.labelQ3MZ);
            this.Controls.Add(this.labelQ2MZ);
            this.Controls.Add(this.labelQ1MZ);
            this.Controls.Add(this.labelRetentionTimeValue);
            this.Controls.Add(this.labelTargetMZ);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.checkBoxISTD);
            this.Controls.Add(this.labelMinutes);
            this.Controls.Add(this.labelRetentionTimePrompt);
            this.Controls.Add(this.radioButtonQ3);
            this.Controls.Add(this.radioButtonQ2);
            this.Controls.Add(this.radioButtonQ1);
            this.Controls.Add(this.radioButtonTarget);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormQuantSetup";
            this.Text = "Quant Setup";
            this.Load += new System.EventHandler(this.FormQuantSetup_Load);
            this.SizeChanged += new System.EventHandler(this.FormQuantSetup_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.RadioButton radioButtonTarget;
        private System.Windows.Forms.RadioButton radioButtonQ1;
        private System.Windows.Forms.RadioButton radioButtonQ2;
        private System.Windows.Forms.RadioButton radioButtonQ3;
        private System.Windows.Forms.Label labelRetentionTimePrompt;
        private System.Windows.Forms.Label labelMinutes;
        private System.Windows.Forms.CheckBox checkBoxISTD;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Label labelTargetMZ;
        private System.Windows.Forms.Label labelRetentionTimeValue;
        private System.Windows.Forms.Label labelQ1MZ;
        private System.Windows.Forms.Label labelQ2MZ;
        private System.Windows.Forms.Label labelQ3MZ;
        private System.Windows.Forms.Label labelQ1RatioPrompt;
        private System.Windows.Forms.Label labelQ2RatioPrompt;
        private System.Windows.Forms.Label labelQ3RatioPrompt;
        private System.Windows.Forms.Label labelQ1RatioValue;
        private System.Windows.Forms.Label labelQ2RatioValue;
        private System.Windows.Forms.Label labelQ3RatioValue;
    }
}
