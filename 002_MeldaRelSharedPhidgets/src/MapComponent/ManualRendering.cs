namespace MeldaRel.SharedPhidgets.MapComponent
{
	/// <summary>
	/// The size an AwarenessView is drawn at: Standard follows the map's zoom, the others are
	/// chosen by the user.
	/// </summary>
	public enum ManualRendering
	{
		Standard,
		Large,
		Small,
		Tiny
	}
}
