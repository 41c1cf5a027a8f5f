// Stands in for the data-system user message contract (module, message id, text).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public interface IUserMessage
	{
		ProgramModule Module { get; }
		int MessageId { get; }
		string Text { get; }
	}
}
