// Stand-in for the web services the programs call (the trailer site www.apple.com, the TV database
// www.thetvdb.com, the movie-image API api.themoviedb.org). The programs reach it as their HTTP proxy
// (http_proxy=http://127.0.0.1:PORT), so their URLs stay as they are. It routes by the request's host and
// serves the data folder given on its command line: files by path under <data>/<host>/, and API answers built
// from the records in that folder. An unknown path is a 404.
// Usage: WebServices <data folder> [port]
using System.Net;
using System.Net.Sockets;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;

class Program
{
    static string data = "";

    static void Main(string[] args)
    {
        data = Path.GetFullPath(args[0]);
        var listener = new TcpListener(IPAddress.Loopback, args.Length > 1 ? int.Parse(args[1]) : 0);
        listener.Start();
        Console.WriteLine($"Web services stand-in: http_proxy=http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port} serving {data}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string? line;
                // Every request the connection carries is answered: Mono reuses a proxy connection
                // whatever the answer's Connection header says.
                while ((line = reader.ReadLine()) != null)
                {
                    string[] request = line.Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    if (request.Length < 2) return;
                    Uri uri = new Uri(request[1]);
                    (int status, byte[] body, string type) = Route(uri);
                    Console.WriteLine($"{request[0]} {uri} {status}");
                    string head = $"HTTP/1.1 {status} {(status == 200 ? "OK" : "Not Found")}\r\nContent-Type: {type}\r\nContent-Length: {body.Length}\r\n\r\n";
                    stream.Write(Encoding.ASCII.GetBytes(head));
                    if (request[0] != "HEAD") stream.Write(body);
                }
            }
            catch (Exception e) { Console.Error.WriteLine(e.Message); }
        }
    }

    static (int, byte[], string) Route(Uri uri)
    {
        string root = Path.Combine(data, uri.Host);
        string path = Uri.UnescapeDataString(uri.AbsolutePath);
        Match m;
        XElement? answer = null;
        if (uri.Host == "www.thetvdb.com" && path == "/api/GetSeries.php")
            answer = SearchSeries(root, HttpUtility.ParseQueryString(uri.Query)["seriesname"] ?? "");
        else if (uri.Host == "www.thetvdb.com" && (m = Regex.Match(path, @"^/api/[^/]+/series/(\d+)/all/(\w+)\.zip$")).Success)
        {
            string folder = Path.Combine(root, "records", "series", m.Groups[1].Value);
            if (File.Exists(Path.Combine(folder, m.Groups[2].Value + ".xml")))
                return (200, SeriesZip(folder, m.Groups[2].Value), "application/zip");
        }
        else if (uri.Host == "www.thetvdb.com" && Regex.IsMatch(path, @"^/api/[^/]+/languages\.xml$"))
            path = "/records/languages.xml";
        else if (uri.Host == "api.themoviedb.org" && (m = Regex.Match(path, @"^/2\.1/Movie\.(\w+)/\w+/xml/[^/]+/(.+)$")).Success)
            answer = MovieLookup(root, m.Groups[1].Value, m.Groups[2].Value);
        if (answer != null)
            return (200, Encoding.UTF8.GetBytes(answer.ToString()), "text/xml");

        string file = Path.GetFullPath(Path.Combine(root, path.TrimStart('/')));
        if (file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file))
            return (200, File.ReadAllBytes(file), file.EndsWith(".xml") ? "text/xml" : "application/octet-stream");
        return (404, Encoding.ASCII.GetBytes("Not Found"), "text/plain");
    }

    /// <summary>The TV database's series search: the stored series whose name contains the text.</summary>
    static XElement SearchSeries(string root, string name)
    {
        var found = new XElement("Data");
        string folder = Path.Combine(root, "records", "series");
        foreach (string dir in Directory.Exists(folder) ? Directory.GetDirectories(folder).Order() : Enumerable.Empty<string>())
            foreach (string file in Directory.GetFiles(dir, "??.xml"))
            {
                XElement series = XDocument.Load(file).Root!.Element("Series")!;
                if (((string?)series.Element("SeriesName") ?? "").Contains(name, StringComparison.OrdinalIgnoreCase))
                    found.Add(new XElement("Series", new XElement("seriesid", series.Element("id")!.Value),
                        new XElement("language", Path.GetFileNameWithoutExtension(file)),
                        series.Element("SeriesName"), series.Element("FirstAired"), series.Element("Overview")));
            }
        return found;
    }

    /// <summary>The full series record: the series and episodes in the language asked for, actors and banners.</summary>
    static byte[] SeriesZip(string folder, string language)
    {
        var buffer = new MemoryStream();
        using (var zip = new ZipArchive(buffer, ZipArchiveMode.Create, true))
            foreach (string name in new[] { language + ".xml", "actors.xml", "banners.xml" })
                if (File.Exists(Path.Combine(folder, name)))
                    zip.CreateEntryFromFile(Path.Combine(folder, name), name);
        return buffer.ToArray();
    }

    /// <summary>The movie-image API: lookup by IMDB id, search by title, and the images of one movie.</summary>
    static XElement MovieLookup(string root, string method, string argument)
    {
        var movies = XDocument.Load(Path.Combine(root, "records", "movies.xml")).Root!.Elements("movie");
        string Field(XElement movie, string name) => (string?)movie.Element(name) ?? "";
        movies = method switch
        {
            "imdbLookup" => movies.Where(x => Field(x, "imdb_id") == argument),
            "search" => movies.Where(x => Field(x, "name").Contains(argument, StringComparison.OrdinalIgnoreCase)),
            "getImages" => movies.Where(x => Field(x, "id") == argument),
            _ => Enumerable.Empty<XElement>()
        };
        return new XElement("OpenSearchDescription", new XElement("movies",
            movies.Select(x => method == "getImages" ? x : new XElement("movie", x.Elements().Where(e => e.Name != "images")))));
    }
}
