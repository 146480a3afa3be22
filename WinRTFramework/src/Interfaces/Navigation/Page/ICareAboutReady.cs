namespace WinRTFramework.Interfaces.Navigation.Page
{
	/// <summary>
	/// This is intended for use by the page of a view model. This will communicate that it's
	/// ready for processing.
	/// </summary>
	public interface ICareAboutReady
	{
		/// <summary>
		/// Called on the page to report that it is ready for processing.
		/// </summary>
		void OnReady();
	}
}
