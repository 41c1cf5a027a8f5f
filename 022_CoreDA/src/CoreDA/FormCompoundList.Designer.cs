namespace CoreDA
{
	internal partial class FormCompoundList
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelDenotesISTD;
		private System.Windows.Forms.ListView listViewCompounds;
		private System.Windows.Forms.Button buttonView;
		private System.Windows.Forms.Button buttonInsertAbove;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonHelp;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCompoundList));
			this.labelDenotesISTD = new System.Windows.Forms.Label();
			this.listViewCompounds = new System.Windows.Forms.ListView();
			this.buttonView = new System.Windows.Forms.Button();
			this.buttonInsertAbove = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelDenotesISTD
			// 
			resources.ApplyResources(this.labelDenotesISTD, "labelDenotesISTD");
			this.labelDenotesISTD.Name = "labelDenotesISTD";
			// 
			// listViewCompounds
			// 
			resources.ApplyResources(this.listViewCompounds, "listViewCompounds");
			this.listViewCompounds.Name = "listViewCompounds";
			this.listViewCompounds.UseCompatibleStateImageBehavior = false;
			this.listViewCompounds.View = System.Windows.Forms.View.Details;
			// 
			// buttonView
			// 
			resources.ApplyResources(this.buttonView, "buttonView");
			this.buttonView.Name = "buttonView";
			this.buttonView.UseVisualStyleBackColor = true;
			this.buttonView.Click += new System.EventHandler(this.buttonView_Click);
			// 
			// buttonInsertAbove
			// 
			resources.ApplyResources(this.buttonInsertAbove, "buttonInsertAbove");
			this.buttonInsertAbove.Name = "buttonInsertAbove";
			this.buttonInsertAbove.UseVisualStyleBackColor = true;
			this.buttonInsertAbove.Click += new System.EventHandler(this.buttonInsertAbove_Click);
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonExit
			// 
			this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonExit, "buttonExit");
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// buttonHelp
			// 
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// FormCompoundList
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonExit;
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonInsertAbove);
			this.Controls.Add(this.buttonView);
			this.Controls.Add(this.listViewCompounds);
			this.Controls.Add(this.labelDenotesISTD);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCompoundList";
			this.Load += new System.EventHandler(this.OnInitDialog);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
