using System;
using System.Collections.Generic;

namespace VideoGrabber
{
    /// <summary>
    /// Text server: the client sends lines of text (UTF-8, newline-ended) to be drawn on the
    /// frames. The latest lines are kept, as many as fit the image height at _FontSize, which is
    /// a fifteenth of that height (8 at least). Empty lines are ignored; the lines are cleared
    /// when a client connects.
    /// </summary>
    public class TxtServer : TcpServer
    {
        private const int MaxLines = 15;
        private readonly List<string> m_lstLines = new List<string>();
        private int m_iImageHeight = 240;

        public int _ImageHeight
        {
            get { return m_iImageHeight; }
            set { m_iImageHeight = value; }
        }

        public short _FontSize
        {
            get { return (short)Math.Max(8, m_iImageHeight / MaxLines); }
        }

        private int LineCount
        {
            get { return Math.Max(1, m_iImageHeight / _FontSize); }
        }

        /// <summary>
        /// The lines to draw, in order, followed by nulls.
        /// </summary>
        public string[] GetStrings()
        {
            string[] astrLines = new string[LineCount];
            lock (m_lstLines)
            {
                int iFirst = Math.Max(0, m_lstLines.Count - astrLines.Length);
                m_lstLines.CopyTo(iFirst, astrLines, 0, m_lstLines.Count - iFirst);
            }
            return astrLines;
        }

        protected override void Connected()
        {
            lock (m_lstLines)
            {
                m_lstLines.Clear();
            }
        }

        protected override void Received(string strLine)
        {
            if (strLine.Length == 0)
                return;
            lock (m_lstLines)
            {
                m_lstLines.Add(strLine);
                if (m_lstLines.Count > MaxLines)
                    m_lstLines.RemoveAt(0);
            }
        }
    }
}
