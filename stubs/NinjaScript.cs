// Stand-in for the host platform's script base: the lifecycle, bars, series and output that the
// scripts in src/ use. There is no chart, output window or speaker here, so output goes to
// standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;

namespace NinjaTrader.NinjaScript
{
	public enum State { SetDefaults, DataLoaded }

	public enum Calculate { OnBarClose }

	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute
	{
	}

	public interface ISeries<T>
	{
		T this[int barsAgo] { get; }

		T GetValueAt(int barIndex);
	}

	/// <summary>
	/// One value a bar: [0] is the owner's current bar and [n] the value n bars before it. Given a
	/// source, it reads that at the owner's bar instead of holding values of its own.
	/// </summary>
	public class Series<T> : ISeries<T>
	{
		private readonly IndicatorBase owner;
		private readonly Func<int, T> source;
		private readonly Dictionary<int, T> values = new Dictionary<int, T>();

		public Series(IndicatorBase owner)
		{
			this.owner = owner;
		}

		internal Series(IndicatorBase owner, Func<int, T> source)
			: this(owner)
		{
			this.source = source;
		}

		public T this[int barsAgo]
		{
			get { return GetValueAt(owner.CurrentBar - barsAgo); }
			set { values[owner.CurrentBar - barsAgo] = value; }
		}

		public T GetValueAt(int barIndex)
		{
			T value;
			return source != null ? source(barIndex) : values.TryGetValue(barIndex, out value) ? value : default(T);
		}

		public bool IsValidDataPointAt(int barIndex)
		{
			return values.ContainsKey(barIndex);
		}
	}

	/// <summary>
	/// The defaults pass runs as an indicator is created, DataLoaded once bars are attached, then
	/// OnBarUpdate once a bar, oldest first. Readable as a series through its first plot.
	/// </summary>
	public abstract class IndicatorBase : ISeries<double>
	{
		private readonly List<IndicatorBase> nested = new List<IndicatorBase>();
		private Bars bars;
		private ISeries<double> handedInput;

		protected IndicatorBase()
		{
			Values = new List<Series<double>>();
			Lines = new List<double>();
			BackBrushes = new Series<Brush>(this);
			CurrentBar = -1;
			State = State.SetDefaults;
			OnStateChange();
		}

		public State State { get; private set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public Calculate Calculate { get; set; }
		public bool IsOverlay { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public Gui.Chart.ScaleJustification ScaleJustification { get; set; }

		public int CurrentBar { get; private set; }
		public Instrument Instrument { get { return bars.Instrument; } }
		public ISeries<DateTime> Time { get; private set; }
		public ISeries<double> High { get; private set; }
		public ISeries<double> Low { get; private set; }
		public ISeries<double> Volume { get; private set; }
		public ISeries<double> Input { get; private set; }

		public List<Series<double>> Values { get; private set; }
		public Series<double> Value { get { return Values[0]; } }
		public List<double> Lines { get; private set; }
		public Series<Brush> BackBrushes { get; private set; }

		/// <summary>
		/// Colours the bar being processed, and that bar only.
		/// </summary>
		public Brush BackBrush
		{
			get { return BackBrushes[0]; }
			set { BackBrushes[0] = value; }
		}

		public double this[int barsAgo] { get { return Value[barsAgo]; } }

		public double GetValueAt(int barIndex)
		{
			return Value.GetValueAt(barIndex);
		}

		/// <summary>
		/// Attaches the bars, with their close as the input unless another series is handed in.
		/// </summary>
		public void SetBars(Bars bars, ISeries<double> input = null)
		{
			this.bars = bars;
			Time = new Series<DateTime>(this, i => bars.Time[i]);
			High = new Series<double>(this, i => bars.High[i]);
			Low = new Series<double>(this, i => bars.Low[i]);
			Volume = new Series<double>(this, i => bars.Volume[i]);
			Input = new Series<double>(this, input == null ? (Func<int, double>)(i => bars.Close[i]) : input.GetValueAt);
			State = State.DataLoaded;
			OnStateChange();
		}

		/// <summary>
		/// Runs OnBarUpdate on every bar after the last one processed, up to barIndex.
		/// </summary>
		public void Update(int barIndex)
		{
			while (CurrentBar < barIndex)
			{
				CurrentBar++;
				OnBarUpdate();
			}
		}

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		protected void AddPlot(Brush brush, string name)
		{
			Values.Add(new Series<double>(this));
		}

		protected void AddLine(Brush brush, double value, string name)
		{
			Lines.Add(value);
		}

		/// <summary>
		/// Gives back the indicator that an earlier call with this input and the same settings made,
		/// else attaches the one that create makes; either way computed up to the current bar.
		/// </summary>
		protected T CacheIndicator<T>(ISeries<double> input, Func<T, bool> sameSettings, Func<T> create) where T : IndicatorBase
		{
			T indicator = nested.OfType<T>().FirstOrDefault(cached => cached.handedInput == input && sameSettings(cached));
			if (indicator == null)
			{
				indicator = create();
				indicator.handedInput = input;
				indicator.SetBars(bars, input);
				nested.Add(indicator);
			}
			indicator.Update(CurrentBar);
			return indicator;
		}

		public void Print(object value)
		{
			Console.WriteLine(value);
		}

		public void PlaySound(string soundFile)
		{
			Console.WriteLine("PlaySound " + soundFile);
		}
	}
}
