/*
 * Adds pixel width and height to a banner. The constructor passes no remote path, so RemotePath
 * stays null until it is set.
 */
namespace SeriesManager.Model.Banner
{
	/// <summary>
	/// representation of posters in Series Model
	/// </summary>
	public sealed class PosterBannerModel : BannerBaseModel
	{
		public PosterBannerModel(int seriesID) : base(seriesID)
		{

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
