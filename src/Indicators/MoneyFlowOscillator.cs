/*
 * Computes a money flow oscillator by weighting each bar's volume with a multiplier between -1 and
 * +1, taken from how the bar's range overlaps the previous bar's. It then divides the Period-bar
 * sum of those weighted volumes by the Period-bar sum of raw volume. OnStateChange sets defaults
 * and creates the mfv series once data is loaded. OnBarUpdate fills mfv on every bar but writes
 * the plot only after Period bars. For crypto instruments, volumes pass through
 * ToCryptocurrencyVolume first.
 */
#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.Core;
using System;
using NinjaTrader.Gui.Chart;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	public class MoneyFlowOscillator : Indicator
	{
		/// <summary>
		/// Per-bar weighted volume; SUM reads it, so every bar, including the first, must get a
		/// value.
		/// </summary>
		private Series<double> mfv;

		private double divisor;
		private double multiplier;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= NinjaTrader.Custom.Resource.NinjaScriptIndicatorDescriptionMoneyFlowOscillator;
				Name										= NinjaTrader.Custom.Resource.NinjaScriptIndicatorNameMoneyFlowOscillator;
				IsOverlay									= false;
				DrawOnPricePanel							= false;
				IsSuspendedWhileInactive					= true;
				Period										= 20;
				AddPlot(Brushes.DodgerBlue, NinjaTrader.Custom.Resource.NinjaScriptIndicatorMoneyFlowLine);
                AddLine(Brushes.DarkGray, 0, NinjaTrader.Custom.Resource.NinjaScriptIndicatorZeroLine);
			} else if (State == State.DataLoaded)
            {
                #region Code for calculating the MFV & MF
                mfv = new Series<double>(this); // MoneyFlowVolume - multiplier * volume
                #endregion
            }
		}

		protected override void OnBarUpdate()
		{
			if (CurrentBar > 0)
            {
                divisor = High[0] - Low[1] + (High[1] - Low[0]) == 0 ? 0.00001 : High[0] - Low[1] + (High[1] - Low[0]);
                // A full gap below the prior bar gives -1, above gives +1; otherwise e.g. H0=10,
                // L1=8, H1=11, L0=9 gives divisor 4 and (2 - 2) / 4 = 0.
                multiplier = Math.Round(High[0] < Low[1] ? -1 : Low[0] > High[1] ? 1 : (High[0] - Low[1] - (High[1] - Low[0])) / divisor, 2);

                #region Crypto currency
                mfv[0] = multiplier * (Instrument.MasterInstrument.InstrumentType == InstrumentType.CryptoCurrency ? NinjaTrader.Core.Globals.ToCryptocurrencyVolume((long)Volume[0]) : Volume[0]);
                #endregion

                // Earlier bars leave the plot unset, because a full Period window of volume is not
                // yet available.
                if (CurrentBar >= Period)
                {
                    // Raw volume is summed first, and the whole sum is converted for crypto below,
                    // matching how each mfv entry was converted.
                    double avol = SUM(Volume, Period)[0];

                    #region Crypto currency
                    if (Instrument.MasterInstrument.InstrumentType == InstrumentType.CryptoCurrency)
                    {
                        avol = NinjaTrader.Core.Globals.ToCryptocurrencyVolume((long)avol);
                    }
                    #endregion

                    // Rounded to three decimals; a value of 0.14 is what DalmeDex scales to 14.
                    Values[0][0] = Math.Round(SUM(mfv, Period)[0] / avol, 3);
                }
            }
            else
            {
                // The first bar has no previous bar to compare against, so its weighted volume is
                // seeded as zero.
                mfv[0] = 0;
            }
		}

		#region Properties

		[NinjaScriptProperty]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		[Range(1, int.MaxValue)]
		public int Period
		{ get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public Series<double> MoneyFlow
        {
            get { return Values[0]; }
        }
		#endregion
	}
}

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : IndicatorBase
	{
		public MoneyFlowOscillator MoneyFlowOscillator(int period)
		{
			// Returns an existing instance for the same input and period when one is cached, so
			// repeated calls on every bar do not create new indicators.
			return CacheIndicator(Input, cached => cached.Period == period, () => new MoneyFlowOscillator { Period = period });
		}
	}
}
