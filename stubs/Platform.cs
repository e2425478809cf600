// Stand-in for the rest of the host platform that the scripts in src/ use: instruments, bars,
// globals, brush serialization, property attributes and drawing. Drawing writes a line to
// standard output, as there is no chart here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Media;
using NinjaTrader.Cbi;

namespace NinjaTrader.Cbi
{
	public enum InstrumentType { Stock, CryptoCurrency }

	public class Instrument
	{
		public Instrument()
		{
			MasterInstrument = new MasterInstrument();
		}

		public MasterInstrument MasterInstrument { get; private set; }
	}

	public class MasterInstrument
	{
		public InstrumentType InstrumentType { get; set; }
	}
}

namespace NinjaTrader.Data
{
	/// <summary>
	/// The bars handed to an indicator, oldest first.
	/// </summary>
	public class Bars
	{
		public Bars(Instrument instrument)
		{
			Instrument = instrument;
			Time = new List<DateTime>();
			High = new List<double>();
			Low = new List<double>();
			Close = new List<double>();
			Volume = new List<double>();
		}

		public Instrument Instrument { get; private set; }
		public List<DateTime> Time { get; private set; }
		public List<double> High { get; private set; }
		public List<double> Low { get; private set; }
		public List<double> Close { get; private set; }
		public List<double> Volume { get; private set; }

		public void Add(DateTime time, double high, double low, double close, double volume)
		{
			Time.Add(time);
			High.Add(high);
			Low.Add(low);
			Close.Add(close);
			Volume.Add(volume);
		}
	}
}

namespace NinjaTrader.Core
{
	public static class Globals
	{
		public static string InstallDir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

		/// <summary>
		/// Crypto volume is stored in hundred-millionths of a coin; this gives it in coins.
		/// </summary>
		public static double ToCryptocurrencyVolume(long volume)
		{
			return volume / 100000000.0;
		}
	}
}

namespace NinjaTrader.Core.FloatingPoint
{
	/// <summary>
	/// Placeholder: src/ names this namespace in using lines but uses nothing from it.
	/// </summary>
	public static class Placeholder
	{
	}
}

namespace NinjaTrader.Gui
{
	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return new BrushConverter().ConvertToInvariantString(brush);
		}

		public static Brush StringToBrush(string value)
		{
			return (Brush)new BrushConverter().ConvertFromInvariantString(value);
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string editorTypeName)
		{
			EditorTypeName = editorTypeName;
		}

		public string EditorTypeName { get; private set; }
		public string Filter { get; set; }
	}
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification { Left }
}

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public static class Draw
	{
		public static void Diamond(IndicatorBase owner, string tag, bool isAutoScale, DateTime time, double y, Brush brush)
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Diamond {0} {1:yyyy-MM-dd HH:mm:ss} {2} {3}", tag, time, y, brush));
		}
	}

	public class PriceLevel
	{
	}
}
