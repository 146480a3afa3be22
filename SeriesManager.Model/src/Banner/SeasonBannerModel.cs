namespace SeriesManager.Model.Banner
{
	/// <summary>
	/// representation of season banners in Series Model
	/// </summary>
	public sealed class SeasonBannerModel : BannerBaseModel
	{
		public SeasonBannerModel(int seriesID) : base(seriesID)
		{

		}

		/// <summary>
		/// TVDB's BannerType2 of a season banner: a poster or a wide banner.
		/// </summary>
		public enum SeasonSize { season, seasonwide };

		private int number;
		/// <summary>
		/// The season shown.
		/// </summary>
		public int Number
		{
			get { return number; }
			set { SetProperty(ref number, value); }
		}

		private SeasonSize size;
		public SeasonSize Size
		{
			get { return size; }
			set { SetProperty(ref size, value); }
		}
	}
}
