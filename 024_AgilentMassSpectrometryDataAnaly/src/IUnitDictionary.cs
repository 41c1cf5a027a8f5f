using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Maps each DataValueType to the DataUnit it is held in; enumeration yields the pairs, and the
    /// int indexer returns the key at a position.
    /// </summary>
    public interface IUnitDictionary : IEnumerable<KeyValuePair<DataValueType, DataUnit>>
    {
        // Summary:
        //     Gets the number of key/value pairs contained in the System.Collections.IDictionary.
        //
        // Returns:
        //     The number of key/value pairs contained in the System.Collections.IDictionary.
        int Count { get; }
        //
        // Summary:
        //     Adds an element with the provided key and value to the System.Collections.IDictionary
        //     object.
        //
        // Parameters:
        //   dvType:
        //     The key of the element to add.
        //
        //   dvUnit:
        //     The System.Object to use as the value of the element to add.
        //
        // Exceptions:
        //   System.NotSupportedException:
        //     The System.Collections.IDictionary is read-only. -or- The System.Collections.IDictionary
        //     has a fixed size.
        //
        //   System.ArgumentException:
        //     An element with the same key already exists in the System.Collections.IDictionary
        //     object.
        //
        //   System.ArgumentNullException:
        //     key is null.
        void Add(DataValueType dvType, DataUnit dvUnit);
        //
        // Summary:
        //     Determines whether the System.Collections.IDictionary object contains an element
        //     with the specified key.
        //
        // Parameters:
        //   dvType:
        //     The key to locate in the System.Collections.IDictionary object.
        //
        // Returns:
        //     true if the System.Collections.IDictionary contains an element with the key;
        //     otherwise, false.
        //
        // Exceptions:
        //   System.ArgumentNullException:
        //     key is null.
        bool ContainsKey(DataValueType dvType);
        //
        // Summary:
        //     Gets the element with the specified key.
        //
        // Parameters:
        //   dvType:
        //     The key of the element to get or set.
        //
        // Returns:
        //     The element with the specified key.
        //
        // Exceptions:
        //   System.NotSupportedException:
        //     The property is set and the System.Collections.IDictionary is read-only. -or-
        //     The property is set and the System.Collections.IDictionary has a fixed size.
        //
        //   System.ArgumentNullException:
        //     key is null.
        DataUnit this[DataValueType dvType] { get; set; }

        /// <summary>
        /// Returns the key at a position, so 0 to Count - 1 can be walked with no enumerator.
        /// </summary>
        DataValueType this[int index] { get; }

    }
}
