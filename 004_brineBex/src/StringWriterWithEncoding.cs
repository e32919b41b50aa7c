/*
 * A StringWriter over the caller's StringBuilder whose Encoding property reports the given
 * encoding instead of UTF-16.
 */
using System.Text;

class StringWriterWithEncoding : System.IO.StringWriter
{
    private Encoding kodowanie;
    public StringWriterWithEncoding(StringBuilder sb, Encoding kodowanie)
        : base(sb)
    {
        this.kodowanie = kodowanie;
    }

    public override Encoding Encoding
    {
        get { return kodowanie; }
    }
}
