// Stand-in for the maker's FTP client library (not to be had), over System.Net's FtpWebRequest.
using System.IO;
using System.Net;

namespace ZaldetiaFTP
{
    public class ZaldetiaFtpClient
    {
        public string Server { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>Seconds.</summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Checks the credentials by listing the server's start folder.
        /// </summary>
        public void Login()
        {
            using (Request("", WebRequestMethods.Ftp.ListDirectory).GetResponse())
            {
            }
        }

        public void Upload(string localFile)
        {
            FtpWebRequest request = Request(Path.GetFileName(localFile), WebRequestMethods.Ftp.UploadFile);
            using (Stream output = request.GetRequestStream())
            using (FileStream input = File.OpenRead(localFile))
                input.CopyTo(output);
            using (request.GetResponse())
            {
            }
        }

        public void Close()
        {
        }

        private FtpWebRequest Request(string fileName, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + Server + "/" + fileName);
            request.Method = method;
            request.Credentials = new NetworkCredential(Username, Password);
            request.Timeout = Timeout * 1000;
            request.UsePassive = true;
            return request;
        }
    }
}
