using System;

namespace SeriesManager.Model.Banner
{
    /// <summary>
	/// representation of wide banners in Series Model
	/// </summary>
	public sealed class WideBannerModel : BannerBaseModel
	{
		public WideBannerModel(int seriesID) : base(seriesID)
		{

		}
		/// <summary>
		/// Default value of Type is graphical, the first member.
		/// </summary>
		public enum SeriesType { graphical, text,blank  };

		private SeriesType type;
		/// <summary>
		/// banner type like graphical or text
		/// </summary>
		public SeriesType Type
		{
			get { return type; }
			// SetProperty updates the field and raises change notification, so bound UI refreshes
			// when the banner type changes.
			set { SetProperty(ref type, value); }
		}
		
	}
}
