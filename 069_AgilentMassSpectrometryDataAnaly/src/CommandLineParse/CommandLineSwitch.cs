/*
 * Holds the parse state of one declared switch: the attribute that defines it, the member it is
 * bound to, whether it appeared and the values given. The parser sets Supplied and calls AddValue
 * for each matching argument. Once all arguments are read, it calls Notify, which writes the
 * result into the target object's field or property or calls its method. The member's type decides
 * how the values become a result and how many values are required.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
    using System.Globalization;
    using System.Reflection;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Resources;

    public class CommandLineSwitch
    {
        private CommandLineSwitchAttribute attribute;
        private MemberInfo member;
        private bool supplied;
        /// <summary>
        /// Created on the first value, so null means no value was ever given; HasValues and
        /// ValueCount treat null as empty.
        /// </summary>
        private List<string> values;

        public CommandLineSwitch(CommandLineSwitchAttribute switchAttribute, MemberInfo memberInfo)
        {
            this.attribute = switchAttribute;
            this.member = memberInfo;
        }

        public CommandLineSwitchAttribute Attribute
        {
            get
            {
                return this.attribute;
            }
        }

        public bool Supplied
        {
            get
            {
                return this.supplied;
            }
            set
            {
                this.supplied = value;
            }
        }

        /// <summary>
        /// Rejects any value when the switch lacks HasParameter, even the first one. Also rejects a
        /// second value unless AllowMultiple is set.
        /// </summary>
        public void AddValue(string value)
        {
            if (0 == (this.attribute.ParameterType & CommandLineParameterType.HasParameter))
            {
                throw new CommandLineException(string.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SwitchNotAcceptParameter, this.attribute.Key));
            }

            if (0 == (this.attribute.ParameterType & CommandLineParameterType.AllowMultiple) &&
                null != this.values && 0 < this.values.Count)
            {
                throw new CommandLineException(string.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SwitchNotAcceptMultiParameters, this.attribute.Key));
            }

            if (null == this.values)
            {
                this.values = new List<string>();
            }

            this.values.Add(value);
        }

        public bool HasValues
        {
            get
            {
                return null != this.values && 0 < this.values.Count;
            }
        }

        public int ValueCount
        {
            get
            {
                return null != this.values ? this.values.Count : 0;
            }
        }

        /// <summary>
        /// Dispatches on member kind. A bool member is set to true whatever values were given, and
        /// a string member needs exactly one value. A string[] field or property receives all
        /// values, or null if none were given. Any other field type throws.
        /// </summary>
        public void Notify(object objCmdLine)
        {
            FieldInfo info = this.member as FieldInfo;
            if (null != info)
            {
                if (typeof(bool) == info.FieldType)
                {
                    info.SetValue(objCmdLine, true);
                }
                else if (typeof(string) == info.FieldType)
                {
                    // A string switch given with no value, as in '/out', fails here with a syntax
                    // error.
                    if (1 != ValueCount)
                    {
                        throw new CommandLineException(string.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SyntaxError, this.attribute.Key));
                    }

                    info.SetValue(objCmdLine, this.values[0]);
                }
                else if (typeof(string[]) == info.FieldType)
                {
                    info.SetValue(objCmdLine, null != this.values ? this.values.ToArray() : null);
                }
                else
                {
                    throw new CommandLineException("Unsupported field type");
                }

                return;
            }

            PropertyInfo pi = this.member as PropertyInfo;
            if (null != pi)
            {
                if (typeof(bool) == pi.PropertyType)
                {
                    pi.SetValue(objCmdLine, true, null);
                }
                else if (typeof(string) == pi.PropertyType)
                {
                    if (1 != ValueCount)
                    {
                        throw new CommandLineException(string.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SyntaxError, this.attribute.Key));
                    }

                    pi.SetValue(objCmdLine, this.values[0], null);
                }
                else if (pi.PropertyType.IsPrimitive)
                {
                    //use the type converter to convert from string to int, boolean and double, etc
                    var cvt = TypeDescriptor.GetConverter(pi.PropertyType);
                    try
                    {
                        // Converts using the current UI culture, so whether '1,5' or '1.5' parses
                        // as a double depends on the user's culture. Only the first value is used.
                        var newVal = cvt.ConvertFromString(null, CultureInfo.CurrentUICulture, this.values[0]);
                        pi.SetValue(objCmdLine, newVal, null);
                    }
                    catch (Exception e)
                    {
                        // pack and re-throw the internal error.
                        throw new CommandLineException(e.Message, e);
                    }
                }
                else if (typeof(string[]) == pi.PropertyType)
                {
                    pi.SetValue(objCmdLine, null != this.values ? this.values.ToArray() : null, null);
                }
                else
                {
                    throw new CommandLineException("Unsupported property type");
                }

                return;
            }

            MethodInfo mi = this.member as MethodInfo;
            if (null != mi)
            {
                ParameterInfo[] parameters = mi.GetParameters();
                // A parameterless method acts as a flag and refuses any value.
                if (0 == parameters.Length)
                {
                    if (0 < ValueCount)
                    {
                        throw new CommandLineException(string.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SyntaxError, this.attribute.Key));
                    }
                    mi.Invoke(objCmdLine, new object[] { });
                }
                else if (1 == parameters.Length)
                {
                    if (typeof(string) == parameters[0].ParameterType)
                    {
                        if (1 != ValueCount)
                        {
                            throw new CommandLineException(string.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SyntaxError, this.attribute.Key));
                        }

                        mi.Invoke(objCmdLine, new object[] { values[0] });
                    }
                    else if (typeof(string[]) == parameters[0].ParameterType)
                    {
                        // Unlike fields and properties, a string[] parameter gets an empty array
                        // rather than null when no value was given.
                        mi.Invoke(objCmdLine, new object[] { null == this.values ? new string[] { } : this.values.ToArray() });
                    }
                    else
                    {
                        throw new CommandLineException("Unsupported method parameter type");
                    }
                }
            }
        }
    }
}
