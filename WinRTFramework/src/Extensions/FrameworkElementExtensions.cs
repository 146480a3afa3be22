/*
 * Adds an extension method on FrameworkElement that registers a change callback for a dependency
 * property picked by a lambda, handing everything to FrameworkElementAttachedProperties.
 */
using System;
using System.Linq.Expressions;
using Windows.UI.Xaml;

namespace WinRTFramework.Extensions
{
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// Registers a callback for DependencyPropertyChanged event.
        /// </summary>
        public static void RegisterDependencyPropertyChanged<T>(
            this FrameworkElement element, 
            Expression<Func<T>> dependencyPropertyFunc, 
            Action<DependencyPropertyChangedEventArgs> changedCallback)
        {
            // No argument checks happen here, so the element, expression and callback are passed
            // on as given.
            FrameworkElementAttachedProperties
                .RegisterDependencyPropertyBinding<T>(
                    element, dependencyPropertyFunc, changedCallback);
        }
    }
}
