// Stands in for the OEM's labour time guide program (GMLTGGWM.exe), run by the job screen with
// "<folder>\, <labour rate>, <units per hour>, <VIN>,true".
// It reads LABORTIME.TXT in the folder: blocks of key=value lines, each begun by a VIN= line whose
// value starts the vehicle's VIN (empty: any VIN). The first block that fits is written, without
// its VIN= line, to LTGoutput.txt in the folder it is started in.
using System;
using System.Collections.Generic;
using System.IO;

namespace LaborTimeGuide
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			string[] parts = string.Join(" ", args).Split(',');
			string folder = parts[0].Trim().Replace('\\', Path.DirectorySeparatorChar);
			string vin = parts.Length > 3 ? parts[3].Trim() : string.Empty;

			var output = new List<string>();
			bool inBlock = false;
			foreach (string line in File.ReadAllLines(Path.Combine(folder, "LABORTIME.TXT")))
			{
				if (line.StartsWith("VIN="))
				{
					if (output.Count > 0)
						break;
					inBlock = vin.StartsWith(line.Substring(4).Trim());
				}
				else if (inBlock && line.Contains("="))
				{
					output.Add(line.Trim());
				}
			}
			File.WriteAllLines("LTGoutput.txt", output);
		}
	}
}
