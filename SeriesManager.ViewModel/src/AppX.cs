/*
 * Lazily created singleton that holds the app-wide state shared by every page: the series
 * collection, the theme and language kept in roaming settings, and five episode lists grouped by
 * air time. Each series added to Series gets a PropertyChanged handler, and subscribed series have
 * their episodes merged into the air lists. Flipping a series' Subscription later adds or strips
 * its episodes. Changing Language rewrites every subscribed series and sends it to API.Update.
 */
using SeriesManager.API;
using SeriesManager.Enum;
using SeriesManager.Model;
using SeriesManager.Model.Comparer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Windows.Storage;
using Windows.System.UserProfile;
using Windows.UI.Xaml;

namespace SeriesManager.ViewModel {
    public class AppX : BindableBase {
        /// <summary>
        /// Series must exist and be hooked before anything is added, since only additions seen by
        /// the handler reach the air lists.
        /// </summary>
        private AppX() {
            Series = new ObservableCollection<SeriesModel>();
            Series.CollectionChanged += Series_CollectionChanged;

            // A stored theme overrides the Dark field default; if the stored text does not parse,
            // TryParse still writes default(ElementTheme) into theme.
            if(ApplicationData.Current.RoamingSettings.Values.ContainsKey("Theme"))
                System.Enum.TryParse(ApplicationData.Current.RoamingSettings.Values["Theme"].ToString(), out theme);

            AirDay = new List<EpisodeModel>();
            AirWeek = new List<EpisodeModel>();
            AirMonth = new List<EpisodeModel>();
            AirYear = new List<EpisodeModel>();
            AirOther = new List<EpisodeModel>();
            this.API = new TVDB();
        }

        private static AppX instance;
        /// <summary>
        /// Created on first access; the constructor is private, so this is the only way to get an
        /// AppX.
        /// </summary>
        public static AppX Instance {
            get {
                if (instance == null) {
                    instance = new AppX();
                }

                return instance;
            }
        }

        public IApi API { get; private set; }

        private SeriesModel current;
        private bool navigationBarIsOpen;

        public bool NavigationBarIsOpen {
            get {
                return navigationBarIsOpen;
            }

            set {
                SetProperty(ref navigationBarIsOpen, value);
            }
        }

        private ElementTheme theme = ElementTheme.Dark;

        public ElementTheme Theme{
            get{
                return theme;
            }
            set {
                // Compares the stored string with the new name, so setting the current theme
                // writes nothing and raises no change.
                if(!ApplicationData.Current.RoamingSettings.Values.ContainsKey("Theme") || ApplicationData.Current.RoamingSettings.Values["Theme"].ToString() != value.ToString()) {
                    ApplicationData.Current.RoamingSettings.Values["Theme"] = value.ToString();
                    SetProperty(ref theme, value);
                }
            }
        }

        /// <summary>
        /// These lists raise no change events themselves; LoadAirs and RemoveAirs announce each
        /// update by property name.
        /// </summary>
        public List<EpisodeModel> AirDay { get; private set; }
        public List<EpisodeModel> AirWeek { get; private set; }
        public List<EpisodeModel> AirMonth { get; private set; }
        public List<EpisodeModel> AirYear { get; private set; }
        public List<EpisodeModel> AirOther { get; private set; }

        public SeriesModel Current {
            get {
                return current;
            }
            set {
                SetProperty(ref current, value);
            }
        }

        public Languages Language {
            get {
                // The first system language decides the default (a tag starting with "de" gives
                // German, anything else English); a stored Language setting overrides both.
                Languages lan = Languages.English;

                string language = GlobalizationPreferences.Languages.FirstOrDefault();
                if (language != null && language.StartsWith("de"))
                    lan = Languages.German;

                if (ApplicationData.Current.RoamingSettings.Values.ContainsKey("Language"))
                    System.Enum.TryParse(ApplicationData.Current.RoamingSettings.Values["Language"].ToString(), out lan);

                return lan;
            }
            set {
                if(!ApplicationData.Current.RoamingSettings.Values.ContainsKey("Language") || ApplicationData.Current.RoamingSettings.Values["Language"].ToString() != value.ToString()) {
                    ApplicationData.Current.RoamingSettings.Values["Language"] = value.ToString();
                    OnPropertyChanged("Language");

                    // Only subscribed series are updated, one API.Update call each.
                    foreach (var S in Series.Where(S => S.Subscription)) {
                        S.Language = value;
                        API.Update(S);
                    }
                }
            }
        }

        public ObservableCollection<SeriesModel> Series { get; private set; }

        private void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e){
            // Remove and Reset events carry no NewItems, so only added or replaced items are
            // hooked here.
            if (e.NewItems == null) return;
 
            foreach (SeriesModel series in e.NewItems) {
                series.PropertyChanged += series_PropertyChanged;
                if (series.Subscription) {
                    LoadAirs(series);
                }
            }
        }

        private void series_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only Subscription changes matter; true merges the series' episodes and downloads its
            // poster if it has one, false removes them.
            if (e.PropertyName.Equals("Subscription")) {
                SeriesModel series = (sender as SeriesModel);
                
                if (series.Subscription) {
                    LoadAirs(series);

                    if(series.Poster != null) {
                        series.Poster.DownloadImage();
                    }
                }
                else {
                    RemoveAirs(series);
                }
            }
        }

        /// <summary>
        /// Appends the series' episodes to each list and re-sorts the whole list with
        /// EpisodeComparer(true); nothing checks for episodes already present.
        /// </summary>
        private void LoadAirs(SeriesModel series) {
            EpisodeComparer sorter = new EpisodeComparer(true);
            
            AirDay.AddRange(series.AirToday); AirDay.Sort(sorter); OnPropertyChanged("AirDay");
            AirWeek.AddRange(series.AirWeek); AirWeek.Sort(sorter); OnPropertyChanged("AirWeek");
            AirMonth.AddRange(series.AirMonth); AirMonth.Sort(sorter); OnPropertyChanged("AirMonth");
            AirYear.AddRange(series.AirYear); AirYear.Sort(sorter); OnPropertyChanged("AirYear");
            AirOther.AddRange(series.AirOther); AirOther.Sort(sorter); OnPropertyChanged("AirOther");
        }

        private void RemoveAirs(SeriesModel series) {
            // Episodes are matched to the series through Season.Series.ID, so each episode must
            // have a Season with a Series set.
            AirDay.RemoveAll(E => E.Season.Series.ID == series.ID); OnPropertyChanged("AirDay");
            AirWeek.RemoveAll(E => E.Season.Series.ID == series.ID); OnPropertyChanged("AirWeek");
            AirMonth.RemoveAll(E => E.Season.Series.ID == series.ID); OnPropertyChanged("AirMonth");
            AirYear.RemoveAll(E => E.Season.Series.ID == series.ID); OnPropertyChanged("AirYear");
            AirOther.RemoveAll(E => E.Season.Series.ID == series.ID); OnPropertyChanged("AirOther");
        }
    }
}
