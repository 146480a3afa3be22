/*
 * Lets the framework enumerate registered types and resolve an instance of each one.
 */
using System.Collections.Generic;

namespace WinRTFramework.FrameworkConfiguration
{
	public interface IIoCAdapter
	{
		IEnumerable<System.Type> GetAllRegisteredTypes();

		object GetInstanceOfType(System.Type t);
	}
}
