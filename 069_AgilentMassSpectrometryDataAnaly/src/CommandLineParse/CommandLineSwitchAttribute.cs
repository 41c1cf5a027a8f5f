/*
 * Marks a field, property or method as a command-line switch and carries what the parser and the
 * help listing need. That is the key, matched case-insensitively, plus the description or its
 * resource key, the parameter flags, the placeholder name and whether help hides the switch. The
 * parser only reads public members.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class CommandLineSwitchAttribute : Attribute
    {
        private string m_key;
        private string m_description;
        private CommandLineParameterType m_parameterType;
        /// <summary>
        /// Used as the placeholder in help text, giving key=&lt;Parameter&gt; when no name is set.
        /// </summary>
        private string m_parameterName = "Parameter";
        private bool m_hidden;

        public CommandLineSwitchAttribute(string key)
        {
            m_key = key;
        }

        public string Key
        {
            get
            {
                return m_key;
            }
        }

        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        public CommandLineParameterType ParameterType
        {
            get
            {
                return m_parameterType;
            }
            set
            {
                m_parameterType = value;
            }
        }

        public string ParameterName
        {
            get
            {
                return m_parameterName;
            }
            set
            {
                m_parameterName = value;
            }
        }

        /// <summary>
        /// True whenever the HasParameter bit is set, regardless of ParameterIsOptional or any
        /// other bit.
        /// </summary>
        public bool AllowsParameter
        {
            get
            {
                return 0 != ((Int32)m_parameterType & (Int32)(CommandLineParameterType.HasParameter));
            }
        }

        public bool Hidden
        {
            get
            {
                return m_hidden;
            }
            set
            {
                m_hidden = value;
            }
        }
    }
}
