namespace NinjaTrader.Custom
{
	/// <summary>
	/// The scripts' display text, read by name; the Display attributes look up Name and GroupName
	/// here, and ResourceEnumConverter the enum type's name followed by the value's.
	/// </summary>
	public static class Resource
	{
		public static string NinjaScriptIndicatorDescriptionMoneyFlowOscillator { get { return "Money-flow volume over Period bars divided by volume over Period bars."; } }
		public static string NinjaScriptIndicatorDescriptionSUM { get { return "Sum of the input over the last Period bars."; } }
		public static string NinjaScriptIndicatorMoneyFlowLine { get { return "Money flow"; } }
		public static string NinjaScriptIndicatorNameMoneyFlowOscillator { get { return "Money Flow Oscillator"; } }
		public static string NinjaScriptIndicatorNameSUM { get { return "SUM"; } }
		public static string NinjaScriptIndicatorZeroLine { get { return "Zero line"; } }
		public static string NinjaScriptParameters { get { return "Parameters"; } }
		public static string Period { get { return "Period"; } }
		public static string TextPositionBottomLeft { get { return "Bottom left"; } }
		public static string TextPositionBottomRight { get { return "Bottom right"; } }
		public static string TextPositionCenter { get { return "Center"; } }
		public static string TextPositionTopLeft { get { return "Top left"; } }
		public static string TextPositionTopRight { get { return "Top right"; } }
	}
}
