namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// The views of one device: its skin, a plot of one of its values, its shared dictionary
	/// entries, or its metadata.
	/// </summary>
	public enum VisualizationType
	{
		GraphicalSkin,
		Graph,
		Dictionary,
		Metadata
	}
}
