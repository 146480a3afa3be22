/*
 * Adds handling for query text from a search activation to the search contract.
 */
namespace WinRTFramework.Interfaces.Contracts.Search
{
	public interface ISupportSearchActivation : ISupportSearchContract
	{
		void ProcessActivationQueryText(string language, string queryText);
	}
}
