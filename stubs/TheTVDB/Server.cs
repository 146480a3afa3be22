// Stand-in for the TVDB web service (thetvdb.com), which cannot be reached here. It answers the
// series search, the series zip and banner images from the invented series in data/, computed
// on each request. It listens where --urls says; the app reaches it unchanged through the
// setting http_proxy=http://127.0.0.1:PORT.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace TheTVDB
{
    public static class Server
    {
        private static readonly string Data = Path.Combine(AppContext.BaseDirectory, "data");

        /// <summary>
        /// A blank 1x1 image, served for every banner path the data names.
        /// </summary>
        private static readonly byte[] Placeholder = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg==");

        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>
        /// The service, not yet started.
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            WebApplication app = builder.Build();
            app.MapGet("/api/GetSeries.php", (string seriesname, string language) => Results.Text(Search(seriesname, language).ToString(), "text/xml"));
            app.MapGet("/api/{key}/series/{id:int}/all/{language}.zip", (int id, string language) => Zip(id, language));
            app.MapGet("/banners/{**path}", (string path) => Named(path) ? Results.Bytes(Placeholder, "image/png") : Results.NotFound());
            return app;
        }

        /// <summary>
        /// One Series element for each stored series whose name in that language holds the query,
        /// ignoring case.
        /// </summary>
        private static XElement Search(string name, string language)
        {
            return new XElement("Data", Records()
                .Select(R => R.Root.Element("Series"))
                .Where(S => S != null && S.Element("Language").Value == language && S.Element("SeriesName").Value.Contains(name, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// The series' record in that language with its actors and banners, zipped.
        /// </summary>
        private static IResult Zip(int id, string language)
        {
            string folder = Path.Combine(Data, id.ToString());
            if (!File.Exists(Path.Combine(folder, language + ".xml")))
                return Results.NotFound();

            var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (string file in new[] { language + ".xml", "actors.xml", "banners.xml" })
                    zip.CreateEntryFromFile(Path.Combine(folder, file), file);
            }
            return Results.Bytes(stream.ToArray(), "application/zip");
        }

        private static bool Named(string path)
        {
            return Records().Any(R => R.Descendants().Any(E => !E.HasElements && E.Value == path));
        }

        private static IEnumerable<XDocument> Records()
        {
            return Directory.GetFiles(Data, "*.xml", SearchOption.AllDirectories).Select(F => XDocument.Load(F));
        }
    }
}
