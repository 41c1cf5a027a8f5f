/*
 * Records where one object sits in a document tree: its parent, the property that holds it, or the
 * list that contains it. The constructor captures that location and RemoveObjectInstance uses it
 * to detach the object. A list element is removed from its list. Any other object is cut loose by
 * setting the parent's property to null.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    using System.Collections;
    using System.Reflection;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    /// <summary>
    /// Implementation of the document index to instance lookup table
    /// </summary>
    internal sealed class DocumentIndexObjectInfo
    {
        #region constructor

        internal DocumentIndexObjectInfo(IObjectBaseType instance, object parentInstance,
            PropertyInfo declaringProperty, bool isListElement, IList containingList)
        {
            this.Instance = instance;
            this.ParentInstance = parentInstance;
            // ParentType stays null when no parent is given.
            this.ParentType = parentInstance != null ? parentInstance.GetType() : null;
            this.DeclaringProperty = declaringProperty;
            this.IsListElement = isListElement;
            // A null list leaves ContainingList at null, so the list branch of
            // RemoveObjectInstance depends on a list having been passed for list elements.
            if (containingList != null)
            {
                this.ContainingList = containingList;
            }
        }
        #endregion
        internal IObjectBaseType Instance { get; private set; }

        internal object ParentInstance { get; private set; }

        internal System.Type ParentType { get; private set; }

        internal PropertyInfo DeclaringProperty { get; private set; }

        internal bool IsListElement { get; private set; }

        internal IList ContainingList { get; private set; }

        internal void RemoveObjectInstance()
        {
            if (this.IsListElement)
            {
                // Only the list loses the element; Instance keeps pointing at it.
                this.ContainingList.Remove(this.Instance);
            }
            else
            {
                this.Instance = null;

                this.DeclaringProperty.SetValue(this.ParentInstance, null);
            }
        }
    }
}
