// Stand-in for IRIS.FTPUpload: uploads files to an FTP server through System.Net.FtpWebRequest.
// The server is an ftp:// address or a host[:port]; an empty proxy server means a direct connection.
using System;
using System.IO;
using System.Net;

namespace IRIS
{
    public class FTPUpload
    {
        private Uri _server;
        private NetworkCredential _credentials;
        private IWebProxy _proxy;

        private FtpWebRequest CreateRequest(Uri uri, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Credentials = _credentials;
            request.Proxy = _proxy;
            request.UsePassive = true;
            return request;
        }

        /// <summary>Logs in once (listing the server's top folder) to check the address and the login.</summary>
        public bool Connect(string server, string username, string password, string proxyServer)
        {
            try
            {
                _server = new Uri((server.Contains("://") ? server : "ftp://" + server).TrimEnd('/') + "/");
                _credentials = new NetworkCredential(username, password);
                _proxy = string.IsNullOrEmpty(proxyServer) ? null : new WebProxy(proxyServer);
                using (WebResponse response = CreateRequest(_server, WebRequestMethods.Ftp.ListDirectory).GetResponse()) { }
                return true;
            }
            catch (Exception)
            {
                _server = null;
                return false;
            }
        }

        /// <summary>Uploads the local file filepath as filename into the server's folder path ("" its top folder).</summary>
        public bool Upload(string filename, string path, string filepath)
        {
            if (_server == null) return false;
            try
            {
                string folder = (path ?? "").Trim('/');
                Uri uri = new Uri(_server, (folder == "" ? "" : folder + "/") + Uri.EscapeDataString(filename));
                FtpWebRequest request = CreateRequest(uri, WebRequestMethods.Ftp.UploadFile);
                using (Stream input = File.OpenRead(filepath))
                using (Stream output = request.GetRequestStream())
                    input.CopyTo(output);
                using (WebResponse response = request.GetResponse()) { }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void DisConnect()
        {
            _server = null;
            _credentials = null;
        }
    }
}
