namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Properties;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
  using Agilent.CyvaVik.Framework.Diagnostics;
  using System.Xml;

  /// <summary>
  /// Contains methods that allow to use extension on the <see cref="IGenericVersionedObjectType"/> interface.
  /// </summary>
  public static class ExtensionsIGenericVersionedObjectType
  {
    /// <summary>
    /// Adds or updates the custom field.
    /// </summary>
    /// <param name="genericVersionedObject">The object on which the method is invoked.</param>
    /// <param name="customField">The custom field that should be added.</param>
    /// <param name="userName">Name of the user.</param>
    /// <exception cref="System.ArgumentNullException">
    /// genericVersionedObject is null
    /// -or-
    /// customField is null
    /// </exception>
    /// <exception cref="System.ArgumentException">The custom field has an invalid type - only extended custom field and custom fields are allowed.</exception>
    public static void AddOrUpdateCustomField(this IGenericVersionedObjectType genericVersionedObject, ICustomFieldType customField, string userName)
    {
      if (genericVersionedObject == null)
      {
        throw new ArgumentNullException("genericVersionedObject");
      }

      if (customField == null)
      {
        var e = new ArgumentNullException("customField");
        Trace.Log.Exception(e);
        throw e;
      }

      if (customField.Items != null)
      {
        // Items may hold only XmlElement, CustomFieldValueType or CustomFieldType; any other item
        // rejects the whole field before the object is changed.
        if (customField.Items.Any(item => !(item is XmlElement) && !(item is CustomFieldValueType) && !(item is CustomFieldType)))
        {
          var e = new ArgumentException(Resources.Error_CustomFieldItemTypeNotSupported);
          Trace.Log.Exception(e);
          throw e;
        }
      }

      // A null list is replaced by a new single-entry list, so this branch does no name matching.
      if (genericVersionedObject.ComplexCustomFields == null)
      {
        // The cast yields null when the field implements ICustomFieldType without being a
        // CustomFieldType, and that null entry is stored as it is.
        genericVersionedObject.ComplexCustomFields = new List<CustomFieldType> { customField as CustomFieldType };
      }
      else
      {
        // Removing every entry with the same name before adding keeps at most one field per name;
        // matching is case-sensitive and throws if a stored entry has a null Name.
        genericVersionedObject.ComplexCustomFields.RemoveAll(c => c.Name.Equals(customField.Name));
        genericVersionedObject.ComplexCustomFields.Add(customField as CustomFieldType);
      }

      // Every add or update stamps the modification info, even when the new field equals the old
      // one.
      UpdateObjectInfo(genericVersionedObject, userName);
    }

    /// <summary>
    /// Removes the custom field.
    /// </summary>
    /// <param name="genericVersionedObject">The object on which the method is invoked.</param>
    /// <param name="name">The name of the custom field.</param>
    /// <param name="userName">Name of the user.</param>
    /// <exception cref="System.ArgumentNullException">genericVersionedObject is null</exception>
    public static void RemoveCustomField(this IGenericVersionedObjectType genericVersionedObject, string name, string userName)
    {
      if (genericVersionedObject == null)
      {
        throw new ArgumentNullException("genericVersionedObject");
      }

      // With no complex field list there is nothing to remove, and the modification info is then
      // left untouched.
      if (genericVersionedObject.ComplexCustomFields != null)
      {
        genericVersionedObject.ComplexCustomFields.RemoveAll(c => c.Name.Equals(name));
        UpdateObjectInfo(genericVersionedObject, userName);
      }
    }

    /// <summary>
    /// Clears the custom fields.
    /// </summary>
    /// <param name="genericVersionedObject">The object on which the method is invoked.</param>
    /// <param name="userName">Name of the user.</param>
    /// <exception cref="System.ArgumentNullException">genericVersionedObject is null</exception>
    public static void ClearCustomFields(this IGenericVersionedObjectType genericVersionedObject, string userName)
    {
      if (genericVersionedObject == null)
      {
        throw new ArgumentNullException("genericVersionedObject");
      }

      // Null rather than an empty list, so later adds create a fresh list and reads see no list at
      // all.
      genericVersionedObject.ComplexCustomFields = null;
      UpdateObjectInfo(genericVersionedObject, userName);
    }

    /// <summary>
    /// Gets custom fields by name.
    /// </summary>
    /// <param name="genericVersionedObject">The object on which the method is invoked.</param>
    /// <param name="name">The name of the custom field.</param>
    /// <returns>IEnumerable&lt;ICustomFieldType&gt;.</returns>
    /// <exception cref="System.ArgumentNullException">genericVersionedObject is null</exception>
    public static IEnumerable<ICustomFieldType> GetCustomFields(this IGenericVersionedObjectType genericVersionedObject, string name)
    {
      if (genericVersionedObject == null)
      {
        throw new ArgumentNullException("genericVersionedObject");
      }

      if (genericVersionedObject.ComplexCustomFields == null)
      {
        // Returns null, not an empty sequence, when no list exists; callers must check before
        // enumerating.
        return default(IEnumerable<ICustomFieldType>);
      }

      // Deferred query: it reflects later changes to the list and compares names case-sensitively,
      // unlike the simple field lookup.
      return genericVersionedObject.ComplexCustomFields.Where(c => c.Name.Equals(name));
    }

    /// <summary>
    /// Updates the object information, the last modified date and the last modifed by user.
    /// </summary>
    /// <param name="genericVersionedObject">The object on which the method is invoked.</param>
    /// <param name="userName">Name of the user.</param>
    /// <exception cref="System.ArgumentNullException">genericVersionedObject is null</exception>
    public static void UpdateObjectInfo(this IGenericVersionedObjectType genericVersionedObject, string userName)
    {
      if (genericVersionedObject == null)
      {
        throw new ArgumentNullException("genericVersionedObject");
      }

      if (genericVersionedObject.Info == null)
      {
        // Creates the info block on first modification so the fields below always have a target.
        genericVersionedObject.Info = ObjectFactory.CreateObjectInfo();
      }

      // Local time, not UTC, is stored.
      genericVersionedObject.Info.LastModifiedDate = DateTime.Now;
      // The Specified flag has to be set or the date is treated as absent.
      genericVersionedObject.Info.LastModifiedDateSpecified = true;
      genericVersionedObject.Info.LastModifiedBy = new UserLinkType { Item = userName };
    }

    /// <summary>
    /// Gets the value of the simple custom field with the specified name.
    /// </summary>
    /// <param name="genericVersionedObject">The object on which the method is invoked.</param>
    /// <param name="name">The custom field name.</param>
    /// <returns>The custom field value.</returns>
    /// <exception cref="System.ArgumentNullException">genericVersionedObject is null</exception>
    public static string GetValueOfSimpleCustomField(this IGenericVersionedObjectType genericVersionedObject, string name)
    {
      if (genericVersionedObject == null)
      {
        throw new ArgumentNullException("genericVersionedObject");
      }

      if (genericVersionedObject.SimpleCustomFields != null)
      {
        // Slots are checked in order 01 to 10 and the first case-insensitive name match wins, so a
        // duplicate name in a later slot is never returned.
        if (genericVersionedObject.SimpleCustomFields.CustomField01 != null && genericVersionedObject.SimpleCustomFields.CustomField01.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField01.Value;
        }
        else if (genericVersionedObject.SimpleCustomFields.CustomField02 != null && genericVersionedObject.SimpleCustomFields.CustomField02.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField02.Value;
        }
        else if (genericVersionedObject.SimpleCustomFields.CustomField03 != null && genericVersionedObject.SimpleCustomFields.CustomField03.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField03.Value;
        }
        else if (genericVersionedObject.SimpleCustomFields.CustomField04 != null && genericVersionedObject.SimpleCustomFields.CustomField04.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField04.Value;
        }
        else if (genericVersionedObject.SimpleCustomFields.CustomField05 != null && genericVersionedObject.SimpleCustomFields.CustomField05.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField05.Value;
        }
        else if (genericVersionedObject.SimpleCustomFields.CustomField06 != null && genericVersionedObject.SimpleCustomFields.CustomField06.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField06.Value;
        }
        else if (genericVersionedObject.SimpleCustomFields.CustomField07 != null && genericVersionedObject.SimpleCustomFields.CustomField07.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField07.Value;
        }
        else if (genericVersionedObject.SimpleCustomFields.CustomField08 != null && genericVersionedObject.SimpleCustomFields.CustomField08.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField08.Value;
        }
        else if (genericVersionedObject.SimpleCustomFields.CustomField09 != null && genericVersionedObject.SimpleCustomFields.CustomField09.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField09.Value;
        }
        else if (genericVersionedObject.SimpleCustomFields.CustomField10 != null && genericVersionedObject.SimpleCustomFields.CustomField10.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
        {
          return genericVersionedObject.SimpleCustomFields.CustomField10.Value;
        }
      }

      // An empty string covers both no match and no simple fields, so it cannot be told apart from
      // a stored empty value.
      return string.Empty;
    }
  }
}
