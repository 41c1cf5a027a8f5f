namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Threading;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities;

    /// <summary>
    /// Defines extension methods for IObjectRoot interface.    
    /// </summary>
    public static class ObjectRootExtensions
    {
        /// <summary>
        /// Clones the IObject using reflection.
        /// </summary>
        /// <param name="sourceObj">The object to be cloned.</param>
        /// <param name="useParallelCloning">Parallel mode of cloning indicator </param>
        /// <param name="cancellationToken">Optional cancellation token.</param>
        /// <returns>The cloned object.</returns>
        public static object Clone(this IObjectRoot sourceObj, bool useParallelCloning = false, CancellationToken cancellationToken = default (CancellationToken))
        {
            // A new cloner is created on each call, so no state is shared between calls.
            var objectCloner = new ObjectCloner();
            return objectCloner.Clone(sourceObj, useParallelCloning, cancellationToken);
        }

        /// <summary>
        /// Clones the domain object with the help of serialization or optionally uses a temporary file instead of allocating large chunks of memory.
        /// </summary>
        /// <typeparam name="T">The underlying type of the domain object.</typeparam>
        /// <param name="source">The object which should be cloned.</param>
        /// <param name="useTempFile">if set to <c>true</c> a temporary file is used instead of a memory stream for cloning the object.</param>
        /// <returns>A clone of the specified source object.</returns>
        public static T CloneBySerialization<T>(this T source, bool useTempFile = false)
            where T : class, IObjectRoot
        {
            if (source == null)
            {
                return null;
            }

            T clone;

            // The temporary file holds the whole serialized object, so very large objects need no
            // large memory buffer.
            string tempPath = null;

            Stream stream;
            if (useTempFile)
            {
                tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                // OpenOrCreate on a random name normally creates a new file.
                stream = File.Open(tempPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            }
            else
            {
                stream = new MemoryStream();
            }
            
            using (stream)
            {
                // Uses the runtime type, so derived types are serialized completely; the type must
                // support XmlSerializer.
                var serializer = new XmlSerializer(source.GetType());
                serializer.Serialize(stream, source);
                // The stream is rewound so it can be read back from the start for deserialization.
                stream.Position = 0;

                clone = (T)serializer.Deserialize(stream);
            }

            // The file is deleted only after a successful run; if serialization throws, the
            // temporary file stays on disk.
            if (useTempFile && !string.IsNullOrEmpty(tempPath) && File.Exists(tempPath))
            {
                File.Delete(tempPath);
            }

            return clone;
        }

        /// <summary>
        /// Compares this instance to another one.
        /// </summary>
        /// <param name="source">The source object.</param>
        /// <param name="target">The target object.</param>
        /// <param name="ignoreIdProperties">if set to <c>true</c> property "Id" is ignored.</param>
        /// <returns>True if there is no difference between the objects</returns>
        public static bool Compare(this IObjectRoot source, IObjectRoot target, bool ignoreIdProperties)
        {
            // Reports at most one difference, so the comparison ends at the first mismatch.
            var comparer = CreateComparer(ignoreIdProperties, 1);
            return comparer.Compare(source, target);
        }

        /// <summary>
        /// Compares this instance to another one.
        /// </summary>
        /// <param name="source">The source object.</param>
        /// <param name="target">The target object.</param>
        /// <param name="ignoreIdProperties">if set to <c>true</c> property "Id" is ignored.</param> 
        /// <param name="comparisonResults">The comparison results.</param>
        /// <returns>True if there is no difference between the objects</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#", Justification = "Additional results should be accesible through out param.")]
        public static bool Compare(this IObjectRoot source, IObjectRoot target, bool ignoreIdProperties, out string comparisonResults)
        {
            var comparer = CreateComparer(ignoreIdProperties, 1);
            var result = comparer.Compare(source, target);
            comparisonResults = comparer.DifferencesString;

            return result;
        }

        /// <summary>
        /// Compares this instance to another one.
        /// </summary>
        /// <param name="source">The source object.</param>
        /// <param name="target">The target object.</param>
        /// <param name="ignoreIdProperties">if set to <c>true</c> property "Id" is ignored.</param>
        /// <param name="maxDiffCount">Maximum count of differences to enlist</param>
        /// <param name="comparisonResults">The comparison results.</param>
        /// <returns>True if there is no difference between the objects</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#", Justification = "Additional results should be accesible through out param.")]
        public static bool Compare(this IObjectRoot source, IObjectRoot target, bool ignoreIdProperties, int maxDiffCount, out string comparisonResults)
        {
            var comparer = CreateComparer(ignoreIdProperties, maxDiffCount);
            var result = comparer.Compare(source, target);
            comparisonResults = comparer.DifferencesString;

            return result;
        }

        /// <summary>
        /// Creates the object comparer.
        /// </summary>
        /// <param name="ignoreIdProperties">if set to <c>true</c> property "Id" is ignored.</param>
        /// <param name="maxDiffCount">Maximum count of differences to enlist</param>
        /// <returns>The object comparer.</returns>
        private static ObjectComparer CreateComparer(bool ignoreIdProperties, int maxDiffCount)
        {
            // Only public properties are compared; fields are ignored.
            var comparer = new ObjectComparer { CompareFields = false, ComparePrivateFields = false, MaxDifferences = maxDiffCount };

            if (ignoreIdProperties)
            {
                // Both "Id" and "DocID" are skipped, even though the parameter mentions only "Id".
                comparer.ElementsToIgnore = new List<string> { "Id", "DocID" };
            }

            return comparer;
        }
    }
}
