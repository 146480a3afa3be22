namespace SeriesManager.Enum
{
    /// <summary>
    /// The languages the series data is shown in.
    /// </summary>
    public enum Languages
    {
        English,
        German
    }
}
