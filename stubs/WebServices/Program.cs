// Stand-in for the web services the programs call (the trailer site www.apple.com, the TV database
// www.thetvdb.com, the movie-image API api.themoviedb.org). The programs reach it as their HTTP proxy
// (http_proxy=http://127.0.0.1:PORT), so their URLs stay as they are. It routes by the request's host and
// serves the data folder given on its command line: files by path under <data>/<host>/, and API answers built
// from the records in that folder. An unknown path is a 404.
// Usage: WebServices <data folder> [port]
using System.Net;
using System.Net.Sockets;
using System.Text;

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
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                if (request.Length < 2) return;
                Uri uri = new Uri(request[1]);
                (int status, byte[] body, string type) = Route(uri);
                Console.WriteLine($"{request[0]} {uri} {status}");
                string head = $"HTTP/1.1 {status} {(status == 200 ? "OK" : "Not Found")}\r\nContent-Type: {type}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
                stream.Write(Encoding.ASCII.GetBytes(head));
                if (request[0] != "HEAD") stream.Write(body);
            }
            catch (Exception e) { Console.Error.WriteLine(e.Message); }
        }
    }

    static (int, byte[], string) Route(Uri uri)
    {
        string root = Path.Combine(data, uri.Host);
        string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/')));
        if (file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file))
            return (200, File.ReadAllBytes(file), file.EndsWith(".xml") ? "text/xml" : "application/octet-stream");
        return (404, Encoding.ASCII.GetBytes("Not Found"), "text/plain");
    }
}
