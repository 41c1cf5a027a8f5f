using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppSettingsCore;
using BrilaTro.Extensions;
using BrilaTro.Grid;
using BrilaTro.Utils;

namespace BrilaTro
{
    /// <summary>
    /// Restores its bounds and grid layouts on load and saves them on deactivate or close, per
    /// screen setup and per form type.
    /// </summary>
    public class FormWithSettings:Form
    {
        private readonly bool _saveOnDeactivate;
        private readonly bool _saveOnClose;
        /// <summary>
        /// Only this constructor registers the form in FormList; forms built through the
        /// two-argument constructor are left out.
        /// </summary>
        public FormWithSettings():this(true,false)
        {
            FormList.Add(this);
        }
        public FormWithSettings(bool saveOnDeactivate=true,bool saveOnClose = false)
        {
            _saveOnDeactivate = saveOnDeactivate;
            _saveOnClose = saveOnClose;
        }

        public static void SaveAllOpenFormsSettings()
        {
            // Closed forms are removed in OnClosed, but disposed ones can linger if a form was
            // disposed without closing.
            foreach (FormWithSettings form in FormList.Where(f=>!f.IsDisposed))
            {
                form.SaveFormWithSettings();
            }
        }
        protected static void LoadAllOpenFormsGridSettings()
        {
            foreach (FormWithSettings form in FormList.Where(f=>!f.IsDisposed))
            {
                form.LoadGridSettings();
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            LoadFormWithSettings();
            base.OnLoad(e);
        }

        public void LoadFormWithSettings()
        {
            // The designer runs OnLoad too, so settings must not be read or applied there.
            if (Designing.IsInDesignMode)
            {
                return;
            }
            // Fix the position of the window if it isn't on a desktop
            this.EnsureOnDesktop(GenericAppSettings.Instance.UserSettings.FormRectangles.Get(TotalScreenPixels,GetType()));
            LoadGridSettings();
            // Saving is blocked until this point, so an early deactivate cannot overwrite stored
            // settings with defaults.
            _settingsLoaded = true;
        }

        public void LoadGridSettings()
        {
            if (Designing.IsInDesignMode)
            {
                return;
            }
            foreach (Grid.Grid grid in GetAllGridControls(this))
            {
                var g=GenericAppSettings.Instance.CurrentMethodSettings.Grids.Get(GridName(grid));
                if (g != null)
                {
                    // Frozen counts are set after the layout text so the restored layout cannot
                    // reset them.
                    grid.RestoreLayoutFromText(g.Layout);
                    grid.FrozenArea.ColCount = g.Frozen.Width;
                    grid.FrozenArea.RowCount = g.Frozen.Height;
                }
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            if (_saveOnDeactivate)
            {
                SaveFormWithSettings();
            }
            base.OnDeactivate(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            if (_saveOnClose)
            {
                SaveFormWithSettings();
            }
            // Removing here keeps closed forms out of the save, load and invalidate loops.
            FormList.Remove(this);
            base.OnClosed(e);
        }

        /// <summary>
        /// Like TotalScreenPixels, but only gathered at launch, before the user can change anything
        ///
        /// Used to create the correct form rectangle, but we don't want to create a new one any time the user changes his screen resolutoin
        /// </summary>
        public static int TotalScreenPixelsAtLaunch=TotalScreenPixels;

        /// <summary>Used to differentiate between "I'm opening the settings file to configure it" and "I'm using the settings file to open my forms"</summary>
        private bool _settingsLoaded;

        /// <summary>
        /// 'Monitor resolution' setting. As the sum of all screen pixels available (width*height)
        /// </summary>
        public static int TotalScreenPixels => Screen.AllScreens.Sum(s => s.Bounds.Height*s.Bounds.Width);
        public virtual void SaveFormWithSettings()
        {
            if (!_settingsLoaded)
                return;

            // Bounds from a resolution changed mid-session would be stored under the launch key,
            // so position saving is skipped then; grids still save.
            if (TotalScreenPixelsAtLaunch == TotalScreenPixels)
            {
                GenericAppSettings.Instance.UserSettings.FormRectangles.Set(TotalScreenPixels,GetType(), this.SaveBounds());
            }

            SaveGridSettings();
            GenericAppSettings.Instance.Save();

        }

        private void SaveGridSettings()
        {
            foreach (var grid in GetAllGridControls(this))
            {
                SaveGridSettings(grid);
            }
        }
        public void SaveGridSettings(Grid.Grid grid)
        {
            var h = new GridInfo
            {
                    Name=GridName(grid),
                    Layout = grid.LayoutObject.Text,
                    Frozen = new Size(grid.FrozenArea.ColCount,grid.FrozenArea.RowCount)
            };
            GenericAppSettings.Instance.CurrentMethodSettings.Grids.Set(h);
        }

        /// <summary>
        /// Type-qualified, so grids with the same control name in different forms don't share
        /// settings.
        /// </summary>
        string GridName(Grid.Grid grid)
        {
            return $"{GetType()}.{grid.Name}";
        }
        List<Grid.Grid> GetAllGridControls(Control container)
        {
            var l=new List<Grid.Grid>();
            // Recurses first, so nested grids come before their parent's direct grid in the list.
            foreach (var y in container.Controls)
            {
                var q = (Control) y;
                l.AddRange(GetAllGridControls(q));
                var gridControl = q as Grid.Grid;
                if (gridControl != null) l.Add(gridControl);
            }

            return l;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormWithSettings
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FormWithSettings";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// List of all instantiated and non-disposed FormWithSettings
        /// </summary>
        static List<FormWithSettings> FormList=new List<FormWithSettings>();

        /// <summary>
        /// Called when a parameter in the menu changes, etc.
        /// </summary>
        protected static void InvalidateAllOpenForms()
        {
            foreach (var form in FormList)
            {
                if (form == null) continue;
                if (form.IsDisposed) continue;
                form.Invalidate(true);
            }
        }
    }
}
