using SeriesManager.Configuration;
using SeriesManager.Enum;
using SeriesManager.Extension;
using SeriesManager.Model;
using SeriesManager.Model.Banner;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Windows.Storage;
using System.Xml.Linq;


namespace SeriesManager.API
{
    public class TVDB : IApi
    {
        #region Constants

        // http://thetvdb.com/wiki/index.php/Programmers_API

        private const string API_KEY = @"YOUR_TVDB_API_KEY";
        private const string API_BANNER = @"http://thetvdb.com/banners/";
        private const string API_SERIES = @"http://thetvdb.com/api/";

        #endregion

        #region Fields

        private readonly IConfigurationData configuration = new RoamingConfigurationData();

        #endregion

        #region IApi

        private async Task<XDocument> FolderToXML(StorageFolder folder, Languages language)
        {
            if (folder == null)
                return null;

            XDocument document = null;
            foreach (string xmlname in new string[] { language.ToShort(), "Actors", "Banners" })
            {
                try
                {
                    var file = await folder.GetFileAsync(xmlname.ToLower() + ".xml");
                    string xmlstr = await FileIO.ReadTextAsync(file);
                    if (document == null)
                        document = XDocument.Parse(xmlstr);
                    else
                    {
                        var xml = XDocument.Parse(xmlstr);
                        document.Element("Data").Add(xml.Element(xmlname));
                    }
                    
                }
                catch(Exception)
                {
                    // Only the series file is needed; an actors or banners file that is missing
                    // or broken is left out.
                    if (document == null)
                        return null;
                }
                    
            }
            
            return document;
        }
        public async Task Update(SeriesModel series)
        {

            string shortlang = series.Language.ToShort();
            StorageFolder folder = (StorageFolder)await ApplicationData.Current.LocalFolder.TryGetItemAsync(series.ID.ToString());

            if((folder != null) && await folder.TryGetItemAsync(shortlang + ".xml") != null)
            {
#if DEBUG
                Debug.WriteLine("Update series in local cache (Series ID: {0}, Language: {1}).", series.ID, shortlang);
#endif

            }
            else
            {
                string url = String.Format(@"{0}{1}/series/{2}/all/{3}.zip", API_SERIES, API_KEY, series.ID, shortlang);

                Stream zipStream = null;
               

                try
                {
                    using System.Net.Http.HttpClient httpClient = new HttpClient();
                    HttpResponseMessage resp = await httpClient.GetAsync(url);
                    resp.EnsureSuccessStatusCode();

                    zipStream = await resp.Content.ReadAsStreamAsync();

                }
                catch (Exception ex)
                {
#if DEBUG
                    Debug.WriteLine(ex.Message);
#endif
                    return;
                }
                if (folder == null)
                {
#if DEBUG
                    Debug.WriteLine("Save Series to cache (Series ID: {0}, Language: {1}).", series.ID, shortlang);
#endif
                    folder = await ApplicationData.Current.LocalFolder.CreateFolderAsync(series.ID.ToString());
                }
                using (ZipArchive zip = new ZipArchive(zipStream))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        StorageFile file = null;
                        if ((await folder.TryGetItemAsync(entry.Name)) == null)
                        {
                            file = await folder.CreateFileAsync(entry.Name, CreationCollisionOption.FailIfExists);

                            using (StreamReader reader = new StreamReader(entry.Open()))
                            {
                                string xmlstr = reader.ReadToEnd();

                                await FileIO.WriteTextAsync(file, xmlstr);
                            }
                        }
                    }
                }
                
            }
            var doc = await FolderToXML(folder, series.Language);
            if (doc != null)
                XMLToSeries(doc, series);


        }
        /// <summary>
        /// Searches TVDb for series matching the searchQuery.
        /// </summary>
        /// <param name="searchQuery">Search for this Series</param>
        /// <param name="language">The language to search with</param>
        /// <returns>A list of matching items</returns>
        public async Task<IEnumerable<SeriesModel>> Search(string searchQuery, Languages language)
        {
            List<SeriesModel> seriesList = new List<SeriesModel>();

            if (!String.IsNullOrWhiteSpace(searchQuery))
            {
                string lang = language.ToShort();
                string url = API_SERIES + "GetSeries.php?seriesname=" + Uri.EscapeDataString(searchQuery) + "&language=" + lang;

                string xmlResponse;
                try
                {
                    using HttpClient httpClient = new HttpClient();
                    using HttpResponseMessage resp = await httpClient.GetAsync(url);
                    resp.EnsureSuccessStatusCode();

                    xmlResponse = await resp.Content.ReadAsStringAsync();
                }
                catch (Exception) { return seriesList; }



                XDocument doc = XDocument.Parse(xmlResponse);
                XElement data = doc.Element("Data");
                IEnumerable<XElement> seriesXMLList = data.Elements("Series");

                foreach (var item in seriesXMLList)
                {
                    if (item.Element("id") == null)
                        continue;
                    int id;
                    if (!Int32.TryParse(item.Element("id").Value, out id))
                        continue;
                    
                    var element = (item.Element("Language") == null) ? item.Element("language") : item.Element("Language");
                    if (element == null)
                        continue;
                    if (element.Value != lang)
                        continue;
                    var docitem = new XDocument(new XElement("Data", item));

                    var series = XMLToSeries(docitem);

                    if (series == null)
                        continue;
                    await Update(series);

                    seriesList.Add(series);
                }

            }

            return seriesList;
        }

        public async Task<IEnumerable<SeriesModel>> Load(Languages language)
        {
            List<SeriesModel> seriesList = new List<SeriesModel>();

            IReadOnlyList<StorageFolder> folders = await ApplicationData.Current.LocalFolder.GetFoldersAsync();
            foreach (var item in folders)
            {
                XDocument doc = await FolderToXML(item, language);

                if (doc == null)
                    continue;


                SeriesModel series = XMLToSeries(doc);
                seriesList.Add(series);
            }
#if DEBUG
            Debug.WriteLine("Loaded Series offline from Cache.");
#endif

            foreach (var sub in ApplicationData.Current.RoamingSettings.Containers)
            {

                if (seriesList.Any((S) => S.ID.ToString() == sub.Key))
                    continue;

                var series = new SeriesModel(Int32.Parse(sub.Key)) { Language = language };
                this.configuration.Load(new[] { series });
                this.configuration.Activate(new[] { series });


                await Update(series);
                seriesList.Add(series);
            }
            return seriesList;
        }
        public async  Task Clear()
        {
            IReadOnlyList<StorageFolder> folders = await ApplicationData.Current.LocalFolder.GetFoldersAsync();

            foreach (var folder in folders)
            {
                int id;

                if (!Int32.TryParse(folder.Name, out id))
                    continue;
                if (ApplicationData.Current.RoamingSettings.Containers.ContainsKey(id.ToString()))
                    continue;

                IStorageItem item = (await ApplicationData.Current.LocalFolder.TryGetItemAsync(id.ToString()));

                if (item != null)
                {
                    await item.DeleteAsync(StorageDeleteOption.PermanentDelete);
                }
            }
        }
        #endregion

        #region Conversion
        /// <summary>
        /// Transforms a XDocument into a series
        /// </summary>
        /// <param name="doc">The XML Document</param>
        /// <param name="seriesModel">The output model, if specified</param>
        /// <returns>The new or updated Series</returns>
        private SeriesModel XMLToSeries(XDocument doc, SeriesModel seriesModel = null)
        {
            if (doc == null || doc.Element("Data") == null)
                throw new ArgumentNullException();
            XElement series = doc.Element("Data").Element("Series");

            if (series == null || series.Element("id") == null)
                throw new NullReferenceException();

            int id;
            if (!Int32.TryParse(series.Element("id").Value, out id))
                throw new Exception("Series needs to contain an id.");
            if (seriesModel == null)
            {
                seriesModel = new SeriesModel(id);
                this.configuration.Load(new[] { seriesModel });
                this.configuration.Activate(new[] { seriesModel });
            }
            XElement actorsXML = doc.Element("Data").Element("Actors");
            if (actorsXML != null)
            {
                UpdateActors(actorsXML, seriesModel);
            }
            XElement bannersXML = doc.Element("Data").Element("Banners");
            if (bannersXML != null)
            {
                UpdateBanners(bannersXML, seriesModel);
            }
            UpdateSeriesInfo(series, seriesModel);

            var episodesXML = doc.Element("Data").Elements("Episode");
            if (episodesXML != null)
                UpdateEpisodeInfo(episodesXML, seriesModel);
            UpdateFanArt(series.Element("fanart"), seriesModel);
            return seriesModel;
        }
        private void UpdateFanArt(XElement elem, SeriesModel seriesModel)
        {
            if (seriesModel.FanArt != null)
            {
                var banner = seriesModel.FanArtBanners.FirstOrDefault((F) => F.ID == seriesModel.FanArt.ID);
                if (banner != null)
                {
                    seriesModel.FanArt = banner;
                    return;
                }
            }
            var banner1 = seriesModel.FanArtBanners.FirstOrDefault();
            if (banner1 != null)
            {
                seriesModel.FanArt = banner1;
            }
            else if (elem != null)
            {
                seriesModel.FanArt = new FanArtBannerModel(seriesModel.ID, elem.Value);
            }
        }
        private void UpdateActors(XElement actorsXML, SeriesModel seriesModel)
        {
            if (actorsXML != null)
            {
                foreach (XElement actorXML in actorsXML.Elements("Actor"))
                {

                    int actorID;

                    XElement idXML = actorXML.Element("id");

                    if (idXML == null || !Int32.TryParse(idXML.Value, out actorID))
                        continue;

                    ActorModel actor = seriesModel.Actors.FirstOrDefault((A) => (A.ID == actorID));

                    if (actor == null)
                    {
                        actor = new ActorModel(actorID);
                        seriesModel.Actors.Add(actor);
                    }


                    foreach (XElement nodeXML in actorXML.Elements())
                    {
                        if (nodeXML.Name == "Image")
                        {
                            actor.Image = new BannerBaseModel(seriesModel.ID, nodeXML.Value);
                        }
                        else if (nodeXML.Name == "Name")
                        {
                            actor.Name = nodeXML.Value;
                        }
                        else if (nodeXML.Name == "Role")
                        {
                            actor.Role = nodeXML.Value;
                        }
                        else if (nodeXML.Name == "SortOrder")
                        {
                            int sortOrder;
                            if (Int32.TryParse(nodeXML.Value, out sortOrder))
                            {
                                actor.SortOrder = sortOrder;
                            }
                        }
                    }
                }
            }
        }
        private void UpdateBanners(XElement bannersXML, SeriesModel seriesModel)
        {


            if (bannersXML == null)
            {
                throw new ArgumentNullException();
            }

            foreach (XElement bannerXML in bannersXML.Elements("Banner"))
            {
                BannerBaseModel banner = null;

                int bannerID;
                XElement idXML = bannerXML.Element("id");
                if (idXML == null || !Int32.TryParse(idXML.Value, out bannerID))
                    continue;

                string bannerType = bannerXML.Element("BannerType").Value;
                if (bannerType == "fanart")
                {

                    banner = seriesModel.FanArtBanners.FirstOrDefault((B) => B.ID == bannerID);

                    if (banner == null)
                    {
                        banner = new FanArtBannerModel(seriesModel.ID);
                        seriesModel.FanArtBanners.Add(banner as FanArtBannerModel);
                    }

                    (banner as FanArtBannerModel).ThumbnailRemotePath = bannerXML.Element("ThumbnailPath").Value;
                    
                    string dimensions = bannerXML.Element("BannerType2").Value;

                    var xIndex = dimensions.IndexOf('x');

                    if (xIndex > 0)
                    {
                        (banner as FanArtBannerModel).Width = int.Parse(dimensions.Substring(0, xIndex));
                        (banner as FanArtBannerModel).Height = int.Parse(dimensions.Substring(xIndex + 1));
                    }

                }
                else if (bannerType == "poster")
                {

                    banner = seriesModel.PosterBanners.FirstOrDefault((B) => B.ID == bannerID);


                    if (banner == null)
                    {
                        banner = new PosterBannerModel(seriesModel.ID);
                        seriesModel.PosterBanners.Add(banner as PosterBannerModel);
                    }



                    string dimensions = bannerXML.Element("BannerType2").Value;

                    var xIndex = dimensions.IndexOf('x');

                    if (xIndex > 0)
                    {
                        (banner as PosterBannerModel).Width = int.Parse(dimensions.Substring(0, xIndex));
                        (banner as PosterBannerModel).Height = int.Parse(dimensions.Substring(xIndex + 1));
                    }

                }
                else if (bannerType == "season")
                {

                    banner = seriesModel.SeasonBanners.FirstOrDefault((B) => B.ID == bannerID);


                    if (banner == null)
                    {
                        banner = new SeasonBannerModel(seriesModel.ID);
                        seriesModel.SeasonBanners.Add(banner as SeasonBannerModel);
                    }



                    (banner as SeasonBannerModel).Number = int.Parse(bannerXML.Element("Season").Value);
                    SeasonBannerModel.SeasonSize size;
                    if (System.Enum.TryParse(bannerXML.Element("BannerType2").Value, out size))
                    {
                        (banner as SeasonBannerModel).Size = size;
                    }



                }
                else if (bannerType == "series")
                {
                    banner = seriesModel.WideBanners.FirstOrDefault((B) => B.ID == bannerID);


                    if (banner == null)
                    {
                        banner = new WideBannerModel(seriesModel.ID);
                        seriesModel.WideBanners.Add(banner as WideBannerModel);
                    }
                    WideBannerModel.SeriesType type;
                    if (System.Enum.TryParse(bannerXML.Element("BannerType2").Value, out type))
                    {
                        (banner as WideBannerModel).Type = type;
                    }


                }

                if (banner != null)
                {

                    banner.ID = bannerID;

                    banner.RemotePath = bannerXML.Element("BannerPath").Value;
                    banner.Language = bannerXML.Element("Language").Value.ToLanguage();

                    double rating;

                    if (Double.TryParse(bannerXML.Element("Rating").Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out rating))
                    {
                        banner.Rating = rating;
                    }
                    int ratingCount;
                    if (Int32.TryParse(bannerXML.Element("RatingCount").Value, out ratingCount))
                    {
                        banner.RatingCount = ratingCount;
                    }

                }
            }
        }

        private void UpdateSeriesInfo(XElement series, SeriesModel seriesModel)
        {

            if (series == null)
            {
                throw new ArgumentNullException();
            }


            foreach (XElement nodeXML in series.Elements())
            {
                if (nodeXML.Name == "SeriesName")
                {
                    seriesModel.Name = nodeXML.Value;
                }
                else if (nodeXML.Name == "Rating")
                {

                    double rating;
                    if (Double.TryParse(nodeXML.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out rating))
                        seriesModel.Rating = rating;

                }
                else if (nodeXML.Name == "Airs_Time")
                {
                    string time = nodeXML.Value.Replace(" ", "");

                    DateTime result;
                    if (DateTime.TryParse(time, out result))
                    {
                        seriesModel.AirTime = result.TimeOfDay;
                    }


                }
                else if (nodeXML.Name == "Airs_DayOfWeek")
                {
                    DayOfWeek outp;
                    if (System.Enum.TryParse(nodeXML.Value, out outp))
                        seriesModel.AirDay = outp;

                }
                else if (nodeXML.Name == "FirstAired")
                {
                    DateTime outp;
                    if (DateTime.TryParse(nodeXML.Value, out outp))
                        seriesModel.FirstAired = outp;

                }
                else if (nodeXML.Name == "Runtime")
                {
                    byte outp;
                    if (Byte.TryParse(nodeXML.Value, out outp))
                        seriesModel.Runtime = outp;

                }
                else if (nodeXML.Name == "Genre")
                {

                    seriesModel.Genre = nodeXML.Value.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                }
                else if (nodeXML.Name == "Network")
                {
                    seriesModel.Network = nodeXML.Value;

                }
                else if (nodeXML.Name == "Overview")
                {
                    seriesModel.Overview = nodeXML.Value.Trim();

                }
                else if (nodeXML.Name == "Status")
                {
                    seriesModel.Active = nodeXML.Value == "Continuing";
                }
                else if (nodeXML.Name.ToString().ToLower() == "language")
                {
                    seriesModel.Language = nodeXML.Value.ToLanguage();
                }
                else if (nodeXML.Name == "IMDB_ID")
                {
                    seriesModel.ImdbID = nodeXML.Value;
                }
                else if (nodeXML.Name == "RatingCount")
                {
                    int outp;
                    if (Int32.TryParse(nodeXML.Value, out outp))
                        seriesModel.RatingCount = outp;

                }

            }



        }
        private void UpdateEpisodeInfo(IEnumerable<XElement> episodesXML, SeriesModel seriesModel)
        {


            if (episodesXML == null)
            {
                throw new ArgumentException();
            }



            foreach (XElement episodeXML in episodesXML)
            {

                int seasonID;
                XElement seasonIDXML = episodeXML.Element("seasonid");
                if (seasonIDXML == null || seasonIDXML.Value == null || !Int32.TryParse(seasonIDXML.Value, out seasonID))
                    continue;

                int seasonNumber;
                XElement seasonNumberXML = episodeXML.Element("SeasonNumber");
                if (seasonNumberXML == null || seasonNumberXML.Value == null || !Int32.TryParse(seasonNumberXML.Value, out seasonNumber) || seasonNumber < 1)
                    continue;

                int id;
                XElement idXML = episodeXML.Element("id");
                if (idXML == null || idXML.Value == null || String.IsNullOrWhiteSpace(idXML.Value) || !Int32.TryParse(idXML.Value, out id))
                    continue;

                int episodeNumber;
                XElement episodeNumberXML = episodeXML.Element("EpisodeNumber");
                if (episodeNumberXML == null || episodeNumberXML.Value == null || string.IsNullOrWhiteSpace(episodeNumberXML.Value) || !Int32.TryParse(episodeNumberXML.Value, out episodeNumber) || episodeNumber <= 0)
                    continue;

                XElement firstAiredXML = episodeXML.Element("FirstAired");

                var firstAired = default(DateTime);

                if (firstAiredXML != null && firstAiredXML.Value != null)
                {
                    DateTime.TryParse(firstAiredXML.Value, out firstAired);
                }


                SeasonBannerModel seasonBanner = seriesModel.SeasonBanners.FirstOrDefault((B) => B.Number == seasonNumber);


                SeasonModel season = seriesModel.Seasons.FirstOrDefault((S) => (S.ID == seasonID));

                if (season == null)
                {
                    season = new SeasonModel(seasonID, seriesModel);
                    season.Number = seasonNumber;

                    seriesModel.Seasons.Add(season);


                }
                season.Banner = seasonBanner;


                EpisodeModel episode = season.Episodes.FirstOrDefault((E) => (E.ID == id));

                bool needToAdd = false;

                if (episode == null)
                {
                    episode = new EpisodeModel(id, season, firstAired);
                    episode.Number = episodeNumber;
                    needToAdd = true;

                }
                foreach (XElement nodeXML in episodeXML.Elements())
                {
                    if (nodeXML.Name == "EpisodeName")
                    {
                        episode.Name = nodeXML.Value;
                    }

                    else if (nodeXML.Name == "Director")
                    {
                        episode.Director = nodeXML.Value.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                    }
                    else if (nodeXML.Name == "GuestStars")
                    {
                        episode.GuestStars = nodeXML.Value.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                    }

                    else if (nodeXML.Name == "Overview")
                    {
                        episode.Overview = nodeXML.Value.Trim();


                    }
                    else if (nodeXML.Name == "Rating")
                    {

                        double rating;
                        if (Double.TryParse(nodeXML.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out rating))
                            episode.Rating = rating;

                    }
                    else if (nodeXML.Name == "Writer")
                    {

                        episode.Writer = nodeXML.Value.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                    }
                    else if (nodeXML.Name == "filename")
                    {

                        episode.Image = new Model.Banner.BannerBaseModel(seriesModel.ID,
                            nodeXML.Value
                            );


                    }

                }
                if (needToAdd)
                {
                    season.Episodes.Add(episode);
                }

            }

        }
        #endregion

    }
}
