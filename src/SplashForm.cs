namespace Service.Mapping.Brivirix.QuataLix
{
	using System.Windows.Forms;

	/// <summary>
	/// The borderless splash window shown while the application initializes.
	/// </summary>
	[System.ComponentModel.Description("The borderless splash window shown while the application initializes.")]
	internal class SplashForm : Form
	{
		/// <summary>
		/// Initializes a new instance of the SplashForm class.
		/// </summary>
		[System.ComponentModel.Description("Initializes a new instance of the SplashForm class.")]
		public SplashForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			BackgroundImage = Properties.Resources.Splash;
			ClientSize = BackgroundImage.Size;
		}
	}
}
