/*
 * Reads a script's metadata from its own source text. Lines starting with "//!", "''!" or "#!" are
 * collected, their leading marker characters are trimmed, and the joined text is parsed as an XML
 * document rooted at "script". That fills the name, description, language, reference, import and
 * compliance values, which callers then read through the getters. The instance ParseOptions
 * rereads the stored path into the existing object, while the static overloads build a new one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
  public sealed class ScriptFile : IDisposable
  {
    private string m_path, m_name, m_description, m_language;
    private string[] m_references, m_imports, m_compliance;

    public ScriptFile(string path)
    {
      m_path = path;
      // The extension is stripped twice, so "report.cs.txt" yields "report".
      m_name = Path.GetFileNameWithoutExtension(path);
      m_name = Path.GetFileNameWithoutExtension(m_name);
    }

    ~ScriptFile()
    { }

    public void Dispose()
    {
      m_path = null;
      m_name = null;
      m_description = null;
      m_language = null;
      m_references = null;
      m_imports = null;
      GC.SuppressFinalize(this);
    }

    public string PathName
    {
      get { return m_path; }
    }

    public string Name
    {
      get { return m_name; }
    }

    public string Description
    {
      get { return m_description; }
    }

    public string Language
    {
      get { return m_language; }
    }

    /// <summary>
    /// These getters return the stored array itself. For a new object it stays null until a parse
    /// finds at least one option line.
    /// </summary>
    public string[] GetReferences()
    {
      return m_references;
    }

    public string[] GetImports()
    {
      return m_imports;
    }

    public string[] GetCompliance()
    {
      return m_compliance;
    }

    /// <summary>
    /// A null or empty compliance list means the script is unrestricted, so every value passes.
    /// Otherwise the match ignores case: with {"A"}, "a" returns true.
    /// </summary>
    public bool IsComplianceSupported(string compliance)
    {
      if (m_compliance == null)
        return true;
      if (m_compliance.Length == 0)
        return true;
      for (int c = 0; c < m_compliance.Length; ++c)
      {
        if (String.Compare(m_compliance[c], compliance, StringComparison.OrdinalIgnoreCase) == 0)
          return true;
      }
      return false;
    }

    public void ParseOptions()
    {
      using (StreamReader reader = new StreamReader(m_path))
      {
        ParseOptions(reader, this);
      }
    }

    public static ScriptFile ParseOptions(string path)
    {
      using (StreamReader reader = new StreamReader(path))
      {
        // The reader overload builds the object with a null path, so the path is set here. Name
        // stays null unless the options contain a name element.
        ScriptFile result = ParseOptions(reader);
        result.m_path = path;
        // The ".py" default applies only when neither a marker line nor a language element set a
        // language.
        if (String.IsNullOrEmpty(result.m_language))
        {
          if (path.EndsWith(".py", StringComparison.OrdinalIgnoreCase))
          {
            result.m_language = "IronPython";
          }
        }
        return result;
      }
    }

    public static ScriptFile ParseOptions(TextReader reader)
    {
      ScriptFile result = new ScriptFile(null);
      ParseOptions(reader, result);
      return result;
    }

    private static void ParseOptions(TextReader code, ScriptFile file)
    {
      StringBuilder options = new StringBuilder();
      StringWriter writer = new StringWriter(options, CultureInfo.InvariantCulture);
      for (; ; )
      {
        string line = code.ReadLine();
        if (line == null)
          break; // end of code
        // The language is taken from the last marker line read, and a language element in the
        // options overrides it later.
        if (line.StartsWith("//!"))
        {
          file.m_language = "CSharp";
        }
        else if (line.StartsWith("''!"))
        {
          file.m_language = "VisualBasic";
        }
        else if (line.StartsWith("#!"))
        {
          file.m_language = "IronPython";
        }
        else
        {
          // ignore lines which are not part of options
          continue;
        }

        // TrimStart removes any run of these characters, so "//! <name>" becomes " <name>", and it
        // would also remove such characters at the start of the content.
        line = line.TrimStart('!', '/', '\'', '#');
        writer.WriteLine(line);
      }

      // If no option lines were found, the fields keep their previous values.
      if (0 < options.Length)
      {
        using (StringReader stringReader = new StringReader(options.ToString()))
        {
          XmlReaderSettings settings = new XmlReaderSettings();
          // A DOCTYPE makes the reader throw, and with no resolver nothing external is fetched.
          // Malformed XML also throws from here.
          settings.DtdProcessing = DtdProcessing.Prohibit;
          settings.XmlResolver = null;
          using (XmlReader xmlReader = XmlReader.Create(stringReader, settings))
          {
            XPathDocument document = new XPathDocument(xmlReader);
            XPathNavigator navigator = document.CreateNavigator();

            // These absolute paths only match a root element named "script". Only the first
            // matching element is used.
            XPathNavigator node = navigator.SelectSingleNode("/script/name");
            if (node != null)
              file.m_name = node.Value;

            node = navigator.SelectSingleNode("/script/description");
            if (node != null)
              file.m_description = node.Value;

            node = navigator.SelectSingleNode("/script/language");
            if (node != null)
              file.m_language = node.Value;

            // Once options exist, each list is replaced, even when it is empty. Every matching
            // element is added in document order.
            List<string> references = new List<string>();
            XPathNodeIterator nodes = navigator.Select("/script/reference");
            if (nodes != null)
              while (nodes.MoveNext())
              {
                references.Add(nodes.Current.Value);
              }
            file.m_references = references.ToArray();

            List<string> imports = new List<string>();
            nodes = navigator.Select("/script/import");
            if (nodes != null)
              while (nodes.MoveNext())
              {
                imports.Add(nodes.Current.Value);
              }
            file.m_imports = imports.ToArray();

            List<string> compliance = new List<string>();
            nodes = navigator.Select("/script/compliance");
            if (nodes != null)
              while (nodes.MoveNext())
              {
                compliance.Add(nodes.Current.Value);
              }
            file.m_compliance = compliance.ToArray();
          }
        }
      }
    }
  }
}
