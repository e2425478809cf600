// Plays the host platform's part through the stand-in in stubs/: creates the named indicator,
// applies the settings, hands it the bars and prints one line a bar.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.Indicators;

public static class Program
{
	/// <summary>
	/// Arguments: bars file (time,open,high,low,close,volume a line), indicator name, instrument type
	/// (optional), then Name=Value settings.
	/// </summary>
	public static void Main(string[] args)
	{
		var instrument = new Instrument();
		var settings = args.Skip(2).ToList();
		if (settings.Count > 0 && !settings[0].Contains("="))
		{
			instrument.MasterInstrument.InstrumentType = (InstrumentType)Enum.Parse(typeof(InstrumentType), settings[0]);
			settings.RemoveAt(0);
		}

		var bars = new Bars(instrument);
		foreach (string line in File.ReadLines(args[0]))
		{
			string[] fields = line.Split(',');
			double[] values = fields.Skip(1).Select(field => double.Parse(field, CultureInfo.InvariantCulture)).ToArray();
			bars.Add(DateTime.Parse(fields[0], CultureInfo.InvariantCulture), values[1], values[2], values[3], values[4]);
		}

		Type type = typeof(Indicator).Assembly.GetTypes().Single(t => t.Name == args[1] && t.IsSubclassOf(typeof(Indicator)));
		var indicator = (Indicator)Activator.CreateInstance(type);
		foreach (string setting in settings)
		{
			string[] pair = setting.Split(new[] { '=' }, 2);
			PropertyDescriptor property = TypeDescriptor.GetProperties(indicator)[pair[0]];
			property.SetValue(indicator, property.Converter.ConvertFromInvariantString(pair[1]));
		}

		indicator.SetBars(bars);
		for (int bar = 0; bar < bars.Time.Count; bar++)
		{
			indicator.Update(bar);
			var line = new[] { bars.Time[bar].ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) }
				.Concat(indicator.Values.Select(plot => plot.IsValidDataPointAt(bar) ? plot.GetValueAt(bar).ToString(CultureInfo.InvariantCulture) : ""));
			if (indicator.BackBrushes.IsValidDataPointAt(bar))
				line = line.Concat(new[] { indicator.BackBrushes.GetValueAt(bar).ToString() });
			Console.WriteLine(string.Join(",", line));
		}
	}
}
