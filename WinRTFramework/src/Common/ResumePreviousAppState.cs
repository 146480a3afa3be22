/*
 * Tells resume handlers whether the app was only suspended or had been terminated.
 */
namespace WinRTFramework.Common
{
	public enum ResumePreviousAppState
	{
		Suspended,
		Terminated
	}
}
