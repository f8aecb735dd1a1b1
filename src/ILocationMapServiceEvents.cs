namespace Service.Mapping.Brivirix.QuataLix
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Represents the method that handles the closing of the map form.
	/// </summary>
	[System.ComponentModel.Description("Represents the method that handles the closing of the map form.")]
	[ComVisible(false)]
	public delegate void MapFormClosedEventHandler();

	/// <summary>
	/// Represents the method that receives a captured map: its state XML and its BMP picture.
	/// </summary>
	[System.ComponentModel.Description("Represents the method that receives a captured map.")]
	[ComVisible(false)]
	public delegate void MapCapturedEventHandler(string mapState, byte[] mapImage);

	/// <summary>
	/// COM source interface of the location map service: the events the host receives.
	/// </summary>
	[Guid("B4E3D1A2-7C58-4F0B-8E26-91A4C3D5E7F2")]
	[System.ComponentModel.Description("COM source interface of the location map service.")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ILocationMapServiceEvents
	{
		/// <summary>
		/// Occurs after the map form is closed.
		/// </summary>
		[DispId(1)]
		[System.ComponentModel.Description("Occurs after the map form is closed.")]
		void OnFormClosed();

		/// <summary>
		/// Occurs when a map has been captured.
		/// </summary>
		/// <param name="mapState">The map state XML.</param>
		/// <param name="mapImage">The map picture as BMP bytes.</param>
		[DispId(2)]
		[System.ComponentModel.Description("Occurs when a map has been captured.")]
		void OnMapCaptured(string mapState, byte[] mapImage);
	}
}
