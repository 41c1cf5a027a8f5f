// Stands in for the data-system user message: a module and a message enum value; the text is the
// enum name (the modules' own resource strings are not looked up).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class UserMessage : IUserMessage
	{
		private readonly ProgramModule m_module;
		private readonly Enum m_message;
		private readonly string m_detail;

		public UserMessage(ProgramModule module, Enum message)
			: this(0, string.Empty, module, message)
		{
		}

		public UserMessage(int severity, string detail, ProgramModule module, Enum message)
		{
			m_module = module;
			m_message = message;
			m_detail = detail;
		}

		public int MessageId { get { return Convert.ToInt32(m_message); } }

		public string Text
		{
			get { return m_module + ": " + m_message + (string.IsNullOrEmpty(m_detail) ? "" : " " + m_detail); }
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
