using SeriesManager.Enum;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Windows.Storage;

namespace SeriesManager.Model.Banner
{
	/// <summary>
	/// An image of a series on TVDB's banner server.
	/// </summary>
	public class BannerBaseModel : BindableBase
	{
		private const string API_BANNER = @"http://thetvdb.com/banners/";

		public BannerBaseModel(int seriesID, string remotePath = null)
		{
			SeriesID = seriesID;
			this.remotePath = remotePath;
		}

		/// <summary>
		/// The series the image belongs to.
		/// </summary>
		public int SeriesID { get; private set; }

		private int id;
		public int ID
		{
			get { return id; }
			set { SetProperty(ref id, value); }
		}

		private string remotePath;
		/// <summary>
		/// Path of the image below TVDB's banner address.
		/// </summary>
		public string RemotePath
		{
			get { return remotePath; }
			set { SetProperty(ref remotePath, value); }
		}

		private Languages language;
		public Languages Language
		{
			get { return language; }
			set { SetProperty(ref language, value); }
		}

		private double rating;
		public double Rating
		{
			get { return rating; }
			set { SetProperty(ref rating, value); }
		}

		private int ratingCount;
		public int RatingCount
		{
			get { return ratingCount; }
			set { SetProperty(ref ratingCount, value); }
		}

		private string source;
		/// <summary>
		/// Where the view finds the image: the local copy once downloaded, else TVDB's address.
		/// </summary>
		public string Source
		{
			get { return source ?? API_BANNER + RemotePath; }
			private set { SetProperty(ref source, value); }
		}

		/// <summary>
		/// Fetches the image from TVDB's banner address into the series' folder in the local
		/// folder, unless it is there already, and points <see cref="Source"/> at the local copy.
		/// </summary>
		public async Task DownloadImage()
		{
			string path = Path.Combine(ApplicationData.Current.LocalFolder.Path, SeriesID.ToString(), RemotePath);
			if (!File.Exists(path))
			{
				using HttpClient httpClient = new HttpClient();
				byte[] image = await httpClient.GetByteArrayAsync(API_BANNER + RemotePath);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				await File.WriteAllBytesAsync(path, image);
			}
			Source = path;
		}
	}
}
