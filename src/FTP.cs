/*
 * Wraps one FTP server on port 21 with fixed credentials: download a remote file to disk, upload a
 * local file into a remote folder, delete a remote file, and test whether a name appears in a
 * folder listing. The constructor builds the base URL once. Each method appends a relative path to
 * that URL and opens its own FtpWebRequest, so calls share only the URL, the credentials and the
 * buffer size. Ping is static and needs no instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace ESxxx_Series_Tools
{
    public class FTP
    {
        //////////////////////////////////////////////////////////////////////////
        // FTP Server資訊
        private String host = null;
        private string user = null;
        private string pass = null;
        private string IP = null;
        // FTP 緩衝區大小設定2048
        private int bufferSize = 2048;

        public FTP(String hostIP, String userName, String password)
        {
            IP = hostIP;
            host = String.Format("ftp://{0}:21/", hostIP);
            user = userName;
            pass = password;
        }

        /// <summary>
        /// Sends one ICMP echo and waits up to 1000 ms; returns true only for a Success reply, and
        /// false for a timeout or any other status.
        /// </summary>
        public static bool Ping(String _IP)
        {
            System.Net.NetworkInformation.Ping objPingSender = new System.Net.NetworkInformation.Ping();
            System.Net.NetworkInformation.PingReply objPingReply = objPingSender.Send(_IP, 1000);
            if (objPingReply.Status == System.Net.NetworkInformation.IPStatus.Success)
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Copies the remote file to LocalFile one bufferSize chunk at a time, so memory stays at
        /// one buffer whatever the file size; FileMode.Create overwrites an existing local file.
        /// </summary>
        public void Download(String FileName, String LocalFile)
        {
            string strUri = host + FileName;

            // Get the object used to communicate with the server.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(strUri);
            request.Credentials = new NetworkCredential(user, pass);
            request.UseBinary = true;
            request.KeepAlive = true;
            request.Method = WebRequestMethods.Ftp.DownloadFile;

            // Request the file.
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();

            // Get the data stream from the response and read the file data.
            Stream responseStream = response.GetResponseStream();
            FileStream writeStream = null;
            try
            {
                writeStream = new FileStream(LocalFile, FileMode.Create);
                Byte[] buffer = new Byte[bufferSize];
                int bytesRead = responseStream.Read(buffer, 0, bufferSize);

                while (bytesRead > 0)
                {
                    writeStream.Write(buffer, 0, bytesRead);
                    bytesRead = responseStream.Read(buffer, 0, bufferSize);
                }
            }
            finally
            {
                // writeStream stays null if the FileStream constructor throws, so this check lets
                // the finally still close the network objects and lets the original error through.
                if (writeStream != null)
                    writeStream.Close();
                responseStream.Close();
                response.Close();

                request = null;
            }
        }
        //////////////////////////////////////////////////////////////////
        // 上傳
        public void uploadFile(String filePath, string Linux_path)
        {
            try
            {
#region UploadFile_Msg
                //// 設定
                // 取得要上傳的檔名，並且夾在FTP網址後
                string FtpSite = host + Linux_path;
                // 設定FTP上傳請求，你要上傳檔案的路徑
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(FtpSite + Path.GetFileName(filePath)));

                // 上傳參數
                request.Method = WebRequestMethods.Ftp.UploadFile;          // 上傳檔案
                request.Credentials = new NetworkCredential(user, pass);        // 登入ftp帳號密碼，必填
                request.UsePassive = true;                                          // 有主副頻道的設定，預設必填
                request.UseBinary = true;                                           // 二進位形式上傳，預設必填
                request.KeepAlive = true;                                           // 是否持續連線
                request.ReadWriteTimeout = 30000;
                request.Timeout = 30000;                                // 連線延遲時間
#endregion
                Byte[] fileContents;
                using (FileStream sourceStream = File.OpenRead(filePath))
                {
                    // The whole file is read into one array sized by its length before the request
                    // stream opens, so memory use equals the file size.
                    fileContents = new Byte[sourceStream.Length];
                    sourceStream.Read(fileContents, 0, fileContents.Length);
                    sourceStream.Close();
                }

                // 實際上傳檔案，要求輸出資料串流到系統檔案
                using (Stream sendStream = request.GetRequestStream())
                {
                    sendStream.Write(fileContents, 0, fileContents.Length);
                    sendStream.Close();
                }
            }
            catch (Exception e) { throw new Exception("FTP　Error : " + e.Message); }
        }
        //////////////////////////////////////////////////////////////////
        /// Delete
        public void delete(string deleteFile)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(host + deleteFile);
                request.Credentials = new NetworkCredential(user, pass);
                request.UseBinary = true;
                request.UsePassive = true;
                request.KeepAlive = true;

                request.Method = WebRequestMethods.Ftp.DeleteFile;
                // GetResponse performs the delete and throws if the server refuses it; the catch
                // turns that into a plain Exception.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();
                request = null;
            }
            catch (Exception e) { throw new Exception("FTP　Error : " + e.Message); }

        }

        //////////////////////////////////////////////////////////////////
        // 檢查檔案是否存在
        public bool checkFile(string fileName, string Linux_Path)
        {
            bool result = false;
            string localPath = host + Linux_Path;
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(localPath);
            request.Credentials = new NetworkCredential(user, pass);
            request.UsePassive = true;
            request.UseBinary = true;
            // With KeepAlive off, the connection closes after this one listing; the listing waits
            // at most 8 seconds.
            request.KeepAlive = false;
            request.Timeout = 8000;

            request.Method = WebRequestMethods.Ftp.ListDirectory;
            // 從 FTP 取得檔案清單 (從目錄取得)
            String names = String.Empty;
            // GetResponse sits outside the try, so a folder that cannot be listed raises an
            // exception to the caller instead of returning false.
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            Stream responseStream = response.GetResponseStream();
            StreamReader reader = new StreamReader(responseStream);
            try
            {
                names = reader.ReadToEnd();
                // 檢查是否有重複檔名: the listing holds a name a line, and only a whole name counts.
                if (names.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Any(a => Path.GetFileName(a) == Path.GetFileName(fileName)))
                {
                    // Both sides go through Path.GetFileName, so entry "upload/app.bin" and
                    // fileName "C:\fw\app.bin" both reduce to "app.bin" and match; the comparison
                    // is case-sensitive.
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            finally
            {
                reader.Close();
                responseStream.Close();
                response.Close();
                request = null;
            }
        }
    }
}
