using SeriesManager.Model;
using System.Collections.Generic;
using System.Linq;

namespace SeriesManager.ViewModel {
    /// <summary>
    /// The current series' actors.
    /// </summary>
    public class ActorViewModel : ViewModelBase {
        /// <summary>
        /// The actors in their sort order.
        /// </summary>
        public IEnumerable<ActorModel> Actors {
            get { return AppX.Instance.Current.Actors.OrderBy(A => A.SortOrder).ToList(); }
        }
    }
}
