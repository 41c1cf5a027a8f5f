/*
 * Writes a list of objects as tab-separated text: properties marked with TsvAttribute become
 * columns, a header row holds their names, and each item gives one row. Write finds the columns by
 * reflection, builds one getter per column, then formats each value by its runtime type under
 * StorageCulture. WriteToFile creates the file and calls Write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using BrilaTro.Utils;

namespace BrilaTro
{
    public class TsvWriter<T> where T : new()
    {
        private const char Separator = '\t';

        public void Write(List<T> items, Stream stream, bool includeCachedValues = true)
        {
            // Properties without TsvAttribute are skipped; those flagged IsCached are also dropped
            // when includeCachedValues is false. The header and every row use this one array, so
            // their columns line up.
            var propertiesToListView = typeof(T)
                .GetProperties()
                .Where(
                    prop =>
                    {
                        // we check if this property has the Tsv decorator
                        var tsv = prop.GetCustomAttribute<TsvAttribute>() ;
                        if (tsv == null)
                            return false;

                        // if it has Tsv decorator, but cached value is set to false, we don't save it
                        return includeCachedValues || !tsv.IsCached;
                    })
                .ToArray();

            // Getters are built once, in header order, and reused for every item.
            var funcs = propertiesToListView
                .Select(info => FastInvoke.BuildUntypedGetter<T>(info))
                .ToArray();

            // leaveOpen keeps the stream open after the writer is disposed, so the caller still
            // owns it.
            using (var sw = new StreamWriter(stream, Encoding.UTF8, 1024*1024*4, leaveOpen: true))
            using (new StorageCulture()) // we must use the same Culture when calling .ToString() on value objects
            {
                var header = GetHeaderLine(propertiesToListView);

                sw.WriteLine(header);
                // Rows follow list order; an empty list writes only the header line.
                foreach (var item in items)
                {
                    var line = GetBodyLine(funcs, item);
                    sw.WriteLine(line);
                }
            }
        }

        private string GetHeaderLine(IEnumerable<PropertyInfo> properties)
        {
            return string.Join(Separator.ToString(), properties.Select(p => p.Name));
        }

        private string GetBodyLine(Func<T, object>[] properties, T item)
        {
            return string.Join(Separator.ToString(), properties.Select(f => GetTsvString(f, item)));
        }

        private string GetTsvString(Func<T, object> func, T item)
        {
            var val = func(item);

            // Type patterns never match null, so a null value falls to default and becomes empty
            // text.
            switch (val)
            {
                case bool b:
                    return b.ToShortText();
                case DateTime d:
                    return d.ToNumbers();
                case double d:
                    return $"{d}";
                case string s:
                    return (s ?? "").NoBreakNoTab();
                default:
                    return $"{val}";
            }
        }

        public void WriteToFile(List<T> items, string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                // When FirstOrDefault yields null, as for an empty list of a reference type, the
                // created file is left empty.
                if (items.FirstOrDefault() == null)
                    return;

                var writer = new TsvWriter<T>();
                writer.Write(items, stream);
            }
        }
    }
}
