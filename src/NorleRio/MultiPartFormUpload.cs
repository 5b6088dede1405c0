/*
 * Sends form parameters and files to a URL as one multipart/form-data POST and turns the JSON
 * reply into an APIResponse. Upload wraps each parameter and file in a MimePart, asks every part
 * to build its header bytes, then writes headers, data and separators into one memory buffer that
 * WebClient posts in a single call. All file contents are read fully into memory before sending.
 * Any exception ends the call with Status -2 and an error message instead of propagating.
 */
using CityWorksAPI.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace NorleRio
{
    /// <summary>
    /// Allows upload of multiple files to a server using WebClient
    /// </summary>
    public class MultiPartFormUpload
    {
        /// <summary>
        /// One section of a multipart body: its header lines, a header byte block built on demand,
        /// and a data stream that Upload reads to its end and then disposes.
        /// </summary>
        public class MimePart
        {
            private System.Collections.Specialized.NameValueCollection _headers =
  new System.Collections.Specialized.NameValueCollection();
            public System.Collections.Specialized.NameValueCollection Headers
            {
                get
                {
                    return _headers;
                }
            }

            /// <summary>
            /// Null until GenerateHeaderFooterData runs; Upload calls that method for every part
            /// before it writes any Header.
            /// </summary>
            private byte[] _header;
            public byte[] Header
            {
                get { return _header; }
            }

            /// <summary>
            /// Builds the part's opening lines (two dashes plus the boundary, one "Name: value"
            /// line per header, then a blank line) and stores them as UTF-8 bytes; AppendLine
            /// writes Environment.NewLine, which is CRLF on Windows. The returned size adds the
            /// data length and 2 for the CRLF written after the data, e.g. a 60-byte header with 5
            /// data bytes gives 67; Data must be set first because its Length is read.
            /// </summary>
            public long GenerateHeaderFooterData(string boundary)
            {
                var form = new StringBuilder();

                form.Append("--");
                form.Append(boundary);
                form.AppendLine();

                foreach (var key in _headers.AllKeys)
                {
                    form.Append(key);
                    form.Append(": ");
                    form.AppendLine(_headers[key]);
                }
                form.AppendLine();

                _header = Encoding.UTF8.GetBytes(form.ToString());

                return _header.Length + this.Data.Length + 2;
            }

            public Stream Data { get; set; }
        }

        /// <summary>
        /// Returns the server's Status and Message when a JSON reply is parsed, with Value filled
        /// only when that Status is 0; when any step throws it returns Status -2 and an error
        /// message.
        /// </summary>
        public APIResponse Upload(Uri url, System.Collections.Specialized.NameValueCollection requestHeaders, 
            System.Collections.Specialized.NameValueCollection requestParameters, List<FileInfo> files)
        {
            var response = new APIResponse();
            response.Status = -1;
            response.Message = String.Empty;

            using (WebClient webClient = new WebClient())
            {
                List<MimePart> mimeParts = new List<MimePart>();
                try
                {
                    // Extra request headers are optional; parameters and files are used without a
                    // null check, so a null there throws and ends in the -2 path.
                    if (requestHeaders != null)
                    {
                        foreach (var key in requestHeaders.AllKeys)
                        {
                            webClient.Headers.Add(key, requestHeaders[key]);
                        }
                    }

                    // Each parameter becomes a text part whose body is the UTF-8 value, e.g. key
                    // id with value 5 gives a part named id holding the single byte for 5.
                    foreach (var key in requestParameters.AllKeys)
                    {
                        var part = new MimePart();
                        part.Headers["Content-Disposition"] = "form-data; name=\"" + key + "\"";
                        part.Data = new MemoryStream(Encoding.UTF8.GetBytes(requestParameters[key]));
                        mimeParts.Add(part);
                    }
                    // Each file is read fully into memory and sent under the fixed field name
                    // file, with its own file name and a generic binary content type.
                    foreach (var item in files)
                    {
                        var part = new MimePart();
                        string name = "file", filename = item.Name;
                        part.Headers["Content-Disposition"] = "form-data; name=\"" + name + "\"; filename=\"" + filename + "\"";
                        part.Headers["Content-Type"] = "application/octet-stream";
                        part.Data = new MemoryStream(File.ReadAllBytes(item.FullName));
                        mimeParts.Add(part);
                    }
                    // The boundary is ten dashes plus the current tick count in hex, so it differs
                    // from call to call.
                    string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
                    webClient.Headers.Add(HttpRequestHeader.ContentType, "multipart/form-data; boundary=" + boundary);

                    long length = 0;

                    // Closing delimiter, written once after the last part.
                    var boundaryBytes = System.Text.Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");

                    // This loop must run before the write loop below, because it fills each part's
                    // Header.
                    foreach (var part in mimeParts)
                    {
                        length += part.GenerateHeaderFooterData(boundary);
                    }

                    byte[] buffer = new byte[8192];
                    byte[] afterFile = Encoding.UTF8.GetBytes("\r\n");
                    using (MemoryStream postDataStream = new MemoryStream())
                    {
                        // Each part is written as its header block, its data copied in 8192-byte
                        // chunks, then CRLF; the data stream is disposed right after its copy.
                        foreach (var part in mimeParts)
                        {
                            postDataStream.Write(part.Header, 0, part.Header.Length);
                            int bytesRead;
                            while ((bytesRead = part.Data.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                postDataStream.Write(buffer, 0, bytesRead);
                            }
                            part.Data.Dispose();
                            postDataStream.Write(afterFile, 0, afterFile.Length);
                        }
                        postDataStream.Write(boundaryBytes, 0, boundaryBytes.Length);

                        // UploadData sends the assembled bytes with POST, the WebClient default,
                        // and returns the reply body; an HTTP error status throws a WebException,
                        // handled in the catch block.
                        var result = webClient.UploadData(url, postDataStream.ToArray());
                        var resString = Encoding.UTF8.GetString(result);
                        // The reply must be a JSON object with Status and Message keys; a non-JSON
                        // reply or a missing key throws and is reported through the catch block.
                        var res = JObject.Parse(resString);

                        response.Status = res["Status"].ToObject<int>();
                        response.Message = res["Message"].ToObject<string>();
                        if (response.Status == 0)
                        {
                            response.Value = res["Value"];
                        }
                    }
                }
                catch (Exception ex)
                {
                    // -2 is set for any exception here, including a failure to parse the reply.
                    response.Status = -2;
                    // Begin Cleanup
                    foreach (var part in mimeParts)
                    {
                        if (part.Data != null)
                            part.Data.Dispose();
                    }

                    // When the server answered with an HTTP error, its body text becomes the
                    // message; otherwise the exception's own message is used.
                    var webResp = (ex as WebException)?.Response as HttpWebResponse;
                    if (webResp != null)
                    {
                        using (StreamReader sr = new StreamReader(webResp.GetResponseStream(), System.Text.Encoding.UTF8))
                        {
                            var respString = sr.ReadToEnd();
                            response.Message = respString;
                        }
                    }
                    else
                    {
                        response.Message = ex.Message;
                    }
                }

                return response;
            }
        }
    }
}
