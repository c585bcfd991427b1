using System;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// Being IDisposable, it can sit in a using block that disposes it even when the work throws,
	/// and Close is a separate member from Dispose.
	/// </summary>
	public interface IWaitDialogChanger : IDisposable
	{
		void SetCaption(string caption);

		void SetDescription(string description);

		void Close();

		/// <summary>The text shown while a long job runs (the description line).</summary>
		string WaitText { get; set; }

		/// <summary>Shows how many parts of a job are done.</summary>
		void InvokeWaitText(int done);

		/// <summary>The options parallel parts of a job run under (none set: the defaults).</summary>
		System.Threading.Tasks.ParallelOptions ParallelOptions { get; }

		/// <summary>Shows a step's text and its percent.</summary>
		void ProgressChanged(string text, int percent);

		/// <summary>True once the user has asked the job to stop.</summary>
		bool UserCanceled { get; }

		/// <summary>Moves on to the job's next step.</summary>
		void NextStep();
	}
}
