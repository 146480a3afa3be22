/*
 * Base class for page view models, mirroring AppX.NavigationBarIsOpen and forwarding the back
 * command to the injected navigation service. Construction subscribes to AppX.PropertyChanged and
 * OnNavigatedFrom unsubscribes, so overrides of OnNavigatedFrom must call the base method.
 * NavigationService has to be assigned before BackCommand is executed or queried, because both
 * delegates read it.
 */
using System.ComponentModel;
using WinRTFramework.Common;
using Windows.UI.Core;
using System.Windows.Input;
using WinRTFramework.Interfaces.Navigation.ViewModel;
using WinRTFramework.Interfaces.Navigation;
using Windows.System;
using Windows.UI.Xaml.Controls;

namespace SeriesManager.ViewModel {
    public class ViewModelBase : BindableBase, IRequireNavigationService, ICareAboutNavigationFlow, ICareAboutSuspendResume {
 

        public INavigationService NavigationService { protected get; set; }

        public ICommand BackCommand { get; private set; }

        /// <summary>
        /// Reads and writes the singleton, so all view models share one open state.
        /// </summary>
        public bool NavigationBarIsOpen {
            get {
                return AppX.Instance.NavigationBarIsOpen;
            }

            set {
                AppX.Instance.NavigationBarIsOpen = value;
            }
        }


        public ViewModelBase() {
            AppX.Instance.PropertyChanged += Instance_PropertyChanged;
            BackCommand = new DelegateCommand<ItemClickEventArgs>(OnBackExecuted, OnBackCanExecute);
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e){
            // Re-raises the change under this object's name so bindings to this view model update.
            if (e.PropertyName == "NavigationBarIsOpen") {
                OnPropertyChanged("NavigationBarIsOpen");
            }
        }


        public void Resumed(object navigationParameter, ResumePreviousAppState previousAppState) {
            // Only a resume from the Suspended state runs OnNavigatedTo again with the same
            // parameter.
            if (previousAppState == ResumePreviousAppState.Suspended) {
                OnNavigatedTo(navigationParameter);
            }
        }

        public virtual void Suspending() {
        }


        /// <summary>
        /// A page left is not shown again (each navigation gets a new view model), so it stops
        /// following AppX here.
        /// </summary>
        public virtual void OnNavigatedFrom() {
            AppX.Instance.PropertyChanged -= Instance_PropertyChanged;
        }

        public virtual void OnNavigatedTo(object navigationParameter) {
        }

        private void OnBackExecuted(ItemClickEventArgs args) {
            NavigationService.GoBackCommand.Execute(args);
        }

        private bool OnBackCanExecute(ItemClickEventArgs args) {
            return NavigationService.GoBackCommand.CanExecute(args);
        }


        public virtual void OnNavigatingFrom() {
        }
    }
}
