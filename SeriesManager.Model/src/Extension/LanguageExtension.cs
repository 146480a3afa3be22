using SeriesManager.Enum;

namespace SeriesManager.Extension
{
    /// <summary>
    /// Converts between <see cref="Languages"/> and TVDB's two-letter language codes.
    /// </summary>
    public static class LanguageExtension
    {
        /// <summary>
        /// The two-letter code: "en" or "de".
        /// </summary>
        public static string ToShort(this Languages language)
        {
            return language == Languages.German ? "de" : "en";
        }

        /// <summary>
        /// The language of a two-letter code; English for any code but "de".
        /// </summary>
        public static Languages ToLanguage(this string language)
        {
            return language == "de" ? Languages.German : Languages.English;
        }
    }
}
