// Stand-in for Microsoft.VisualBasic.FileIO.TextFieldParser, whose assembly Debian's Mono lacks:
// only the members that SingleDataReader calls. Compiled in only when the build is not on Windows.
using System;
using System.IO;
using System.Linq;

namespace Microsoft.VisualBasic.FileIO
{
    public enum FieldType
    {
        Delimited
    }

    public class TextFieldParser : IDisposable
    {
        private string[] lines;
        private int nextLine;
        private string[] delimiters;

        public TextFieldParser(string path)
        {
            lines = File.ReadAllLines(path);
        }

        public FieldType TextFieldType { get; set; }

        // Blank lines hold no data.
        public bool EndOfData
        {
            get
            {
                while (nextLine < lines.Length && lines[nextLine].Trim().Length == 0)
                {
                    nextLine++;
                }
                return nextLine >= lines.Length;
            }
        }

        public void SetDelimiters(params string[] delimiters)
        {
            this.delimiters = delimiters;
        }

        public string ReadLine()
        {
            return nextLine < lines.Length ? lines[nextLine++] : null;
        }

        public string[] ReadFields()
        {
            if (EndOfData)
            {
                return null;
            }
            // Splits on the delimiters and trims every field but ignores double quotes, whereas
            // the library by default keeps delimiters inside a quoted field as text.
            return lines[nextLine++].Split(delimiters, StringSplitOptions.None).Select(field => field.Trim()).ToArray();
        }

        public void Dispose()
        {
        }
    }
}
