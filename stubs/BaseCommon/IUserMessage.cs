// Stands in for the data-system user message contract (message id, text).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public interface IUserMessage
	{
		int MessageId { get; }
		string Text { get; }
	}
}
