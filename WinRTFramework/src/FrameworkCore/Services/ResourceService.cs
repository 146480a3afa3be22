/*
 * Looks up the app's localized strings by resource name, passing each lookup straight to the
 * ResourceLoader given at construction.
 */
using Windows.ApplicationModel.Resources;
using WinRTFramework.Interfaces.Resources;

namespace WinRTFramework.FrameworkCore.Services
{
    /// <summary>
    /// The app's strings from its resource loader.
    /// </summary>
    public class ResourceService : IResourceService
    {
        private readonly ResourceLoader _resourceLoader;

        public ResourceService(ResourceLoader resourceLoader)
        {
            _resourceLoader = resourceLoader;
        }

        public string GetString(string resource)
        {
            return _resourceLoader.GetString(resource);
        }
    }
}
