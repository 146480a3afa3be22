namespace WinRTFramework.Interfaces.Contracts.Sharing
{
	/// <summary>
	/// The sharing charm works differently in Windows 8 and Windows 8.1. This interface contains
	/// the common methods shared between the two version. The danger of this interface is that it
	/// isn't the exact implementation of the Windows platform.
	/// 
	/// BACKGROUND (from msdn)
	/// 
	/// In Windows 8, apps that use the share contract, which encompasses apps that send content 
	/// to other apps and apps that receive content from other apps, typically did the following:
	/// 
	/// Built UI to populate the Share Charm with content.
	/// 
	/// Declared support for the share contract.
	/// 
	/// Declared support for data formats that can be shared to and from the app.
	/// 
	/// Implemented code to send or receive data when the user initiated a share operation.
	/// 
	/// One of the improvements in Windows 8.1 is the separation of app declarations from data request handling.
	/// This means that the delayed rendering behavior is no longer counted as an activation, and source apps
	/// don't have to declare themselves in the manifest. This reduces resource usage significantly and enables
	/// a more streamlined sharing experience.
	/// 
	/// Windows 8.1 introduces extensibility functionality to the Sharing Charm. Apps can extend the sharing menu
	/// with more options by declaring an extension. The user appears to be sharing with their app, but in reality
	/// the sharing occurs through an external app or website. Source apps have been able to populate the Sharing
	/// Charm with custom actions and images, but now target apps can also populate the Sharing Charm with custom
	/// actions and images. Source apps can take advantage of this by populating the Sharing Charm with target apps
	/// without declaring inbound data types, and without needing the user to install the target app. The source
	/// app doesn't need Internet capability, but the target app does. Specifically, when a source app registers
	/// data to share, the OS provides apps that can receive the data.
	/// 
	/// source: http://msdn.microsoft.com/en-us/library/windows/apps/hh710050.aspx
	/// </summary>
	public interface ISharingService
	{
		/// <summary>
		/// Opens the system share UI.
		/// </summary>
		void ShowShareUI();
	}
}
