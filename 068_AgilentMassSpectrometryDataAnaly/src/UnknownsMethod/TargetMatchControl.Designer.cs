namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
	partial class TargetMatchControl
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TargetMatchControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_checkBoxTargetResponseRequired = new System.Windows.Forms.CheckBox();
			this.m_checkBoxTargetQualifierIonRatiosRequired = new System.Windows.Forms.CheckBox();
			this.m_checkBoxTargetFinalConcentrationRequired = new System.Windows.Forms.CheckBox();
			this.m_checkBoxTargetQualifierIonsRequired = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.m_checkBoxHitMatchesQualifierRatios = new System.Windows.Forms.CheckBox();
			this.m_checkBoxHitContainsQuantifierIon = new System.Windows.Forms.CheckBox();
			this.m_checkBoxHitContainsQualifierIons = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.m_checkBoxHitWithinTargetRTWindow = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.m_checkBoxMatchCASNumber = new System.Windows.Forms.CheckBox();
			this.m_checkBoxMatchCompoundName = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_textBoxManualResponseFactor = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_comboBoxEstimation = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBox1
			//
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			//
			// tableLayoutPanel1
			//
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.m_checkBoxTargetResponseRequired, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_checkBoxTargetQualifierIonRatiosRequired, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_checkBoxTargetFinalConcentrationRequired, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_checkBoxTargetQualifierIonsRequired, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			//
			// m_checkBoxTargetResponseRequired
			//
			resources.ApplyResources(this.m_checkBoxTargetResponseRequired, "m_checkBoxTargetResponseRequired");
			this.m_checkBoxTargetResponseRequired.Name = "m_checkBoxTargetResponseRequired";
			this.m_checkBoxTargetResponseRequired.UseVisualStyleBackColor = true;
			//
			// m_checkBoxTargetQualifierIonRatiosRequired
			//
			resources.ApplyResources(this.m_checkBoxTargetQualifierIonRatiosRequired, "m_checkBoxTargetQualifierIonRatiosRequired");
			this.m_checkBoxTargetQualifierIonRatiosRequired.Name = "m_checkBoxTargetQualifierIonRatiosRequired";
			this.m_checkBoxTargetQualifierIonRatiosRequired.UseVisualStyleBackColor = true;
			//
			// m_checkBoxTargetFinalConcentrationRequired
			//
			resources.ApplyResources(this.m_checkBoxTargetFinalConcentrationRequired, "m_checkBoxTargetFinalConcentrationRequired");
			this.m_checkBoxTargetFinalConcentrationRequired.Name = "m_checkBoxTargetFinalConcentrationRequired";
			this.m_checkBoxTargetFinalConcentrationRequired.UseVisualStyleBackColor = true;
			//
			// m_checkBoxTargetQualifierIonsRequired
			//
			resources.ApplyResources(this.m_checkBoxTargetQualifierIonsRequired, "m_checkBoxTargetQualifierIonsRequired");
			this.m_checkBoxTargetQualifierIonsRequired.Name = "m_checkBoxTargetQualifierIonsRequired";
			this.m_checkBoxTargetQualifierIonsRequired.UseVisualStyleBackColor = true;
			//
			// groupBox2
			//
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.tableLayoutPanel2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			//
			// tableLayoutPanel2
			//
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.m_checkBoxHitMatchesQualifierRatios, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_checkBoxHitContainsQuantifierIon, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_checkBoxHitContainsQualifierIons, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			//
			// m_checkBoxHitMatchesQualifierRatios
			//
			resources.ApplyResources(this.m_checkBoxHitMatchesQualifierRatios, "m_checkBoxHitMatchesQualifierRatios");
			this.m_checkBoxHitMatchesQualifierRatios.Name = "m_checkBoxHitMatchesQualifierRatios";
			this.m_checkBoxHitMatchesQualifierRatios.UseVisualStyleBackColor = true;
			//
			// m_checkBoxHitContainsQuantifierIon
			//
			resources.ApplyResources(this.m_checkBoxHitContainsQuantifierIon, "m_checkBoxHitContainsQuantifierIon");
			this.m_checkBoxHitContainsQuantifierIon.Name = "m_checkBoxHitContainsQuantifierIon";
			this.m_checkBoxHitContainsQuantifierIon.UseVisualStyleBackColor = true;
			//
			// m_checkBoxHitContainsQualifierIons
			//
			resources.ApplyResources(this.m_checkBoxHitContainsQualifierIons, "m_checkBoxHitContainsQualifierIons");
			this.m_checkBoxHitContainsQualifierIons.Name = "m_checkBoxHitContainsQualifierIons";
			this.m_checkBoxHitContainsQualifierIons.UseVisualStyleBackColor = true;
			//
			// groupBox3
			//
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.m_checkBoxHitWithinTargetRTWindow);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			//
			// m_checkBoxHitWithinTargetRTWindow
			//
			resources.ApplyResources(this.m_checkBoxHitWithinTargetRTWindow, "m_checkBoxHitWithinTargetRTWindow");
			this.m_checkBoxHitWithinTargetRTWindow.Name = "m_checkBoxHitWithinTargetRTWindow";
			this.m_checkBoxHitWithinTargetRTWindow.UseVisualStyleBackColor = true;
			//
			// groupBox4
			//
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Controls.Add(this.tableLayoutPanel3);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			//
			// tableLayoutPanel3
			//
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.m_checkBoxMatchCASNumber, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.m_checkBoxMatchCompoundName, 0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			//
			// m_checkBoxMatchCASNumber
			//
			resources.ApplyResources(this.m_checkBoxMatchCASNumber, "m_checkBoxMatchCASNumber");
			this.m_checkBoxMatchCASNumber.Name = "m_checkBoxMatchCASNumber";
			this.m_checkBoxMatchCASNumber.UseVisualStyleBackColor = true;
			//
			// m_checkBoxMatchCompoundName
			//
			resources.ApplyResources(this.m_checkBoxMatchCompoundName, "m_checkBoxMatchCompoundName");
			this.m_checkBoxMatchCompoundName.Name = "m_checkBoxMatchCompoundName";
			this.m_checkBoxMatchCompoundName.UseVisualStyleBackColor = true;
			//
			// groupBox5
			//
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Controls.Add(this.label2);
			this.groupBox5.Controls.Add(this.m_textBoxManualResponseFactor);
			this.groupBox5.Controls.Add(this.label1);
			this.groupBox5.Controls.Add(this.m_comboBoxEstimation);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			//
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			//
			// m_textBoxManualResponseFactor
			//
			resources.ApplyResources(this.m_textBoxManualResponseFactor, "m_textBoxManualResponseFactor");
			this.m_textBoxManualResponseFactor.Name = "m_textBoxManualResponseFactor";
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// m_comboBoxEstimation
			//
			resources.ApplyResources(this.m_comboBoxEstimation, "m_comboBoxEstimation");
			this.m_comboBoxEstimation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxEstimation.FormattingEnabled = true;
			this.m_comboBoxEstimation.Name = "m_comboBoxEstimation";
			this.m_comboBoxEstimation.SelectedIndexChanged += new System.EventHandler(this.EstimationComboBox_SelectedIndexChanged);
			//
			// TargetMatchControl
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.MinimumSize = new System.Drawing.Size(337, 376);
			this.Name = "TargetMatchControl";
			resources.ApplyResources(this, "$this");
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox m_checkBoxTargetQualifierIonRatiosRequired;
		private System.Windows.Forms.CheckBox m_checkBoxTargetQualifierIonsRequired;
		private System.Windows.Forms.CheckBox m_checkBoxTargetResponseRequired;
		private System.Windows.Forms.CheckBox m_checkBoxTargetFinalConcentrationRequired;
		private System.Windows.Forms.CheckBox m_checkBoxHitMatchesQualifierRatios;
		private System.Windows.Forms.CheckBox m_checkBoxHitContainsQualifierIons;
		private System.Windows.Forms.CheckBox m_checkBoxHitContainsQuantifierIon;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox m_checkBoxHitWithinTargetRTWindow;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox m_checkBoxMatchCASNumber;
		private System.Windows.Forms.CheckBox m_checkBoxMatchCompoundName;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.ComboBox m_comboBoxEstimation;
		private System.Windows.Forms.TextBox m_textBoxManualResponseFactor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
	}
}
