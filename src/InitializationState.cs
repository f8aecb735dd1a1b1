namespace Service.Mapping.Brivirix.QuataLix
{
	/// <summary>
	/// The states of the map form's initialization.
	/// </summary>
	[System.ComponentModel.Description("The states of the map form's initialization.")]
	internal enum InitializationState
	{
		/// <summary>
		/// The map is loading.
		/// </summary>
		Initializing,

		/// <summary>
		/// The map is ready.
		/// </summary>
		Initialized,

		/// <summary>
		/// The map's session failed.
		/// </summary>
		InitializationFailure
	}
}
