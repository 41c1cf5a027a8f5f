// Stands in for the Quant analysis engine's integrator helper (namespace Businesses): compares two integrator
// parameter XML strings for the audit-trail text of the commands that change them. Every element value and
// attribute of the XML is one parameter, named by its element path.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Businesses
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    public static class GeneralIntegrator
    {
        private static SortedDictionary<string, string> Parse(string xml, out string rootName)
        {
            rootName = null;
            if (string.IsNullOrEmpty(xml))
                return null;
            XElement root;
            try
            {
                root = XElement.Parse(xml);
            }
            catch (XmlException)
            {
                return null;
            }
            rootName = root.Name.LocalName;
            var values = new SortedDictionary<string, string>(StringComparer.Ordinal);
            Collect(root, root.Name.LocalName, values);
            return values;
        }

        private static void Collect(XElement e, string path, IDictionary<string, string> values)
        {
            foreach (XAttribute a in e.Attributes())
                values[path + "@" + a.Name.LocalName] = a.Value;
            if (!e.HasElements)
            {
                if (!e.IsEmpty)
                    values[path] = e.Value;
                return;
            }
            var seen = new Dictionary<string, int>();
            foreach (XElement c in e.Elements())
            {
                string name = c.Name.LocalName;
                int n;
                seen.TryGetValue(name, out n);
                seen[name] = n + 1;
                Collect(c, path + "/" + name + (n > 0 ? "[" + n + "]" : string.Empty), values);
            }
        }

        /// <summary>The parameters as one "name=value;..." line, or null when the XML cannot be read.</summary>
        public static string CondenseIntegratorParameterString(string xml)
        {
            string root;
            var values = Parse(xml, out root);
            if (values == null)
                return null;
            return string.Join(";", values.Select(kv => kv.Key + "=" + kv.Value).ToArray());
        }

        /// <summary>True when both XML strings are parameters of the same integrator (same root element).</summary>
        public static bool AreParametersOfSameIntegratorType(string oldXml, string newXml)
        {
            string oldRoot, newRoot;
            return Parse(oldXml, out oldRoot) != null && Parse(newXml, out newRoot) != null && oldRoot == newRoot;
        }

        /// <summary>Each parameter whose value differs: name -> { old value, new value } (null where absent).</summary>
        public static Dictionary<string, object[]> GetParameterDiffs(string integrator, string oldXml, string newXml)
        {
            string root;
            var oldValues = Parse(oldXml, out root) ?? new SortedDictionary<string, string>();
            var newValues = Parse(newXml, out root) ?? new SortedDictionary<string, string>();
            var diffs = new Dictionary<string, object[]>();
            foreach (string key in oldValues.Keys.Union(newValues.Keys).OrderBy(k => k, StringComparer.Ordinal))
            {
                string o, n;
                oldValues.TryGetValue(key, out o);
                newValues.TryGetValue(key, out n);
                if (o != n)
                    diffs[key] = new object[] { o, n };
            }
            return diffs;
        }

        public static string GetDiffsActionString(IDictionary<string, object[]> diffs)
        {
            if (diffs == null || diffs.Count == 0)
                return string.Empty;
            var sb = new StringBuilder();
            foreach (var kv in diffs)
            {
                if (sb.Length > 0)
                    sb.Append(", ");
                sb.Append(kv.Key).Append(": '").Append(kv.Value[0]).Append("' -> '").Append(kv.Value[1]).Append("'");
            }
            return sb.ToString();
        }
    }
}
