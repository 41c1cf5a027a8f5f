/*
 * Two IComponent list types for data binding that a designer container can own.
 * BindingObjectCollection holds zero or more objects, but its BoundObject property treats it as a
 * single-object slot. EnumItemCollection fills itself on construction with one EnumItem per value
 * of the enum type T. In both types, Dispose raises the Disposed event to subscribers; only the
 * binding collection then empties itself.
 */
using System;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// A simple class to hold objects for binding
    /// </summary>
    /// <typeparam name="T">meant for any reference type</typeparam>
    public class BindingObjectCollection<T> : BindingList<T>, IComponent where T : class
    {
        private static string CatVerbose = "[VERBOSE] BindingObject<" + typeof(T).Name + ">";
        private ISite m_site = null;
        private EventHandler m_disposed;

        public BindingObjectCollection() : base()
        {
        }

         /// <summary>
         /// Registering with the container lets the container own this object and dispose it
         /// together with its other components.
         /// </summary>
         public BindingObjectCollection(IContainer container) : this()
         {
             container.Add(this);
         }

        ~BindingObjectCollection()
        {
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer path passes false and does nothing, so handlers are raised and items
        /// cleared only by an explicit Dispose. Handlers run before Clear, so they still see the
        /// items.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_disposed != null)
                    m_disposed(this, EventArgs.Empty);

                this.Clear();
            }
        }
        #endregion

        /// <summary>
        /// Reads as null unless the list holds exactly one item. For example, with three items it
        /// reads null.
        /// </summary>
        public virtual T BoundObject
        {
            get {
                if (1 != this.Count)
                    return null;
                return this[0];
            }
            set
            {
                // Because T is a reference type, this compares references. Setting null on an
                // empty list returns here and adds nothing.
                if (BoundObject == value)
                    return;

                // Every branch leaves exactly one item, and each change raises ListChanged for
                // bound controls. For example, with three items the list is cleared and the value
                // is added, so Count becomes 1.
                switch (this.Count)
                {
                case 0:
                    base.Add(value);
                    break;
                case (1):
                    base[0] = value;
                    break;
                default:
                    this.Clear();
                    base.Add(value);
                    break;
                }
            }
        }



        #region IComponent Members

        public ISite Site
        {
            get
            {
                return m_site;
            }
            set
            {
                m_site = value;
            }
        }

        public event EventHandler Disposed
        {
            add
            {
                m_disposed += value;
            }
            remove
            {
                m_disposed -= value;
            }
        }

        #endregion

        /// <summary>
        /// Public wrapper so outside code can raise ListChanged on the protected base method, for
        /// example after an item changed in place.
        /// </summary>
        public void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);

        }
    }


    /// <summary>
    /// To handle easy databinding of enum values
    /// </summary>
    public class EnumItemCollection<T> : System.Collections.Generic.List<EnumItem<T>>, IComponent
    {
        private ISite m_site = null;
        private EventHandler m_disposed;

        public EnumItemCollection() : base()
        {
            this.InitializeList();
        }

        public EnumItemCollection(IContainer container) : this()
        {
            container.Add(this);
        }

        ~EnumItemCollection()
        {
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_disposed != null)
                    m_disposed(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Adds items in the order Enum.GetValues returns, which is sorted by underlying value. If
        /// T is not an enum type, that call throws.
        /// </summary>
        protected virtual void InitializeList()
        {
            foreach (object enumItem in Enum.GetValues(typeof(T)))
            {
                this.Add(this.CreateItem((T)enumItem));
            }
        }

        protected EnumItem<T> CreateItem(T o)
        {
            return new EnumItem<T>(o);
        }

        #region IComponent Members

        public ISite Site
        {
            get
            {
                return m_site;
            }
            set
            {
                m_site = value;
            }
        }

        public event EventHandler Disposed
        {
            add
            {
                m_disposed += value;
            }
            remove
            {
                m_disposed -= value;
            }
        }

        #endregion

    }
}
