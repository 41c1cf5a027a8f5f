/*
 * Maps command-line arguments onto a target object by reflection. Parse first builds lower-cased
 * switch and alias tables from attributes on the public members of the target's type. It then
 * routes each argument to the matching switch, which collects the flag and values, and finally has
 * each supplied switch write its result into the object. DisplayOptionDescriptions builds the same
 * tables to print a two-column help listing. Keys and aliases share one case-insensitive name
 * space, so each name may be declared only once across both tables.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Text;

    /// <summary>
    /// Bit flags combined in CommandLineSwitchAttribute.ParameterType; for example, HasParameter |
    /// ParameterIsOptional appears in help as key=[&lt;name&gt;].
    /// </summary>
    [Flags]
    public enum CommandLineParameterType
    {
        HasParameter = 1,
        ParameterIsOptional = 2,
        AllowMultiple = 4,
        Optional = 16,
    }

    public class CommandLineParser
    {
        /// <summary>
        /// Fills both tables for one type. A member may carry a switch attribute and any number of
        /// alias attributes, and every alias on it is tied to that member's switch.
        /// </summary>
        protected virtual void ParseSyntax(Type type,
                              Dictionary<string, CommandLineSwitch> switches,
                              Dictionary<string, CommandLineAlias> aliases)
        {
            MemberInfo[] members = type.GetMembers();

            for (int nMember = 0; nMember < members.Length; ++nMember)
            {
                CommandLineSwitch cl = null;
                object[] attributes;
                //get switches
                attributes = members[nMember].GetCustomAttributes(true);
                for (int i = 0; i < attributes.Length; ++i)
                {
                    CommandLineSwitchAttribute cla = attributes[i] as CommandLineSwitchAttribute;
                    if (null == cla)
                    {
                        continue;
                    }

                    // Keys are compared in lower case with the invariant culture, so /Out and /out
                    // are the same switch. A clash with an existing key or alias throws rather
                    // than overwriting the earlier entry.
                    if (switches.ContainsKey(cla.Key.ToLower(CultureInfo.InvariantCulture)))
                    {
                        throw new CommandLineException("Duplicated command switch - " + cla.Key);
                    }
                    if (aliases.ContainsKey(cla.Key.ToLower(CultureInfo.InvariantCulture)))
                    {
                        throw new CommandLineException("Alias and switch confliction - " + cla.Key);
                    }

                    cl = new CommandLineSwitch(cla, members[nMember]);
                    switches.Add(cla.Key.ToLower(CultureInfo.InvariantCulture), cl);
                }

                //get alias
                for (int i = 0; i < attributes.Length; ++i)
                {
                    CommandLineSwitchAliasAttribute cla = attributes[i] as CommandLineSwitchAliasAttribute;
                    if (null == cla)
                    {
                        continue;
                    }

                    if (switches.ContainsKey(cla.Alias.ToLower(CultureInfo.InvariantCulture)))
                    {
                        throw new CommandLineException("Alias and switch confliction - " + cla.Alias);
                    }
                    if (aliases.ContainsKey(cla.Alias.ToLower(CultureInfo.InvariantCulture)))
                    {
                        throw new CommandLineException("Duplicated alias - " + cla.Alias);
                    }
                    // cl is reset for each member, so it is set here only when this same member
                    // also carried a switch attribute.
                    if (null == cl)
                    {
                        throw new CommandLineException("Alias is supplied while no switch supplied - " + cla.Alias);
                    }

                    aliases.Add(cla.Alias.ToLower(CultureInfo.InvariantCulture), new CommandLineAlias(cla, cl));
                }
            }
        }

        /// <summary>
        /// Splits one argument into a key and a value. '/k=v' or '-k=v' gives key k and value v,
        /// '/k' gives only a key, and a bare word such as 'file.txt' gets the empty key, so it
        /// reaches a switch declared with an empty key.
        /// </summary>
        protected virtual void ParseParameter(string parameter, 
                        Dictionary<string, CommandLineSwitch> switches,
                        Dictionary<string, CommandLineAlias> aliases)
        {
            if (0 == parameter.Length)
            {
                return;
            }

            string strKey = null, strValue = null;
            if ('/' == parameter[0] || '-' == parameter[0])
            {
                string strParameter = parameter.Substring(1);
                int nValueIndex = strParameter.IndexOf('=');
                // An '=' with nothing after it fails this test, so for '/out=' the whole text
                // 'out=' is taken as the key. '/=x' gives the empty key with value x.
                if (0 <= nValueIndex && nValueIndex + 1 < strParameter.Length)
                {
                    // /key=value
                    strKey = strParameter.Substring(0, nValueIndex).ToLower(CultureInfo.InvariantCulture);
                    strValue = strParameter.Substring(nValueIndex + 1);
                }
                else
                {
                    // /key
                    strKey = strParameter.ToLower(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // value itself
                strKey = "";
                strValue = parameter;
            }

            // AddValue checks each value against the switch's rules and throws when the switch
            // takes no parameter, or on a second value where multiples are not allowed.
            if (switches.ContainsKey(strKey))
            {
                switches[strKey].Supplied = true;
                if (null != strValue)
                {
                    switches[strKey].AddValue(strValue);
                }
            }
            else if (aliases.ContainsKey(strKey))
            {
                aliases[strKey].Supplied = true;
                if (null != strValue)
                {
                    aliases[strKey].AddValue(strValue);
                }
            }
            else
            {
                // A named switch that matches nothing reports the key. An empty key, meaning a
                // bare value with no empty-key switch, reports the value instead.
                if (null != strKey && 0 < strKey.Length)
                {
                    throw new CommandLineException(string.Format(CultureInfo.CurrentUICulture,
                        Resources.CmdLineErr_UnknownSwitch, strKey));
                }
                else
                {
                    throw new CommandLineException(string.Format(CultureInfo.CurrentUICulture, 
                        Resources.CmdLineErr_UnknownCmdLineParameter, strValue));
                }
            }
        }

        /// <summary>
        /// Builds fresh tables on every call, so Supplied flags and values never carry over between
        /// calls. Nothing is written to objCmdLine until every argument has been read, so a bad
        /// argument stops the parse before the object changes. A failure inside Notify can still
        /// leave earlier switches already applied.
        /// </summary>
        public void Parse(string[] parameters, object objCmdLine)
        {
            //construct syntax
            var switches = new Dictionary<string, CommandLineSwitch>();
            var aliases = new Dictionary<string, CommandLineAlias>();

            Type type = objCmdLine.GetType();
            ParseSyntax(type, switches, aliases);

            for (int i = 0; i < parameters.Length; ++i)
            {
                ParseParameter(parameters[i], switches, aliases);
            }

            foreach (CommandLineSwitch cl in switches.Values)
            {
                if (cl.Supplied)
                {
                    cl.Notify(objCmdLine);
                }
            }
        }

        /// <summary>
        /// Looks up a description key in the resource manager and falls back to the key text itself
        /// when there is no manager or no entry, so a plain description prints as written.
        /// </summary>
        private static string GetResource(ResourceManager rm, string key)
        {
            string value = null;
            if (null != rm && null != key)
            {
                value = rm.GetString(key);
            }
            if (null == value)
            {
                value = key;
            }

            return value;
        }

        /// <summary>
        /// Prints one line per visible switch: the switch syntax padded to a common width, then its
        /// description and any short forms. Switches with an empty key or with Hidden set are left
        /// out.
        /// </summary>
        public void DisplayOptionDescriptions(Type type, ResourceManager resourceManager, 
                                      TextWriter writer, int width)
        {
            var switches = new Dictionary<string, CommandLineSwitch>();
            var aliases = new Dictionary<string, CommandLineAlias>();
            //construct syntax
            ParseSyntax(type, switches, aliases);

            //get description list
            var lstDescription = new List<SwitchDescription>();
            foreach (CommandLineSwitch cls in switches.Values)
            {
                if (string.IsNullOrEmpty(cls.Attribute.Key) || cls.Attribute.Hidden)
                {
                    continue;
                }

                var sd = new SwitchDescription();

                //switch desc
                var sb = new StringBuilder(cls.Attribute.Key);

                if (0 != (cls.Attribute.ParameterType & CommandLineParameterType.HasParameter))
                {
                    sb.Append("=");
                    if (0 != (cls.Attribute.ParameterType & CommandLineParameterType.ParameterIsOptional))
                    {
                        sb.Append("[");
                    }

                    sb.Append("<");
                    sb.Append(cls.Attribute.ParameterName);
                    sb.Append(">");

                    if (0 != (cls.Attribute.ParameterType & CommandLineParameterType.ParameterIsOptional))
                    {
                        sb.Append("]");
                    }
                }

                sd.Switch = sb.ToString();

                //description desc
                sb = new StringBuilder(GetResource(resourceManager, cls.Attribute.Description));

                bool bAlias = false;
                // Aliases are matched to this switch by comparing the original key text
                // case-sensitively. Two aliases o and x add ' (' plus the short-form label plus
                // '/o,/x)'.
                foreach (CommandLineAlias cla in aliases.Values)
                {
                    if (cla.SwitchObject.Attribute.Key != cls.Attribute.Key)
                    {
                        continue;
                    }

                    if (!bAlias)
                    {
                        sb.Append(" (");
                        sb.Append(Resources.CmdLine_ShortForm);
                        bAlias = true;
                    }
                    else
                    {
                        sb.Append(",");
                    }
                    sb.Append('/');
                    sb.Append(cla.Attribute.Alias);
                }

                if (bAlias)
                {
                    sb.Append(")");
                }

                sd.Description = sb.ToString();

                lstDescription.Add(sd);
            }

            // find switch column width
            int nSwitchWidth = 0;
            foreach (SwitchDescription sd in lstDescription)
            {
                if (nSwitchWidth < sd.Switch.Length)
                {
                    nSwitchWidth = sd.Switch.Length;
                }
            }
            nSwitchWidth += 2;

            string format = "/" + "{0,-" + nSwitchWidth + "}";
            foreach (SwitchDescription sd in lstDescription)
            {
                writer.Write(string.Format(CultureInfo.CurrentUICulture, format, sd.Switch));
                writer.Write(sd.Description);
                writer.WriteLine();
            }
        }

        /// <summary>
        /// One help row: the switch syntax text, and its description with the aliases appended.
        /// </summary>
        private struct SwitchDescription
        {
            internal string Switch;
            internal string Description;
        }
    }
}
