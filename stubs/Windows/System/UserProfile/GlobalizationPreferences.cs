// Stand-in for the Windows Runtime (Windows.System.UserProfile): the user's languages, taken from
// the machine's UI culture.
using System.Collections.Generic;
using System.Globalization;

namespace Windows.System.UserProfile
{
    public static class GlobalizationPreferences
    {
        public static IReadOnlyList<string> Languages
        {
            get { return new[] { CultureInfo.CurrentUICulture.Name }; }
        }
    }
}
