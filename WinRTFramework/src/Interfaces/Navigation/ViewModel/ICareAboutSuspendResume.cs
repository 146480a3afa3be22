/*
 * Lets a view model take part in suspend and resume, learning whether it was suspended or
 * terminated.
 */
using WinRTFramework.Common;

namespace WinRTFramework.Interfaces.Navigation.ViewModel
{
	public interface ICareAboutSuspendResume
	{
		void Suspending();

		void Resumed(object navigationParameter, ResumePreviousAppState previousAppState);
	}
}
