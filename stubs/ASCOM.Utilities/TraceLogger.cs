// Stand-in for ASCOM.Utilities.TraceLogger: appends each message to a plain text log file.
using System;
using System.IO;

namespace ASCOM.Utilities
{
	public class TraceLogger
	{
		private readonly string path;

		/// <summary>
		/// An empty file name means a file named after the log type in the working folder.
		/// </summary>
		public TraceLogger(string logFileName, string logFileType)
		{
			path = logFileName == "" ? logFileType + ".txt" : logFileName;
		}

		public bool Enabled { get; set; }

		public void LogMessage(string identifier, string message)
		{
			if (Enabled)
			{
				File.AppendAllText(path, $"{DateTime.Now:HH:mm:ss.fff} {identifier} {message}{Environment.NewLine}");
			}
		}
	}
}
