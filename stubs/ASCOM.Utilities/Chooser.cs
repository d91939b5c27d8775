// Stand-in for the ASCOM.Utilities.Chooser dialog: asks for the driver's ProgId on the console.
using System;

namespace ASCOM.Utilities
{
	public class Chooser
	{
		public string DeviceType { get; set; }

		/// <summary>
		/// Returns the ProgId typed, or an empty string, as a cancelled dialog does.
		/// </summary>
		public string Choose(string progId)
		{
			Console.Write($"{DeviceType} ProgId: ");
			return Console.ReadLine() ?? "";
		}
	}
}
