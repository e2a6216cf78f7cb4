/*
 * Wraps FtpWebRequest for one target host to read, write, delete and list files and to query the
 * working directory. Each public operation first checks the cached _connected flag; when it is
 * false the host is pinged, and a failed ping throws TargetNotAvailableException before any FTP
 * request is built. Connect failures and timeouts reset the flag, so the next call pings again.
 * WebExceptions are mapped by status onto the Target* exception types, and read-type responses are
 * handed out wrapped in FtpResponseStream so that closing the stream also closes the
 * FtpWebResponse.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using LansaLin.DA.TargetAccessException;
using LansaLin.Util.Common.CommonSettings;

namespace LansaLin.DA.ObriRo
{
    public class FtpWrapper
    {
        private readonly string _targetIpAddress;
        private readonly string _targetUsername;
        private readonly string _targetPassword;
        private readonly bool _targetFtpKeepAlive;
        /// <summary>
        /// Set to true only after a successful ping and set back to false on connect failures and
        /// timeouts; protocol errors leave it unchanged.
        /// </summary>
        private bool _connected;
        /// <summary>
        /// Both timeouts are read once per instance; Ping.Send and FtpWebRequest.Timeout both take
        /// milliseconds.
        /// </summary>
        private readonly int _pingTimeout = SettingsManager.PingTimeout;
        private readonly int _ftpTimeout = SettingsManager.FtpTimeout;

        public FtpWrapper(string ip, string user, string password, bool ftpKeepAlive)
        {
            _targetIpAddress = ip;
            _targetUsername = user;
            _targetPassword = password;
            _connected = false;
            _targetFtpKeepAlive = ftpKeepAlive;
        }

        /// <summary>
        /// The caller owns the returned stream and must close it to release the underlying FTP
        /// response.
        /// </summary>
        public Stream GetStreamForReading(string file)
        {
            return ExecuteFtpReadRequestStream("RETR", file);
        }

        /// <summary>
        /// With FtpWebRequest the upload is finished when the caller closes the returned request
        /// stream; the STOR response is not fetched here.
        /// </summary>
        public Stream GetStreamForWriting(string file)
        {
            if (!_connected)
            {
                _connected = IsTargetAvailable();

                if (!_connected)
                {
                    throw new TargetNotAvailableException("Target " + _targetIpAddress + " not available");
                }
            }

            WebRequest request = CreateFtpWebRequest("STOR", file);

            try
            {
                return request.GetRequestStream();
            }
            catch (WebException e)
            {
                switch (e.Status)
                {
                    // ProtocolError means the server answered with an FTP error reply, for example
                    // when the file cannot be created.
                    case WebExceptionStatus.ProtocolError:
                        // Could not create the target file to the target
                        throw new TargetFileNotAvailableException("Could not create " + file, e);
                    case WebExceptionStatus.ConnectFailure:
                    case WebExceptionStatus.Timeout:
                        _connected = false;
                        throw new TargetNotAvailableException("Target " + _targetIpAddress + " not available", e);
                    default:
                        throw new TargetInternalException("Internal error", e);
                }
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }
        }

        public string GetCurrentWorkingDirectory()
        {
            if (!_connected)
            {
                _connected = IsTargetAvailable();

                if (!_connected)
                {
                    throw new TargetNotAvailableException("Target " + _targetIpAddress + " not available");
                }
            }

            // An empty path gives a URI ending in "/%2f", so PWD runs against the root URI.
            WebRequest request = CreateFtpWebRequest("PWD", "");
            FtpWebResponse response = null;

            try
            {
                response = (FtpWebResponse) request.GetResponse();
                response.Close(); // we don't need the stream

                // StatusDescription stays readable after Close. For a reply like 257 "/home/x" is
                // current, splitting on quotes with limit 3 yields three parts, and index 1 is
                // /home/x. A reply without quotes makes index 1 throw, and the general catch turns
                // that into TargetInternalException.
                string responseStatusDescription = response.StatusDescription;
                string[] responseStrings = responseStatusDescription.Split(new char[] {'"'}, 3);

                return responseStrings[1];
            }
            catch (WebException e)
            {
                // Falls back to the response carried by the exception, so an error reply's
                // connection is also released.
                response = response ?? e.Response as FtpWebResponse;
                if (response != null)
                {
                    response.Close();
                }

                switch (e.Status)
                {
                    case WebExceptionStatus.ProtocolError:
                        throw new TargetException("Protocol error", e);
                    case WebExceptionStatus.ConnectFailure:
                    case WebExceptionStatus.Timeout:
                        _connected = false;
                        throw new TargetNotAvailableException("Target " + _targetIpAddress + " not available", e);
                    default:
                        throw new TargetInternalException("Internal error", e);
                }
            }
            catch (Exception e)
            {
                if (response != null)
                {
                    response.Close();
                }
                throw new TargetInternalException("Internal error", e);
            }
        }

        public void RemoveFile(string file)
        {
            try
            {
                // DELE goes through the read path only to get and close its response. Any
                // ProtocolError reply, not only a missing file, arrives here as
                // TargetFileNotAvailableException and is ignored.
                ExecuteFtpReadRequestStream("DELE", file).Close();
            }
            catch (TargetFileNotAvailableException)
            {
                // That file does not exist. But then your purpose was to remove it. Mission complete!
            }
        }

        public string ListDirectory(string dir)
        {
            // A trailing separator makes LIST address the directory itself, e.g. "logs" becomes
            // "logs/". A null dir throws NullReferenceException here.
            if (!dir.EndsWith("/") && !dir.EndsWith("\\"))
            {
                dir += "/";
            }

            return ExecuteFtpReadRequestString("LIST", dir);
        }

        private Uri CreateFtpUri(string file)
        {
            try
            {
                return new Uri("ftp://" + _targetIpAddress + ":" + SettingsManager.FtpPort + "/%2f" + file);
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Incorrect URI string", e);
            }
        }

        private WebRequest CreateFtpWebRequest(string method, string file)
        {
            try
            {
                // Only one leading slash is removed, so "/data/a.txt" and "data/a.txt" give the
                // same URI.
                if (file.StartsWith("/"))
                {
                    file = file.Remove(0, 1);
                }

                FtpWebRequest request = (FtpWebRequest) WebRequest.Create(CreateFtpUri(file));
                request.Credentials = new NetworkCredential(_targetUsername, _targetPassword);
                request.Method = method;
                request.Timeout = _ftpTimeout;
                // Clearing the proxy sends the request straight to the target instead of through a
                // default system proxy.
                request.Proxy = null;
                // When false, the control connection is closed after each request instead of being
                // reused.
                request.KeepAlive = _targetFtpKeepAlive;

                return request;
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }
        }

        /// <summary>
        /// Shared by RETR, DELE and LIST. On success the response stays open inside the returned
        /// stream, and on failure it is closed before the mapped exception leaves.
        /// </summary>
        private Stream ExecuteFtpReadRequestStream(string method, string file)
        {
            if (!_connected)
            {
                _connected = IsTargetAvailable();

                if (!_connected)
                {
                    throw new TargetNotAvailableException("Target " + _targetIpAddress + " not available");
                }
            }

            WebRequest request = CreateFtpWebRequest(method, file);
            WebResponse response = null;

            try
            {
                response = request.GetResponse();
                // Wrapping ties the response's lifetime to the stream, so the caller needs to
                // close only one object.
                return new FtpResponseStream(response);
            }
            catch (WebException e)
            {
                // The finally clause closes the response while the mapped exception propagates. If
                // closing throws, CloseResponse's exception replaces the mapped one.
                try
                {
                    switch (e.Status)
                    {
                        case WebExceptionStatus.ProtocolError:
                            throw new TargetFileNotAvailableException("Could not find " + file, e);
                        case WebExceptionStatus.ConnectFailure:
                        // ReceiveFailure counts as unavailability only on this read path; the
                        // write and PWD paths send it to the default branch.
                        case WebExceptionStatus.ReceiveFailure:
                        case WebExceptionStatus.Timeout:
                            _connected = false;
                            throw new TargetNotAvailableException("Target " + _targetIpAddress + " not available", e);
                        default:
                            throw new TargetInternalException("Internal error", e);
                    }
                }
                finally
                {
                    CloseResponse(response ?? e.Response, e);
                }
            }
            catch (Exception e)
            {
                // The Target* exceptions thrown inside the WebException handler do not reach this
                // sibling catch, so only non-WebException failures from GetResponse or the wrapper
                // end up here.
                try
                {
                    throw new TargetInternalException("Internal error", e);
                }
                finally
                {
                    CloseResponse(response, e);
                }
            }
        }

        /// <summary>
        /// Accepts null. If Close fails, it throws a plain Exception that carries the original
        /// exception as InnerException, replacing whatever was in flight.
        /// </summary>
        private static void CloseResponse(WebResponse response, Exception e)
        {
            try // closes the connection
            {
                if (response != null)
                {
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Some other exception occured. However it is overriden by the exception raised during closing the connection: " + ex.Message, e);
            }
        }

        private string ExecuteFtpReadRequestString(string method, string file)
        {
            // Failures while opening the stream happen outside the try and so propagate already
            // mapped, without being wrapped again.
            Stream stream = ExecuteFtpReadRequestStream(method, file);
            StreamReader reader = null;
             
            try
            {
                // StreamReader decodes with its default UTF-8 encoding, and ReadToEnd buffers the
                // whole listing in memory.
                reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
            catch (WebException e)
            {
                // Reached when the data transfer fails partway through reading.
                switch (e.Status)
                {
                    case WebExceptionStatus.ProtocolError:
                        throw new TargetFileNotAvailableException("Could not find " + file, e);
                    default:
                        throw new TargetInternalException("Internal error", e);
                }
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        private bool IsTargetAvailable()
        {
            try
            {
                // Any exception from Ping, such as an unresolvable host, is reported as
                // unavailable. A host that does not answer ICMP echo is also treated as
                // unavailable, whatever the state of its FTP port.
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(_targetIpAddress, _pingTimeout);

                    return reply != null && (reply.Status == IPStatus.Success);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Forwards every Stream member to the response stream; the class exists so that Close also
        /// releases the WebResponse that owns that stream.
        /// </summary>
        private class FtpResponseStream : Stream
        {
            private readonly WebResponse _response;
            private readonly Stream _baseStream;
            public override bool CanRead
            {
                get { return _baseStream.CanRead; }
            }

            public override bool CanSeek
            {
                get { return _baseStream.CanSeek; }
            }

            public override bool CanWrite
            {
                get { return _baseStream.CanWrite; }
            }

            public override long Length
            {
                get { return _baseStream.Length; }
            }

            public override long Position
            {
                get { return _baseStream.Position; }
                set { _baseStream.Position = value; }
            }

            public FtpResponseStream(WebResponse response)
            {
                if (response == null)
                {
                    throw new ArgumentNullException("response");
                }

                _response = response;
                // The response stream is fetched once here, so every Read goes to that same
                // stream.
                _baseStream = response.GetResponseStream();
            }

            public override void Flush()
            {
                _baseStream.Flush();
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                return _baseStream.Seek(offset, origin);
            }

            public override void SetLength(long value)
            {
                _baseStream.SetLength(value);
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return _baseStream.Read(buffer, offset, count);
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                _baseStream.Write(buffer, offset, count);
            }

            public override void Close()
            {
                // The response is closed first, then the stream it produced, then Stream's own
                // Close.
                _response.Close();
                _baseStream.Close();
                base.Close();
            }
        }
    }
}
