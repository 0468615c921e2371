using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;

namespace VideoGrabber
{
    /// <summary>
    /// Image server: each frame goes to the client as a 4-byte big-endian length followed by that
    /// many bytes of JPEG. The frame is sent in the background; _Sending is true until it is out.
    /// A failed send ends the client's connection.
    /// </summary>
    public class ImgServer : TcpServer
    {
        private volatile bool m_bSending;

        public bool _Sending
        {
            get { return m_bSending; }
        }

        public void SendImage(Image image)
        {
            TcpClient client = _Client;
            if (client == null)
                return;
            byte[] abData;
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(new byte[4], 0, 4);
                image.Save(ms, ImageFormat.Jpeg);
                abData = ms.ToArray();
            }
            int iLength = abData.Length - 4;
            abData[0] = (byte)(iLength >> 24);
            abData[1] = (byte)(iLength >> 16);
            abData[2] = (byte)(iLength >> 8);
            abData[3] = (byte)iLength;
            m_bSending = true;
            try
            {
                client.GetStream().BeginWrite(abData, 0, abData.Length, Sent, client);
            }
            catch (Exception)
            {
                m_bSending = false;
                Lost(client);
            }
        }

        private void Sent(IAsyncResult ar)
        {
            TcpClient client = (TcpClient)ar.AsyncState;
            try
            {
                client.GetStream().EndWrite(ar);
            }
            catch (Exception)
            {
                Lost(client);
            }
            m_bSending = false;
        }
    }
}
