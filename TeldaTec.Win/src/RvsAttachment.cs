/*
 * Pairs a file path with a display label made of the file name and its size in kilobytes, which
 * ToString returns.
 */
using System.IO;

namespace TeldaTec.Win
{
    public class RvsAttachment
    {
        private string filename, nameShort;

        public RvsAttachment(string filename)
        {
            var f = new FileInfo(filename);
            this.filename = filename;
            // Integer division rounds down, so a 1500-byte file shows as 1 KB and anything under
            // 1024 bytes shows as 0 KB.
            this.nameShort = f.Name + " [" + (f.Length / 1024).ToString() + " KB]";
        }

        public override string ToString()
        {
            return nameShort;
        }

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }
    }
}
