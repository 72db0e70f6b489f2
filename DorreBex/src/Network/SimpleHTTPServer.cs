/*
 * Runs a small HttpListener server that answers GET with a status page and hands every other
 * request's parsed fields to subscribers of OnPostRequest. StartListen rebinds the listener to one
 * address and port, then starts the background Listen loop. That loop accepts connections and runs
 * ProcessRequest for each, awaiting each request before accepting the next. StopListen stops the
 * listener, which makes the pending accept throw and ends the loop. Response text and parsed form
 * data both use the Windows-1252 encoding.
 */
using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Threading.Tasks;

namespace DorreBex.Network
{
    public class SimpleHTTPServer
    {
        public delegate void HandlePostRequest(string remoteaddress, HttpNameValueCollection collection);
        public event HandlePostRequest OnPostRequest;


        private readonly HttpListener _listener = new HttpListener();
        private readonly Encoding _enc = Encoding.GetEncoding(1252);

        public SimpleHTTPServer()
        {
            // These calls change thread pool limits for the whole process, not just this server,
            // raising the minimum worker count to 50.
            ThreadPool.SetMaxThreads(50, 1000);
            ThreadPool.SetMinThreads(50, 50);
        }

        public bool StartListen(string address, int port)
        {
            // Stopping and clearing the prefixes first lets a repeated call switch to a new
            // address or port. It also leaves IsListening false, so Start below runs.
            _listener.Stop();
            _listener.Prefixes.Clear();

            string url = string.Format("http://{0}:{1}/", address, port);

            try
            {
                _listener.Prefixes.Add(url);
                if (_listener.IsListening == false)
                {
                    _listener.Start();
                    Listen();
                    return true;
                }
            }
            catch
            {
            }
            // Any failure to add the prefix or start the listener is swallowed and reported only
            // as false.
            return false;
        }

        public void StopListen()
        {
            _listener.Stop();
        }

        /// <summary>
        /// Being async void, no caller can await or observe this loop. It runs until the listener
        /// raises one of the two caught exception types, for example after StopListen.
        /// </summary>
        private async void Listen()
        {
            while (true)
            {
                try
                {
                    HttpListenerContext context = await _listener.GetContextAsync();

                    // Awaiting here means a slow request handler delays accepting the next
                    // connection.
                    await Task.Factory.StartNew(
                        () =>
                        {
                            ProcessRequest(context);
                        });
                }
                catch(HttpListenerException e)
                {
                    Console.WriteLine("Listener error: " + e.Message);
                    break;
                }
                catch (InvalidOperationException e)
                {
                    Console.WriteLine("Operation error: " + e.Message);
                    break;
                }
            }

            
        }

        /// <summary>
        /// Errors thrown while handling a request, including by event subscribers, are caught and
        /// written to the console, so one bad request does not end the Listen loop.
        /// </summary>
        private void ProcessRequest(HttpListenerContext context)
        {
            try
            {
                if (context.Request.HttpMethod == "GET")
                {
                    context.Response.Headers.Clear();
                    context.Response.SendChunked = false;
                    context.Response.StatusCode = 200;
                    context.Response.ContentType = "text/html";

                    string page = string.Format("<html><body>WatchNET HTTP Server<br>Current Time: {0}<br></body><html>", DateTime.Now.ToString());

                    byte[] bytedata = _enc.GetBytes(page);

                    // Setting the exact byte length lets the page go out without chunked encoding.
                    context.Response.ContentLength64 = bytedata.Length;

                    using (var stream = context.Response.OutputStream)
                        stream.Write(bytedata, 0, bytedata.Length);

                    context.Response.Close();
                }
                else
                {
                    // The collection is built before the event is raised, and it reads the request
                    // through the context.
                    HttpNameValueCollection collection = new HttpNameValueCollection(ref context, _enc);
                    if (OnPostRequest != null)
                        OnPostRequest(context.Request.RemoteEndPoint.Address.ToString(), collection);

                    context.Response.Headers.Clear();
                    context.Response.SendChunked = false;
                    context.Response.StatusCode = 200;
                    // Adding these headers with empty values overrides the listener's default
                    // Server and Date headers in the reply.
                    context.Response.Headers.Add("Server", string.Empty);
                    context.Response.Headers.Add("Date", string.Empty);
                    context.Response.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Request error: " + e.Message);
            }
        }
    }
}
