/*
 * Declares two enums for drawing tools: an internal choice of highlighting a region by time or by
 * price, and five public text anchor positions whose display goes through a resource-based
 * converter.
 */
#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Core.FloatingPoint;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	internal enum RegionHighlightMode {Time, Price};
	[TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
	public enum TextPosition {BottomLeft, BottomRight, Center, TopLeft, TopRight};
}
