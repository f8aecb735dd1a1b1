namespace Service.Mapping.Brivirix.QuataLix
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// COM default interface of the location map service.
	/// </summary>
	[Guid("6A0C2B0E-3F61-4C52-9A57-2D1E8B7C4F10")]
	[System.ComponentModel.Description("COM default interface of the location map service.")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILocationMapService
	{
		/// <summary>
		/// Initializes the application.
		/// </summary>
		[System.ComponentModel.Description("Initializes the application.")]
		void Initialize(
			string settingsRegistryPath,
			string applicationURL,
			string applicationId,
			string securityToken,
			string mapState,
			int mapWidth,
			int mapHeight);

		/// <summary>
		/// Adds an address label to the map labels collection.
		/// </summary>
		[System.ComponentModel.Description("Adds an address label to the map labels collection.")]
		void AddAddressLabel(
			string id,
			int type,
			string caption,
			string address,
			string locality,
			string adminDistrict,
			string postalCode,
			string country,
			string information,
			double latitude,
			double longitude,
			string confidence,
			byte[] bitmap);

		/// <summary>
		/// Gets the attributes of an address label from the map labels collection.
		/// </summary>
		[System.ComponentModel.Description("Gets the attributes of an address label from the map labels collection.")]
		bool GetAddressLabel(
			string id,
			out int type,
			out string caption,
			out string address,
			out string locality,
			out string adminDistrict,
			out string postalCode,
			out string country,
			out string information,
			out double latitude,
			out double longitude,
			out string confidence);

		/// <summary>
		/// Shows the map form.
		/// </summary>
		[System.ComponentModel.Description("Shows the map form.")]
		void Show();

		/// <summary>
		/// Shows the map form as a modal dialog box.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I4)]
		[System.ComponentModel.Description("Shows the map form as a modal dialog box.")]
		int ShowDialog();

		/// <summary>
		/// Closes the map form.
		/// </summary>
		[System.ComponentModel.Description("Closes the map form.")]
		void Close();
	}
}
