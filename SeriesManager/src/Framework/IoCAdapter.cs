/*
 * Supplies view-model types and instances to the WinRTFramework container. GetAllRegisteredTypes
 * lazily yields a fixed list of view-model types, and GetInstanceOfType builds whatever type it is
 * asked for through reflection.
 */
using System;
using System.Collections.Generic;
using WinRTFramework.FrameworkConfiguration;
using SeriesManager.ViewModel;

namespace SeriesManager.Framework
{
    internal class IoCAdapter : IIoCAdapter
    {
        public IEnumerable<Type> GetAllRegisteredTypes()
        {
            yield return typeof(ActorViewModel);
            yield return typeof(AirViewModel);
            yield return typeof(EpisodeViewModel);
            yield return typeof(MediaDetailViewModel);
            yield return typeof(MediaViewModel);
            yield return typeof(SearchViewModel);
            yield return typeof(SeasonViewModel);
            yield return typeof(SeriesViewModel);
            yield return typeof(SubscriptionViewModel);
            yield return typeof(SettingsViewModel);
        }

        public object GetInstanceOfType(Type t)
        {
            // Activator.CreateInstance needs a public parameterless constructor and returns a new
            // object on each call. The type does not have to appear in the list above.
            return Activator.CreateInstance(t);
        }
    }
}
