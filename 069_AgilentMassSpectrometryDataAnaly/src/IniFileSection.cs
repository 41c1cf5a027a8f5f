/*
 * Holds one named ini section as name/value pairs in a list, so pairs keep insertion order,
 * duplicate names are allowed and lookups scan linearly. A raw line is split at its first '=', and
 * Write emits the pairs back as name=value lines in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class IniFileSection
    {
        private string _name;
        private List<KeyValuePair<string, string>> _properties;

        public IniFileSection(string sectionName)
        {
            _name = sectionName;
            _properties = new List<KeyValuePair<string, string>>();
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Lines without '=' or starting with '=' are ignored. For "mz=100=x" the name is "mz" and
        /// the value "100=x"; for "mz=" the value is empty.
        /// </summary>
        public void AddProperty(string nameValueString)
        {
            int index = nameValueString.IndexOf('=');
            if (index > 0)
            {
                string propertyName = nameValueString.Substring(0, index);
                index++;
                string propertyValue = nameValueString.Substring(index, nameValueString.Length - index);

                this.AddProperty(propertyName, propertyValue);
            }
        }

        public void AddProperty(string propertyName, string propertyValue)
        {
            _properties.Add(
                new KeyValuePair<string,string>(propertyName, propertyValue));
        }

        /// <summary>
        /// Removes only the first pair with the name; the break ends the loop right after the list
        /// changes, so enumeration never continues over the modified list.
        /// </summary>
        public void RemoveProperty(string propertyName)
        {
            foreach (KeyValuePair<string, string> kvp in _properties)
            {
                if (kvp.Key == propertyName)
                {
                    _properties.Remove(kvp);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the value of the first matching pair, or null when the name is absent.
        /// </summary>
        public string GetProperty(string propertyName)
        {
            foreach (KeyValuePair<string, string> kvp in _properties)
            {
                if (kvp.Key == propertyName)
                    return kvp.Value;
            }
            return null;
        }

        /// <summary>
        /// Replaces the first matching pair in place, keeping its position; otherwise appends a new
        /// pair at the end.
        /// </summary>
        public void SetPropertyValue(string propertyName, string propertyValue)
        {
            for (int i=0; i < _properties.Count; i++)
            {
                if (_properties[i].Key == propertyName)
                {
                    _properties[i] = new KeyValuePair<string, string>(propertyName, propertyValue);
                    return;
                }
            }
            AddProperty(propertyName, propertyValue);
        }

        internal void Write(StreamWriter sw)
        {
            foreach (KeyValuePair<string, string> property in _properties)
            {
                sw.WriteLine(string.Format("{0}={1}", property.Key, property.Value));
            }
        }
    }    
}
