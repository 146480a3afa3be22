/*
 * Shows a count as a badge on a pinned secondary Start tile whose tile id is the integer id's
 * decimal text, and does nothing if no such tile exists.
 */
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;
using Windows.UI.StartScreen;

namespace SeriesManager.Core
{
    public static class TileManager
    {
        public static void UpdateTile(int id, int count)
        {
            if (SecondaryTile.Exists(id.ToString()))
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml($"<badge value='{count}'/>");
                BadgeNotification badge = new BadgeNotification(xml);
                // The tile is found by the same id string used in the existence check.
                BadgeUpdateManager.CreateBadgeUpdaterForSecondaryTile(id.ToString()).Update(badge);
            }
        }
    }
}
