/*
 * Receives licence-plate recognition results posted over HTTP and turns each POST into one
 * LPREventData raised through OnReceiveEvent. The constructor subscribes to the server's post
 * callback, so Start only opens the listener and Stop closes it. For each uploaded part, the
 * handler picks a path by content type and part name. JPEG parts fill the plate or full image.
 * JSON or octet-stream parts named meta, event or image are parsed into plate text, confidence,
 * time, car state and camera fields, using one of two JSON layouts depending on the part name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using DorreBex.Network;
using DorreBex.Data;

namespace DorreBex.Common
{
    public class JalveVanLPRHTTPServerManager
    {
        /// <summary>
        /// Created once in the constructor and reused across every Start and Stop call.
        /// </summary>
        private SimpleHTTPServer _httpServer;

        public JalveVanLPRHTTPServerManager()
        {
            _httpServer = new SimpleHTTPServer();
            _httpServer.OnPostRequest += _server_OnPostRequest;
        }

        public delegate void LPREventHandler(LPREventData eventdata);
        /// <summary>
        /// Raised once per POST after all parts are processed, even when no part set a field or
        /// every part failed.
        /// </summary>
        public event LPREventHandler OnReceiveEvent;

        public bool Start(string ipaddress, int port)
        {
            return _httpServer.StartListen(ipaddress, port);
        }

        public void Stop()
        {
            _httpServer.StopListen();
        }

        void _server_OnPostRequest(string remoteaddress, HttpNameValueCollection collection)
        {
            LPREventData eventdata = new LPREventData();
            eventdata.SourceAddress = remoteaddress;

            // Each part is handled inside its own try, so a malformed part is logged and skipped
            // while later parts and the final event still go ahead; a field set by two parts keeps
            // the later value.
            foreach (KeyValuePair<string, HttpNameValueCollection.File> pair in collection.Files)
            {
                try
                {
                    string partname = pair.Key;
                    HttpNameValueCollection.File file = pair.Value;

                    // The two break cases fall through to the part-name checks below, while JPEG
                    // and any other content type end with continue and never reach them, so a part
                    // named image is decoded there only when sent as JSON or octet-stream.
                    switch (file.ContentType)
                    {
                        case "application/json":
                            break;
                        case "application/octet-stream":
                            break;
                        case "image/jpeg":
                            // A JPEG part with any name other than plate or frame is ignored.
                            if (partname == "plate")
                            {
                                eventdata.PlateImage = ImageHandler.ByteArrayToImage(
                                    collection.GetBytes(file.FileData));
                            }
                            else if (partname == "frame")
                            {
                                eventdata.FullImage = ImageHandler.ByteArrayToImage(
                                    collection.GetBytes(file.FileData));
                            }
                            continue;
                        default:
                            continue;
                    }

                    if (partname == "meta" || partname == "event")
                    {
                        // Both layouts are parsed from the part's text; invalid JSON throws and
                        // lands in the per-part catch.
                        Newtonsoft.Json.Linq.JObject json = Newtonsoft.Json.Linq.JObject.Parse(file.FileData);

                        // The meta layout nests its values under plate and channel objects.
                        if (partname == "meta")
                        {
                            eventdata.PlateNumber = (string)json.SelectToken("plate.text");
                            eventdata.Confidency = (int)json.SelectToken("plate.validity");
                            double bestTs = System.Convert.ToDouble(json.SelectToken("bestts"));
                            // bestts is in microseconds: divided by 1000 it gives the milliseconds
                            // that UnixTimeStampToDateTime takes.
                            eventdata.EventTime = Utils.UnixTimeStampToDateTime(bestTs / 1000);

                            int cameraid = (int)json.SelectToken("channel.id");

                            // Only channel ids 0 and 1 are mapped; any other id leaves CameraNo as
                            // it was.
                            if (cameraid == 0)
                                eventdata.CameraNo = 0;
                            else if (cameraid == 1)
                                eventdata.CameraNo = 1;
                        }
                        else
                        {
                            // The event layout keeps its values flat at the top level of the JSON
                            // object.
                            eventdata.PlateNumber = (string)json.SelectToken("plateText");
                            double plateConfidence = (System.Convert.ToDouble(json.SelectToken("plateConfidence")));
                            // Scaled by 100 and truncated by the cast, so 0.876 becomes 87.
                            eventdata.Confidency = (int)(plateConfidence * 100);
                            eventdata.MacAddress = (string)json.SelectToken("cameraId");
                            eventdata.CarID = Convert.ToInt32(json.SelectToken("carID"));
                            string carState = (string)json.SelectToken("carState");

                            // Only updated and lost map to their own states; any other value
                            // becomes NEW.
                            if (carState.CompareTo("updated") == 0)
                            {
                                eventdata.CarState = LPREventData.ENUM_CARSTATE.UPDATED;
                            }
                            else if (carState.CompareTo("lost") == 0)
                            {
                                eventdata.CarState = LPREventData.ENUM_CARSTATE.LOST;
                            }
                            else
                            {
                                eventdata.CarState = LPREventData.ENUM_CARSTATE.NEW;
                            }

                            string dateTimeString = (string)json.SelectToken("datetime");

                            // The 18-character form is read by position: four-digit year,
                            // two-digit month and day, the character at index 8 skipped, then two
                            // digits each for hour, minute and second and three for milliseconds.
                            // Any other length leaves EventTime unset.
                            if (dateTimeString.Length == 18)
                            {
                                try
                                {
                                    eventdata.EventTime = new DateTime(
                                        Convert.ToInt32(dateTimeString.Substring(0, 4)),
                                        Convert.ToInt32(dateTimeString.Substring(4, 2)),
                                        Convert.ToInt32(dateTimeString.Substring(6, 2)),
                                        Convert.ToInt32(dateTimeString.Substring(9, 2)),
                                        Convert.ToInt32(dateTimeString.Substring(11, 2)),
                                        Convert.ToInt32(dateTimeString.Substring(13, 2)),
                                        Convert.ToInt32(dateTimeString.Substring(15, 3)));
                                }
                                catch
                                {
                                    // Non-numeric or out-of-range pieces fall back to the local
                                    // current time rather than dropping the event.
                                    eventdata.EventTime = DateTime.Now;
                                }
                            }

                            // One fixed sender address is reported as camera 3; every other sender
                            // of this layout becomes camera 2.
                            if (remoteaddress == "192.168.11.210")
                            {
                                eventdata.CameraNo = 3;
                            }
                            else
                            {
                                eventdata.CameraNo = 2;
                            }
                        }

                        Console.WriteLine("plate = " + eventdata.PlateNumber + ", confidency = " + eventdata.Confidency);
                    }
                    else if (partname == "image")
                    {
                        eventdata.PlateImage = ImageHandler.ByteArrayToImage(
                            collection.GetBytes(file.FileData));
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Request error: " + e.Message);
                }
            }

            // With no subscriber the assembled data is simply discarded.
            if (OnReceiveEvent != null)
            {
                OnReceiveEvent(eventdata);
            }
        }
    }
}
