namespace mp
{
	public enum MessageStatus
	{
		// important: do not change!
		NotSent				= 0,
		/// <summary>
		/// Explicit values are part of the plugin's interface.
		/// </summary>
		Pending				= 1,
		Billed				= 2,
		Failed				= 3,
	}
}
