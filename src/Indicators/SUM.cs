/*
 * Keeps a running sum of the last Period input values, updating in constant time per bar by adding
 * the newest input and subtracting the value that leaves the window. A factory method caches
 * instances by input and period.
 */
#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.Gui.Chart;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	public class SUM : Indicator
	{
		#region Properties

		[NinjaScriptProperty]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		[Range(1, int.MaxValue)]
		public int Period
		{ get; set; }

		#endregion

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= NinjaTrader.Custom.Resource.NinjaScriptIndicatorDescriptionSUM;
				Name										= NinjaTrader.Custom.Resource.NinjaScriptIndicatorNameSUM;
				IsSuspendedWhileInactive					= true;
				Period										= 14;
				AddPlot(Brushes.DarkCyan, NinjaTrader.Custom.Resource.NinjaScriptIndicatorNameSUM);
			}
		}

		protected override void OnBarUpdate()
		{
			// Before Period bars exist, nothing is subtracted, so the value is the sum of all bars
			// so far. Example with Period 3 and inputs 1, 2, 3, 4: the sums are 1, 3, 6, and then
			// 6 + 4 - 1 = 9.
			Value[0] = Input[0] + (CurrentBar > 0 ? Value[1] : 0) - (CurrentBar >= Period ? Input[Period] : 0);
		}
	}
}

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : IndicatorBase
	{
		public SUM SUM(ISeries<double> input, int period)
		{
			// Reuses a cached SUM for the same input series and period instead of building a new
			// one on each call.
			return CacheIndicator(input, cached => cached.Period == period, () => new SUM { Period = period });
		}
	}
}
