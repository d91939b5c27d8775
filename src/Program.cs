using System;

using ASCOM.Utilities;

namespace UtcTester
{
	internal class Program
	{
		private static TraceLogger logger;

		/// <summary>
		/// Uses the Chooser to pick a telescope driver, then repeatedly reads
		/// UTCDate over ~10 seconds and logs the values, exposing any drift.
		/// </summary>
		private static void Main(string[] args)
		{
			try
			{
				logger = new TraceLogger("", "UtcTester") { Enabled = true };
				Log("Starting UtcTester");

				// Let the user pick the driver via the ASCOM Chooser.
				var chooser = new Chooser { DeviceType = "Telescope" };
				var progId = chooser.Choose("");
				Log($"Testing ProgId: {progId}");

				// Instantiate the driver under test (late-bound; works for .NET and COM).
				var type = Type.GetTypeFromProgID(progId);
				Log($"Got type: {type.Name}, creating instance...");
				dynamic driver = Activator.CreateInstance(type);
				Log("Driver created OK");

				// UTCDate is read only after connecting.
				driver.Connected = true;
				Log("Driver connected OK");
				Log($"PC UTC time: {DateTime.UtcNow:yyyy-MM-dd:HH:mm:ss.fff}");

				// Repeatedly read UTCDate, logging both the formatted and the raw value.
				for (var i = 0; i < 10; i++)
				{
					DateTime scopeUtc = driver.UTCDate;
					// The second UTCDate read is a separate driver call, so the raw value can
					// differ slightly from scopeUtc.
					Log($"Telescope UTC is {scopeUtc:yyyy-MM-dd HH:mm:ss.fff}, {driver.UTCDate}");

					// One-second pause between reads makes the ten iterations span about ten
					// seconds.
					System.Threading.Thread.Sleep(1000);
				}

				Log("Disconnecting driver");
				driver.Connected = false;

				Log("Releasing driver");
				// Releasing the COM reference here ends the driver's lifetime promptly instead of
				// waiting for finalization; a .NET driver is a managed object with no COM reference.
				if (System.Runtime.InteropServices.Marshal.IsComObject(driver))
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(driver);
				}

				Log("Press any key to exit");
				Console.ReadKey();
			}
			catch (Exception ex)
			{
				// Log depends on logger, so a failure before logger is assigned would throw again
				// here.
				Log($"Exception: {ex.Message}\r\n{ex}");
			}
		}

		private static void Log(string message)
		{
			Console.WriteLine(message);
			logger.LogMessage("UtcTester", message);
		}
	}
}
