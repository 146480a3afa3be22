namespace SeriesManager.Model.Banner
{
	/// <summary>
	/// representation of fan art in Series Model
	/// </summary>
	public sealed class FanArtBannerModel : BannerBaseModel
	{
		public FanArtBannerModel(int seriesID, string remotePath = null) : base(seriesID, remotePath)
		{

		}

		private string thumbnailRemotePath;
		/// <summary>
		/// Path of the small copy below TVDB's banner address.
		/// </summary>
		public string ThumbnailRemotePath
		{
			get { return thumbnailRemotePath; }
			set { SetProperty(ref thumbnailRemotePath, value); }
		}

		private int width;
		public int Width
		{
			get { return width; }
			set { SetProperty(ref width, value); }
		}

		private int height;
		public int Height
		{
			get { return height; }
			set { SetProperty(ref height, value); }
		}
	}
}
