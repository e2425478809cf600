/*
 * Defines TrendLevel as a PriceLevel subclass with no members of its own, so all of its behavior
 * comes from PriceLevel.
 */
#region Using declarations
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Core.FloatingPoint;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public class TrendLevel : PriceLevel
	{
		#region Public methods
		public TrendLevel()
			: base()
		{
		}
		#endregion
	}
}
