/*
 * A StringWriter over the caller's StringBuilder whose Encoding property returns the encoding
 * given at construction.
 */
using System.IO;
using System.Text;

class StringWriterWithEncoding : StringWriter
{
    Encoding kodowanie;

    public StringWriterWithEncoding(StringBuilder sb, Encoding kodowanie) : base(sb)
    {
        this.kodowanie = kodowanie;
    }

    public override Encoding Encoding
    {
        get { return kodowanie; }
    }
}
