namespace SeriesManager.Enum
{
    /// <summary>
    /// Whether the user has seen an episode.
    /// </summary>
    public enum WatchState
    {
        Watched,
        Unwatched
    }
}
