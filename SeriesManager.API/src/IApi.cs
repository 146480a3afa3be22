/*
 * Defines an asynchronous contract for updating, searching, loading and clearing series models,
 * with searches and loads taking a language.
 */
using SeriesManager.Enum;
using SeriesManager.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SeriesManager.API
{
    public interface IApi
    {
        Task Update(SeriesModel series);

        Task<IEnumerable<SeriesModel>> Search(string searchQuery, Languages language);

        Task<IEnumerable<SeriesModel>> Load(Languages language);

        Task Clear();
    }
}
