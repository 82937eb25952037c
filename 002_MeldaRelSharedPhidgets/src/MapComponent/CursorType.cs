namespace MeldaRel.SharedPhidgets.MapComponent
{
	/// <summary>
	/// The mouse cursors that the map page shows: Crosshair while something is being placed.
	/// </summary>
	public enum CursorType
	{
		Default,
		Crosshair
	}
}
