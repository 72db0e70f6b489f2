using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace DorreBex.Network
{
    /// <summary>
    /// The parts of a multipart/form-data request, by part name. Each part's body is kept as text
    /// in the request's encoding, and GetBytes turns it back into its bytes.
    /// </summary>
    public class HttpNameValueCollection
    {
        public class File
        {
            public string ContentType { get; set; }
            public string FileData { get; set; }
        }

        private readonly Encoding _encoding;
        public Dictionary<string, File> Files { get; private set; }

        public HttpNameValueCollection(ref HttpListenerContext context, Encoding encoding)
        {
            _encoding = encoding;
            Files = new Dictionary<string, File>();
            Match boundary = Regex.Match(context.Request.ContentType ?? "", "boundary=\"?([^\";]+)");
            if (!boundary.Success) return;

            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, encoding))
                body = reader.ReadToEnd();

            // Every part is "--boundary", its headers, an empty line and the data up to the next
            // "\r\n--boundary".
            foreach (string part in body.Split(new string[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None))
            {
                int headerend = part.IndexOf("\r\n\r\n");
                Match name = Regex.Match(part, "name=\"([^\"]*)\"");
                if (headerend < 0 || !name.Success || name.Index > headerend) continue;
                Match type = Regex.Match(part.Substring(0, headerend), "Content-Type:\\s*([^;\r\n]+)", RegexOptions.IgnoreCase);
                string data = part.Substring(headerend + 4);
                Files[name.Groups[1].Value] = new File
                {
                    ContentType = type.Success ? type.Groups[1].Value.Trim() : "text/plain",
                    FileData = data.EndsWith("\r\n") ? data.Substring(0, data.Length - 2) : data
                };
            }
        }

        public byte[] GetBytes(string data)
        {
            return _encoding.GetBytes(data);
        }
    }
}
