/*
 * Holds one actor entry for data binding. The ID is fixed at construction. Image, name, role and
 * sort order raise PropertyChanged through SetProperty only when their value actually changes.
 */
using SeriesManager.Model.Banner;

namespace SeriesManager.Model
{
    /// <summary>
    /// An actor of a series and the role played.
    /// </summary>
    public class ActorModel : BindableBase
    {
        public ActorModel(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }

        private BannerBaseModel image;
        public BannerBaseModel Image
        {
            get { return image; }
            set { SetProperty(ref image, value); }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { SetProperty(ref name, value); }
        }

        private string role;
        public string Role
        {
            get { return role; }
            set { SetProperty(ref role, value); }
        }

        /// <summary>
        /// ActorViewModel lists a series' actors by this value, lowest first.
        /// </summary>
        private int sortOrder;
        public int SortOrder
        {
            get { return sortOrder; }
            set { SetProperty(ref sortOrder, value); }
        }
    }
}
