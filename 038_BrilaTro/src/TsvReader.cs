/*
 * Turns tab-separated text into an array of T. The first line is a header naming columns, and each
 * later line becomes a new T whose TsvAttribute-marked properties are set from the matching cells.
 * The constructor builds one parse-and-assign delegate per marked property, keyed by property
 * name. Read lines the header up with these delegates once and then applies them by column index
 * to every row, and ReadFromFile wraps Read for a file path under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using MoreLinq;
using BrilaTro.Extensions;
using BrilaTro.Logging;

namespace BrilaTro
{
    /// <summary>
    /// Allows reading of data from TSV-encoded streams.
    /// </summary>
    public class TsvReader<T> where T : new()
    {
        private const char Separator = '\t';

        /// <summary>
        /// Property name to a delegate that parses one cell and assigns the result to that
        /// property.
        /// </summary>
        private readonly Dictionary<string, Action<T, string>> _actions;

        /// <summary>
        /// Create a new reader for the given type.
        /// </summary>
        public TsvReader()
        {
            _actions = CreateAssignmentActions();
        }



        /// <summary>
        /// Static, so one lock is shared by every TsvReader of the same T and file reads for that
        /// type run one at a time.
        /// </summary>
        private static readonly object _lockObj = new object();
        
        /// <summary>
        /// Read objects from a stream.
        /// </summary>
        /// <returns>Array of T</returns>
        /// <exception cref="Exception"></exception>
        public T[] Read(Stream stream)
        {
            var result = new List<T>();
            var lineNo = 0;
            // Byte order mark detection is on, with a 4 MiB buffer.
            using (var sr = new StreamReader(stream, Encoding.UTF8, true, 4 * 1024 * 1024))
            {
                // An empty stream yields an empty array rather than the missing-header error
                // below.
                if (stream.Length == 0)
                {
                    Logging.Logging.Debug("Found empty table " + typeof(T).Name + " in batch file");
                    return new T[0];
                }

                // The number parsers use the current culture, so every row is read inside this
                // StorageCulture scope.
                using (new StorageCulture())
                {
                    var line = sr.ReadLine();
                    if (string.IsNullOrWhiteSpace(line))
                    {
                        throw new Exception($"Corrupt BatchData (Table: {typeof(T).Name}): Missing Header");
                    }

                    var headers = line.Split(Separator);
                    // Unknown columns get a null action and are ignored; marked properties without
                    // a column keep their defaults.
                    var actions = headers.Select(h => _actions.TryGetValue(h, out var a) ? a : null).ToArray();

                    while (!sr.EndOfStream)
                    {
                        lineNo++;
                        var lineS = sr.ReadLine();

                        // Any blank line before the end of the stream aborts the whole read.
                        if (string.IsNullOrWhiteSpace(lineS))
                        {
                            throw new Exception($"Corrupt BatchData (Type: {typeof(T).Name}, lines {lineNo})");
                        }

                        var values = lineS.Split(Separator);
                        // Short rows are skipped without error, and cells beyond the header are
                        // ignored.
                        if (values.Length < headers.Length)
                        {
                            continue;
                        }

                        var item = ReadLine(actions, values);

                        result.Add(item);
                    }
                }
            }

            return result.ToArray();
        }

        private T ReadLine(Action<T, string>[] actions, string[] values)
        {
            var item = new T();
            // The indexed ForEach pairs each action with the cell in the same column; Read
            // guarantees values is at least as long.
            actions.ForEach((a, i) => a?.Invoke(item, values[i]));
            return item;
        }

        private Dictionary<string, Action<T, string>> CreateAssignmentActions()
        {
            // Only public properties carrying TsvAttribute get actions.
            var props = typeof(T).GetProperties().Where(prop => prop.CustomAttributes.Any(attr => attr.AttributeType == typeof(TsvAttribute)));
            var result = new Dictionary<string, Action<T, string>>();
            foreach (var prop in props)
            {
                var name = prop.Name;
                var action = AssignmentActionForProp(prop);
                result.Add(name, action);
            }

            return result;
        }

        private Action<T, string> AssignmentActionForProp(PropertyInfo prop)
        {
            var type = prop.PropertyType;
            try
            {
                var parseFunction = GetParseFunction(type);
                var assignAction = GetAssignAction(type, prop);

                // Parser and setter are resolved once here, so each cell costs one parse call and
                // one reflection SetValue.
                return (item, value) => assignAction(item, parseFunction(value));
            }
            catch (Exception e)
            {
                // Unsupported types and missing setters fail in the constructor, naming the type
                // and property.
                throw new Exception($"Error in {typeof(T).Name} prop {prop.Name}, {e.Message}");
            }
        }

        /// <summary>
        /// Unparsable numbers become 0 and bad dates default(DateTime), so bad cell text never
        /// throws.
        /// </summary>
        private Func<string, object> GetParseFunction(Type type)
        {
            if (type == typeof(string))
            {
                return value => value;
            }

            if (type == typeof(int))
            {
                return value => int.TryParse(value, out var i) ? i : 0;
            }

            if (type == typeof(ushort))
            {
                return value => ushort.TryParse(value, out var i) ? i : (ushort) 0;
            }

            if (type == typeof(long))
            {
                return value => long.TryParse(value, out var i) ? i : 0L;
            }

            if (type == typeof(double))
            {
                return value => double.TryParse(value, out var d) ? d : 0;
            }

            // Unparsable non-empty text gives 0 rather than null.
            if (type == typeof(double?))
            {
                // A null or empty value gives null.
                return value => string.IsNullOrEmpty(value)
                    ? (double?) null
                    : double.TryParse(value, out var d)
                        ? d
                        : 0;
            }

            if (type == typeof(DateTime))
            {
                return value => DateTimeExtensions.TryParse(value, out var t) ? t : default(DateTime);
            }

            if (type == typeof(bool))
            {
                return value => BoolExtensions.FromShortText(value);
            }

            // Only exact, case-sensitive member names parse; anything else yields null.
            if (type.IsEnumType())
            {
                return value =>
                {
                    var names = Enum.GetNames(type);

                    return !names.Contains(value) ? null : Enum.Parse(type, value);
                };
            }

            throw new Exception("Unknown type " + type.FullName);
        }

        private Action<T, object> GetAssignAction(Type type, PropertyInfo prop)
        {
            // Read-only properties are rejected when the reader is built rather than on the first
            // row.
            if (prop.SetMethod == null)
            {
                throw new Exception("No setter for property " + prop.Name);
            }

            return delegate(T item, object value) { prop.SetValue(item, value); };
        }

        /// <summary>
        /// A missing file yields an empty array; an existing one is opened with FileMode.Open and
        /// closed after reading.
        /// </summary>
        public T[] ReadFromFile(string fileName)
        {
            lock (_lockObj)
            {
                if (!File.Exists(fileName))
                {
                    return new T[0];
                }
                
                using (var stream = File.Open(fileName, FileMode.Open))
                {
                    var tsvReader = new TsvReader<T>();
                    return tsvReader.Read(stream);
                }
            }
        }
    }
}
