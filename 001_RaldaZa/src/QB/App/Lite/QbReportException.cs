/*
 * Exception that QbReport throws, keeping the original failure as its inner exception, with the
 * standard constructors including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace QB.App.Lite
{
	internal class QbReportException : Exception
	{
		public QbReportException()
		{
		}

		public QbReportException(string message) : base(message)
		{
		}

		public QbReportException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected QbReportException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
