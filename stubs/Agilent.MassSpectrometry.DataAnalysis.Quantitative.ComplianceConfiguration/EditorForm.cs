// Stands in for the compliance configuration editor form: the logon, lock and audit-trail settings, the roles, and
// one row per command (group, roles, user validation, reason), loaded, reset and saved through the provider's
// IComplianceConfigurationEdit.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    public class EditorForm : Form
    {
        private readonly IComplianceConfigurationEdit m_edit;
        private Compliance.ComplianceConfiguration m_config;
        private readonly DataTable m_commands = new DataTable("Commands");

        private readonly CheckBox m_logonRequired = new CheckBox { Text = "Logon required", AutoSize = true };
        private readonly CheckBox m_alwaysAuditTrail = new CheckBox { Text = "Always audit trail", AutoSize = true };
        private readonly CheckBox m_lockApplication = new CheckBox { Text = "Lock application after (minutes)", AutoSize = true };
        private readonly NumericUpDown m_lockInterval = new NumericUpDown { Minimum = 0, Maximum = 1440, Width = 60 };
        private readonly TextBox m_redirect = new TextBox { Width = 300 };
        private readonly TextBox m_roles = new TextBox { Width = 300 };
        private readonly DataGridView m_grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };

        public EditorForm(ICompliance compliance)
        {
            IComplianceUI ui = compliance.GetUI<IComplianceUI>();
            m_edit = ui.CreateComplianceConfigurationEdit();

            Text = "Compliance Configuration";
            ClientSize = new Size(760, 520);

            m_commands.Columns.Add("Group", typeof(string)).ReadOnly = true;
            m_commands.Columns.Add("Command", typeof(string)).ReadOnly = true;
            m_commands.Columns.Add("Roles", typeof(string));
            m_commands.Columns.Add("RequireUserValidation", typeof(bool));
            m_commands.Columns.Add("RequireReason", typeof(bool));
            m_grid.DataSource = m_commands;

            var settings = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 96, FlowDirection = FlowDirection.LeftToRight, WrapContents = true };
            settings.Controls.AddRange(new Control[] { m_logonRequired, m_alwaysAuditTrail, m_lockApplication, m_lockInterval,
                new Label { Text = "Redirect:", AutoSize = true }, m_redirect,
                new Label { Text = "Roles (comma separated):", AutoSize = true }, m_roles });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            var save = new Button { Text = "Save" };
            var reset = new Button { Text = "Reset to Default", AutoSize = true };
            close.Click += (s, e) => Close();
            save.Click += (s, e) => SaveConfiguration();
            reset.Click += (s, e) => Show(m_edit.ResetToDefault());
            buttons.Controls.AddRange(new Control[] { close, save, reset });

            Controls.Add(m_grid);
            Controls.Add(settings);
            Controls.Add(buttons);
            CancelButton = close;

            m_logonRequired.Enabled = m_edit.CanConfigureLogonRequired;
            m_alwaysAuditTrail.Enabled = m_edit.CanConfigureAlwaysAuditTrail;
            m_redirect.Enabled = m_edit.CanConfigureRedirect;
            m_roles.ReadOnly = !m_edit.CanEditRoles;

            Show(m_edit.Load());
        }

        /// <summary>The configuration as edited in the form.</summary>
        public Compliance.ComplianceConfiguration Configuration
        {
            get
            {
                m_grid.EndEdit();
                m_config.LogonRequired = m_logonRequired.Checked;
                m_config.AlwaysAuditTrail = m_alwaysAuditTrail.Checked;
                m_config.LockApplication = m_lockApplication.Checked;
                m_config.LockApplicationInterval = (int)m_lockInterval.Value;
                m_config.Redirect = m_redirect.Text;
                m_config.Roles = SplitRoles(m_roles.Text).Select(r => m_edit.PreprocessNewRoleName(r)).ToArray();
                int row = 0;
                foreach (CommandGroup group in m_config.Groups ?? new CommandGroup[0])
                {
                    foreach (Command command in group.Commands ?? new Command[0])
                    {
                        DataRow r = m_commands.Rows[row++];
                        string roles = r["Roles"] as string;
                        command.Roles = roles == null ? null : SplitRoles(roles);
                        command.RequireUserValidation = (bool)r["RequireUserValidation"];
                        command.RequireReason = (bool)r["RequireReason"];
                    }
                }
                return m_config;
            }
        }

        private void Show(Compliance.ComplianceConfiguration config)
        {
            m_config = config;
            m_logonRequired.Checked = config.LogonRequired;
            m_alwaysAuditTrail.Checked = config.AlwaysAuditTrail;
            m_lockApplication.Checked = config.LockApplication;
            m_lockInterval.Value = Math.Max(m_lockInterval.Minimum, Math.Min(m_lockInterval.Maximum, config.LockApplicationInterval));
            m_redirect.Text = config.Redirect ?? string.Empty;
            m_roles.Text = string.Join(", ", config.Roles ?? new string[0]);
            m_commands.Rows.Clear();
            foreach (CommandGroup group in config.Groups ?? new CommandGroup[0])
            {
                foreach (Command command in group.Commands ?? new Command[0])
                {
                    m_commands.Rows.Add(group.Name, command.Name, command.Roles == null ? null : string.Join(", ", command.Roles),
                        command.RequireUserValidation, command.RequireReason);
                }
            }
        }

        private void SaveConfiguration()
        {
            try
            {
                m_edit.Save(Configuration);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static string[] SplitRoles(string text)
        {
            return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim()).Where(r => r.Length > 0).ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_edit.Dispose();
            base.Dispose(disposing);
        }
    }
}
