using SeriesManager.Enum;

namespace SeriesManager.Model.Banner
{
	/// <summary>
	/// An image of a series on TVDB's banner server.
	/// </summary>
	public class BannerBaseModel : BindableBase
	{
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
	}
}
