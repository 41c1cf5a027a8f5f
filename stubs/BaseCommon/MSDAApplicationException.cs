// Stands in for the data-system application exception that carries user messages.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[Serializable]
	public class MSDAApplicationException : ApplicationException
	{
		private readonly List<IUserMessage> m_messages = new List<IUserMessage>();

		public MSDAApplicationException(IUserMessage message)
			: base(message == null ? null : message.Text)
		{
			m_messages.Add(message);
		}

		public IList<IUserMessage> UserMessages { get { return m_messages; } }
	}
}
