namespace mp
{
	public enum ProductType
	{
		// important: do not change!
		Consumable			= 0,
		/// <summary>
		/// Explicit values are part of the plugin's interface.
		/// </summary>
		NonConsumable		= 1,
		Subscription		= 2,
	}
}
