using System.ComponentModel;
using System.Windows.Forms;

namespace Licensing
{
    partial class FormLicense
    {
        private IContainer components = null;

        private Button btClose;
        private Button btCopy;
        private TextBox tbLicenseFolder;
        private Label label1;
        private LinkLabel llEmailAddress;
        private Button btSelectLicenseFolder;
        private Button btDefaultLicenseFolder;
        private FolderBrowserDialog fbLicenseFolder;
        private Button btExplore;
        private Label lbText;
        private TextBox tbWithLicense;
        private Label lbWithLicense;
        private Label lbWithoutLicense;
        private TextBox tbWithoutLicense;
        private Label lbLicense;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLicense));
           btClose = new Button();
            btCopy = new Button();
            tbLicenseFolder = new TextBox();
            label1 = new Label();
            llEmailAddress = new LinkLabel();
            btSelectLicenseFolder = new Button();
            btDefaultLicenseFolder = new Button();
            fbLicenseFolder = new FolderBrowserDialog();
            lbText = new Label();
            btExplore = new Button();
            tbWithLicense = new TextBox();
            lbWithLicense = new Label();
            lbWithoutLicense = new Label();
            tbWithoutLicense = new TextBox();
            lbLicense = new Label();
            SuspendLayout();
            // 
            // btClose
            // 
            btClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btClose.Location = new System.Drawing.Point(347, 305);
            btClose.Name = "btClose";
            btClose.Size = new System.Drawing.Size(75, 23);
            btClose.TabIndex = 2;
            btClose.Text = "Close";
            btClose.UseVisualStyleBackColor = true;
            btClose.Click += BtCloseClick;
            // 
            // btCopy
            // 
            btCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btCopy.Location = new System.Drawing.Point(266, 305);
            btCopy.Name = "btCopy";
            btCopy.Size = new System.Drawing.Size(75, 23);
            btCopy.TabIndex = 3;
            btCopy.Text = "Copy";
            btCopy.UseVisualStyleBackColor = true;
            btCopy.Click += BtCopyClick;
            // 
            // tbLicenseFolder
            // 
            tbLicenseFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbLicenseFolder.Location = new System.Drawing.Point(12, 32);
            tbLicenseFolder.Name = "tbLicenseFolder";
            tbLicenseFolder.ReadOnly = true;
            tbLicenseFolder.Size = new System.Drawing.Size(277, 20);
            tbLicenseFolder.TabIndex = 4;
            tbLicenseFolder.WordWrap = false;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(410, 20);
            label1.TabIndex = 5;
            label1.Text = "License file folder";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // llEmailAddress
            // 
            llEmailAddress.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            llEmailAddress.Location = new System.Drawing.Point(13, 310);
            llEmailAddress.Name = "llEmailAddress";
            llEmailAddress.Size = new System.Drawing.Size(105, 22);
            llEmailAddress.TabIndex = 6;
            llEmailAddress.TabStop = true;
            llEmailAddress.Text = "info@vendor.example";
            // 
            // btSelectLicenseFolder
            // 
            btSelectLicenseFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btSelectLicenseFolder.Location = new System.Drawing.Point(291, 31);
            btSelectLicenseFolder.Name = "btSelectLicenseFolder";
            btSelectLicenseFolder.Size = new System.Drawing.Size(27, 21);
            btSelectLicenseFolder.TabIndex = 7;
            btSelectLicenseFolder.Text = "...";
            btSelectLicenseFolder.UseVisualStyleBackColor = true;
            btSelectLicenseFolder.Click += BtSelectLicenseFolderClick;
            // 
            // btDefaultLicenseFolder
            // 
            btDefaultLicenseFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btDefaultLicenseFolder.Location = new System.Drawing.Point(317, 31);
            btDefaultLicenseFolder.Name = "btDefaultLicenseFolder";
            btDefaultLicenseFolder.Size = new System.Drawing.Size(53, 21);
            btDefaultLicenseFolder.TabIndex = 9;
            btDefaultLicenseFolder.Text = "Default";
            btDefaultLicenseFolder.UseVisualStyleBackColor = true;
            btDefaultLicenseFolder.Click += BtDefaultLicenseFolderClick;
            // 
            // lbText
            // 
            lbText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lbText.Location = new System.Drawing.Point(12, 55);
            lbText.Name = "lbText";
            lbText.Size = new System.Drawing.Size(410, 20);
            lbText.TabIndex = 11;
            lbText.Text = "Text";
            lbText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbText.Visible = false;
            // 
            // btExplore
            // 
            btExplore.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btExplore.Location = new System.Drawing.Point(369, 31);
            btExplore.Name = "btExplore";
            btExplore.Size = new System.Drawing.Size(53, 21);
            btExplore.TabIndex = 12;
            btExplore.Text = "Explore";
            btExplore.UseVisualStyleBackColor = true;
            btExplore.Click += BtExploreClick;
            // 
            // tbWithLicense
            // 
            tbWithLicense.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            tbWithLicense.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tbWithLicense.Location = new System.Drawing.Point(12, 98);
            tbWithLicense.Multiline = true;
            tbWithLicense.Name = "tbWithLicense";
            tbWithLicense.ReadOnly = true;
            tbWithLicense.ScrollBars = ScrollBars.Vertical;
            tbWithLicense.Size = new System.Drawing.Size(209, 172);
            tbWithLicense.TabIndex = 13;
            tbWithLicense.WordWrap = false;
            // 
            // lbWithLicense
            // 
            lbWithLicense.Location = new System.Drawing.Point(12, 75);
            lbWithLicense.Name = "lbWithLicense";
            lbWithLicense.Size = new System.Drawing.Size(209, 20);
            lbWithLicense.TabIndex = 14;
            lbWithLicense.Text = "Serial numbers with license";
            lbWithLicense.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbWithoutLicense
            // 
            lbWithoutLicense.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbWithoutLicense.Location = new System.Drawing.Point(227, 75);
            lbWithoutLicense.Name = "lbWithoutLicense";
            lbWithoutLicense.Size = new System.Drawing.Size(195, 20);
            lbWithoutLicense.TabIndex = 16;
            lbWithoutLicense.Text = "Serial numbers without license";
            lbWithoutLicense.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbWithoutLicense
            // 
            tbWithoutLicense.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbWithoutLicense.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tbWithoutLicense.Location = new System.Drawing.Point(227, 98);
            tbWithoutLicense.Multiline = true;
            tbWithoutLicense.Name = "tbWithoutLicense";
            tbWithoutLicense.ReadOnly = true;
            tbWithoutLicense.ScrollBars = ScrollBars.Vertical;
            tbWithoutLicense.Size = new System.Drawing.Size(195, 172);
            tbWithoutLicense.TabIndex = 15;
            tbWithoutLicense.WordWrap = false;
            // 
            // lbLicense
            // 
            lbLicense.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lbLicense.Location = new System.Drawing.Point(12, 277);
            lbLicense.Name = "lbLicense";
            lbLicense.Size = new System.Drawing.Size(410, 26);
            lbLicense.TabIndex = 17;
            lbLicense.Text = "Copy the serial numbers and request a license per Email";
            // 
            // FormLicense
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(434, 335);
            Controls.Add(lbLicense);
            Controls.Add(lbWithoutLicense);
            Controls.Add(tbWithoutLicense);
            Controls.Add(lbWithLicense);
            Controls.Add(tbWithLicense);
            Controls.Add(btExplore);
            Controls.Add(lbText);
            Controls.Add(btDefaultLicenseFolder);
            Controls.Add(btSelectLicenseFolder);
            Controls.Add(llEmailAddress);
            Controls.Add(label1);
            Controls.Add(tbLicenseFolder);
            Controls.Add(btCopy);
            Controls.Add(btClose);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(450, 350);
            Name = "FormLicense";
            StartPosition = FormStartPosition.CenterParent;
            Text = "License";
            Activated += LicenseForm_Activated;
            FormClosing += LicenseFormFormClosing;
            FormClosed += LicenseFormFormClosed;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
