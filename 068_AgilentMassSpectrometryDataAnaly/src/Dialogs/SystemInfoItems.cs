/*
 * Gathers version and identity metadata for a file or an assembly into SystemInfoItem records, and
 * holds them in a bindable, sortable list. Each field is taken from FileVersionInfo when one is
 * given; it falls back to the matching assembly attribute only where such an attribute exists, and
 * stays null otherwise. Nullable booleans keep "unknown" apart from false.
 * SystemInfoItemCollection is also an IComponent. It sorts by any property through a
 * descriptor-based comparer, suppresses per-item notifications during a sort and raises one Reset
 * afterwards, and marshals ListChanged events to a synchronization target when that target reports
 * that an invoke is required.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    [Serializable]
    [PermissionSet(SecurityAction.LinkDemand, Name ="FullTrust")]
    public class SystemInfoItem
    {
        /// <summary>
        /// Every field is set only in the constructor and exposed read-only; null means the value
        /// was unavailable from either source.
        /// </summary>
        private string m_name;
        private string m_fileVersion;
        private string m_productName;
        private string m_productVersion;
        private string m_fileDescription;
        private string m_companyName;
        private string m_location;
        private string m_language;
        private string m_comments;
        private string m_internalName;
        private string m_legalCopyright;
        private string m_legalTrademarks;
        private bool? m_isDebug;
        private bool? m_isPatched;
        private bool? m_isPrivateBuild;
        private bool? m_isSpecialBuild;
        private string m_privateBuild;
        private string m_specialBuild;
        private string m_assemblyTitle;
        private string m_assemblyConfiguration;
        private string m_assemblyCulture;
        private string m_guid;
        private bool? m_comVisible;

        /// <summary>
        /// With neither source, every field stays null.
        /// </summary>
        public SystemInfoItem()
            : this(null, null)
        {
        }

        public SystemInfoItem(FileVersionInfo fileVersionInfo) : this(fileVersionInfo, null)
        {
        }

        /// <summary>
        /// For each shared field the file version info wins and the assembly is consulted only when
        /// that info is null. Title, configuration, culture, Guid and ComVisible exist only as
        /// assembly attributes, so they are read from the assembly even when file version info is
        /// given.
        /// </summary>
        public SystemInfoItem(FileVersionInfo fileVersionInfo, Assembly assembly)
        {
            if (fileVersionInfo != null)
            {
                // Keeps just the file name here, while Location below keeps the full path.
                m_name = Path.GetFileName(fileVersionInfo.FileName);
            }
            else if (null != assembly)
            {
                m_name = assembly.GetName().Name;
            }
           
            if (fileVersionInfo != null)
            {
                m_fileVersion = fileVersionInfo.FileVersion;
            }
            else if (null != assembly)
            {
                m_fileVersion = assembly.GetName().Version.ToString();
            }
           
            // A missing attribute leaves the field null rather than empty.
            AssemblyTitleAttribute assemblyTitle = (null != assembly) ? assembly.GetAssemblyAttribute<AssemblyTitleAttribute>() : null;
            m_assemblyTitle = (assemblyTitle != null) ? assemblyTitle.Title : null;

            AssemblyConfigurationAttribute assemblyConfiguration = (null != assembly) ? assembly.GetAssemblyAttribute<AssemblyConfigurationAttribute>() : null;
            m_assemblyConfiguration = (assemblyConfiguration != null) ? assemblyConfiguration.Configuration : null;

            AssemblyCultureAttribute assemblyCulture = (null != assembly) ? assembly.GetAssemblyAttribute<AssemblyCultureAttribute>() : null;
            m_assemblyCulture = (assemblyCulture != null) ? assemblyCulture.Culture : null;

            GuidAttribute guidAttribute = (null != assembly) ? assembly.GetAssemblyAttribute<GuidAttribute>() : null;
            m_guid = (guidAttribute != null) ? guidAttribute.Value : null;

            ComVisibleAttribute comVisible = (null != assembly) ? assembly.GetAssemblyAttribute<ComVisibleAttribute>() : null;
            // The cast to bool? gives the conditional a nullable type, so a missing attribute
            // stays null instead of false.
            m_comVisible = (comVisible != null) ? comVisible.Value : (bool?)null;

            if (fileVersionInfo != null)
            {
                m_productName = fileVersionInfo.ProductName;
            }
            else if (null != assembly)
            {
                AssemblyProductAttribute assemblyProduct = assembly.GetAssemblyAttribute<AssemblyProductAttribute>();
                m_productName = (assemblyProduct != null) ? assemblyProduct.Product : null;
            }

            // Product version, language, comments and internal name have no assembly fallback and
            // stay null when only an assembly is given.
            if (fileVersionInfo != null)
            {
                m_productVersion = fileVersionInfo.ProductVersion;
            }

            if (fileVersionInfo != null)
            {
                m_fileDescription = fileVersionInfo.FileDescription;
            }
            else if (null != assembly)
            {
                AssemblyDescriptionAttribute assemblyDescription = assembly.GetAssemblyAttribute<AssemblyDescriptionAttribute>();
                m_fileDescription = (assemblyDescription != null) ? assemblyDescription.Description : null;
            }

            if (fileVersionInfo != null)
            {
                m_companyName = fileVersionInfo.CompanyName;
            }
            else if (null != assembly)
            {
                AssemblyCompanyAttribute assemblyCompany = assembly.GetAssemblyAttribute<AssemblyCompanyAttribute>();
                m_companyName = (assemblyCompany != null) ? assemblyCompany.Company : null;
            }
            
            // Location is not read for dynamic assemblies, since they have no file on disk, so the
            // field stays null for them.
            if (fileVersionInfo != null)
            {
                m_location = fileVersionInfo.FileName;
            }
            else if (null != assembly && !assembly.IsDynamic)
            {
                m_location = assembly.Location;
            }
         
            if (fileVersionInfo != null)
            {
                m_language = fileVersionInfo.Language;
            }

            if (fileVersionInfo != null)
            {
                m_comments = fileVersionInfo.Comments;
            }

            if (fileVersionInfo != null)
            {
                m_internalName = fileVersionInfo.InternalName;
            }

            if (fileVersionInfo != null)
            {
                m_legalCopyright = fileVersionInfo.LegalCopyright;
            }
            else if (null != assembly)
            {
                AssemblyCopyrightAttribute assemblyCopyright = assembly.GetAssemblyAttribute<AssemblyCopyrightAttribute>();
                m_legalCopyright = (assemblyCopyright != null) ? assemblyCopyright.Copyright : null;
            }

            if (fileVersionInfo != null)
            {
                m_legalTrademarks = fileVersionInfo.LegalTrademarks;
            }
            else if (null != assembly)
            {
                AssemblyTrademarkAttribute assemblyTrademark = assembly.GetAssemblyAttribute<AssemblyTrademarkAttribute>();
                m_legalTrademarks = (assemblyTrademark != null) ? assemblyTrademark.Trademark : null;
            }
            
            // These flags are file-version-only; null here means unknown, not false.
            m_isDebug = (fileVersionInfo != null) ? (bool?)fileVersionInfo.IsDebug : null;
            m_isPatched = (fileVersionInfo != null) ? (bool?)fileVersionInfo.IsPatched : null;
            m_isPrivateBuild = (fileVersionInfo != null) ? (bool?)fileVersionInfo.IsPrivateBuild : null;
            m_isSpecialBuild = (fileVersionInfo != null) ? (bool?)fileVersionInfo.IsSpecialBuild : null;
            
            m_privateBuild = (fileVersionInfo != null) ? fileVersionInfo.PrivateBuild : null;
            m_specialBuild = (fileVersionInfo != null) ? fileVersionInfo.SpecialBuild : null;
        }

        #region Properties
        public string Name
        {
            get { return m_name; }
        }

        public string FileVersion
        {
            get { return m_fileVersion; }
        }

        public string ProductName
        {
            get { return m_productName; }
        }

        public string ProductVersion
        {
            get { return m_productVersion; }
        }

        public string FileDescription
        {
            get { return m_fileDescription; }
        }

        public string CompanyName
        {
            get { return m_companyName; }
        }

        public string Location
        {
            get { return m_location; }
        }

        public string Language
        {
            get { return m_language; }
        }

        public string Comments
        {
            get { return m_comments; }
        }

        public string InternalName
        {
            get { return m_internalName; }
        }

        public string LegalCopyright
        {
            get { return m_legalCopyright; }
        }

        public string LegalTrademarks
        {
            get { return m_legalTrademarks; }
        }

        public bool? IsDebug
        {
            get { return m_isDebug; }
        }

        public bool? IsPatched
        {
            get { return m_isPatched; }
        }

        public bool? IsPrivateBuild
        {
            get { return m_isPrivateBuild; }
        }

        public bool? IsSpecialBuild
        {
            get { return m_isSpecialBuild; }
        }

        public string PrivateBuild
        {
            get { return m_privateBuild; }
        }

        public string SpecialBuild
        {
            get { return m_specialBuild; }
        }

        public string AssemblyTitle
        {
            get { return m_assemblyTitle; }
        }

        public string AssemblyConfiguration
        {
            get { return m_assemblyConfiguration; }
        }

        public string AssemblyCulture
        {
            get { return m_assemblyCulture; }
        }

        public string Guid
        {
            get { return m_guid; }
        }

        public bool? ComVisible
        {
            get { return m_comVisible; }
        }
        #endregion
    }

    /// <summary>
    /// A BindingList of items that can also be placed in a designer container, sorted from bound
    /// grids and read from other threads.
    /// </summary>
    public sealed class SystemInfoItemCollection : BindingList<SystemInfoItem>, IComponent
    {
        /// <summary>
        /// The site and the Disposed handler back IComponent; m_comparer being non-null is the
        /// whole sorted state; m_suppressListChanged silences notifications while a sort writes
        /// items back.
        /// </summary>
        private ISite m_site;
        private EventHandler m_disposed;
        private ISynchronizeInvoke m_syncInvoke;
        private Comparer m_comparer;
        private bool m_suppressListChanged;

        public SystemInfoItemCollection()
        {
        }

        /// <summary>
        /// Registering with the container means disposing the container disposes this list.
        /// </summary>
        public SystemInfoItemCollection(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        #region IDisposable Interface
        /// <summary>
        /// Raises Disposed to subscribers, then drops the sync target and the sort state; the items
        /// themselves remain in the list.
        /// </summary>
        public void Dispose()
        {
            if (m_disposed != null)
            {
                m_disposed(this, EventArgs.Empty);
            }
            m_syncInvoke = null;
            m_comparer = null;
            GC.SuppressFinalize(this);
        }
        #endregion
        
        #region Properies
        public ISynchronizeInvoke SynchronizeInvoke
        {
            get { return m_syncInvoke; }
            set { m_syncInvoke = value; }
        }
        #endregion

        #region IComponent Interface
        ISite IComponent.Site
        {
            get { return m_site; }
            set { m_site = value; }
        }

        event EventHandler IComponent.Disposed
        {
            add { m_disposed += value; }
            remove { m_disposed -= value; }
        }
        #endregion

        #region BindingList Overrides
        /// <summary>
        /// Sorts a copy under SyncRoot, then writes it back through SetItem while notifications are
        /// suppressed, so a three-item list raises no per-item changes and only the single Reset at
        /// the end, raised outside the lock.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop,
                                              ListSortDirection direction)
        {
            m_comparer = new Comparer(prop, direction);
            lock (((ICollection)this).SyncRoot)
            {
                List<SystemInfoItem> items = 
                    new List<SystemInfoItem>(this);
                items.Sort(m_comparer);

                m_suppressListChanged = true;
                
                for (int i = 0; i < items.Count; i++)
                {
                    this.SetItem(i, items[i]);
                }

                m_suppressListChanged = false;
            }
            
            // ListChangedType.Reset will cause DataGridView to refresh layout
            // appropriate based on the last sort direction type.
            OnListChanged(new ListChangedEventArgs(
                ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Clearing the comparer ends the sorted state but does not restore the earlier item order.
        /// </summary>
        protected override void RemoveSortCore()
        {
            m_comparer = null;
        }

        protected override bool IsSortedCore 
        { 
            get { return m_comparer != null; } 
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get 
            { 
                if (m_comparer == null)
                    return null;

                return m_comparer.Property; 
            }
        }

        /// <summary>
        /// Reports Ascending when the list is not sorted.
        /// </summary>
        protected override ListSortDirection SortDirectionCore
        {
            get 
            { 
                if (m_comparer == null)
                    return ListSortDirection.Ascending;
                                
                return m_comparer.Direction; 
            }
        }
        #endregion

        #region BindingList Support

        /// <summary>
        /// Every notification passes through here. While a sort is writing back, events are
        /// dropped, not queued. When the sync target needs an invoke, the event is raised through
        /// Invoke, which blocks the caller until the target's thread has handled it.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (m_suppressListChanged)
                return;

            if (m_syncInvoke != null && m_syncInvoke.InvokeRequired)
            {
                ListChangedEventHandler eh = new ListChangedEventHandler(OnSyncListChanged);
                m_syncInvoke.Invoke(eh, new object[] { this, e });
                return;
            }

            base.OnListChanged(e);
        }

        /// <summary>
        /// Calls the base class directly, so the suppression and invoke checks in the override are
        /// not repeated on the target thread.
        /// </summary>
        private void OnSyncListChanged(object sender, ListChangedEventArgs e)
        {
            base.OnListChanged(e);
        }

        #endregion
        
        #region Comparer Class

        /// <summary>
        /// Orders items by the value that the property descriptor reads from each item.
        /// </summary>
        class Comparer : IComparer<SystemInfoItem>
        {
            private PropertyDescriptor m_property;
            private ListSortDirection m_dir;
            
            public Comparer(PropertyDescriptor desc, ListSortDirection dir)
            {
                m_property = desc;
                m_dir = dir;
            }

            public ListSortDirection Direction
            {
                get { return m_dir; }
            }

            public PropertyDescriptor Property
            {
                get { return m_property; }
            }
            
            int IComparer<SystemInfoItem>.Compare(SystemInfoItem x, SystemInfoItem y)
            {
                object xValue = m_property.GetValue(x);
                object yValue = m_property.GetValue(y);

                int retVal = 0;
                // A null x sorts before any non-null y, and two nulls are equal.
                if (xValue == null)
                {
                    if (yValue != null)
                        retVal = -1;
                }
                else
                {
                    // A non-null value must implement IComparable; for strings a non-null x
                    // compared with a null y gives a positive result, so nulls still sort first in
                    // ascending order.
                    retVal = ((IComparable)xValue).CompareTo(yValue);
                }

                // Descending just negates the result: "a" against "b" gives -1 ascending and 1
                // descending, and equal values stay 0.
                if (ListSortDirection.Descending == m_dir)
                    retVal = -retVal;

                return retVal;
            }
        }
        #endregion
    }
}
