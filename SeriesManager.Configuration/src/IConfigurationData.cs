/*
 * Declares the load, activate and deactivate steps for saving series settings.
 */
using SeriesManager.Model;
namespace SeriesManager.Configuration
{
    public interface IConfigurationData
    {
        void Load(SeriesModel[] seriesCollection);
        void Activate(SeriesModel[] seriesCollection);
        void Deactivate(SeriesModel[] seriesCollection);
    }
}
