// Stand-in for the ComponentPro FTP client (ComponentPro.Net.Ftp) that ValriTro calls.
// It has only the members ValriTro uses and hands the FTP work on to FluentFTP.
using System;
using System.Linq;
using System.Net;
using System.Threading;
using ComponentPro.IO;
using FluentFTP;
using FluentFTP.Exceptions;

namespace ComponentPro.Net
{
    public class Ftp
    {
        private readonly FtpClient client = new FtpClient();
        private CancellationTokenSource cancel = new CancellationTokenSource();

        public event EventHandler<FileSystemProgressEventArgs> Progress;

        /// <summary>Takes "host", "ftp://host" or "ftp://host:port[/]".</summary>
        public void Connect(string serverAddress)
        {
            // Only host and port are stored here, and the connection itself opens in Authenticate;
            // the ComponentPro client instead connects in Connect.
            Uri uri = new Uri(serverAddress.Contains("://") ? serverAddress : "ftp://" + serverAddress);
            client.Host = uri.Host;
            client.Port = uri.Port > 0 ? uri.Port : 21;
        }

        public void Authenticate(string userName, string password)
        {
            client.Credentials = new NetworkCredential(userName, password);
            client.Connect();
        }

        public long GetDirectorySize(string remotePath)
        {
            return client.GetListing(remotePath, FtpListOption.Recursive)
                .Where(f => f.Type == FtpObjectType.File).Sum(f => f.Size);
        }

        public FileInfoCollection ListDirectory(string remotePath)
        {
            return new FileInfoCollection(client.GetListing(remotePath).Select(f => new FileInfoBase(f.Name, f.FullName)));
        }

        public void DownloadFile(string remotePath, string localPath)
        {
            CancellationToken token = cancel.Token;
            FtpStatus status;
            try
            {
                status = client.DownloadFile(localPath, remotePath, FtpLocalExists.Overwrite, FtpVerify.None, p =>
                {
                    token.ThrowIfCancellationRequested();
                    // FluentFTP reports -1 while the size is unknown; the caller shows 0-100.
                    if (p.Progress >= 0 && Progress != null)
                        Progress(this, new FileSystemProgressEventArgs(new ProgressFileItem(p.Progress)));
                });
            }
            catch (FtpException ex) when (ex.InnerException is FtpCommandException)
            {
                // FluentFTP wraps the server's reply; the caller shows the message.
                throw new WebException(remotePath + ": " + ex.InnerException.Message, ex);
            }
            if (status == FtpStatus.Failed)
                throw new WebException("Download failed: " + remotePath);
        }

        public void Cancel()
        {
            cancel.Cancel();
            cancel = new CancellationTokenSource();
        }

        public void Disconnect()
        {
            client.Disconnect();
        }
    }
}
