/*
 * Checks that the converter TypeDescriptor finds for TextPosition shows a value as its Resource
 * text and reads that text back into the value.
 */
using System.ComponentModel;
using NinjaTrader.NinjaScript.DrawingTools;
using Xunit;

public class TextPositionTests
{
	[Fact]
	public void ConverterNamedByStringShowsAndReadsResourceText()
	{
		TypeConverter converter = TypeDescriptor.GetConverter(typeof(TextPosition));

		Assert.Equal("Top left", converter.ConvertToInvariantString(TextPosition.TopLeft));
		Assert.Equal(TextPosition.BottomRight, converter.ConvertFromInvariantString("Bottom right"));
	}
}
