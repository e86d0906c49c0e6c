namespace Rallato.Shared.Settings.Chart
{
	/// <summary>
	/// The tooth pictures the 2D chart draws the teeth with.
	/// </summary>
	public enum EToothSets
	{
		Shaded,
		LightShaded,
		ShadedGrey,
		Outline,
		ColoredOutline
	}

	/// <summary>
	/// How the chart background is filled: a gradient from the inner colour, or the inner colour.
	/// </summary>
	public enum EBackgroundStyle
	{
		Gradient,
		Solid
	}
}
