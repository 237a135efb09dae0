using System.Linq;
using IxreVio.Common.CommandLineParser;
using Xunit;

namespace TransformerUC2.Tests
{
    /// <summary>
    /// The batch transform's options /SC: and /SR: (003's CmdLineParser, which Main.Transform runs first): where the
    /// user data of a typical sheet start must be a cell inside a sheet (columns A..XFD or 1..16384, rows
    /// 1..1048576); without them the data start at J2.
    /// </summary>
    public class DataStartOptionTests
    {
        // The typical workbook the transform reads must exist: any existing file stands for it here.
        private static readonly string Typical = "/DT:" + typeof(DataStartOptionTests).Assembly.Location;

        private static CmdLineParser Parse(params string[] args) => new CmdLineParser(new[] { Typical }.Concat(args).ToArray());

        private static string Problem(params string[] args)
        {
            Parse(args).FoundProblems(out var msg);
            return msg;
        }

        [Fact]
        public void DataStartMustBeACellInsideTheSheet()
        {
            var last = Parse("/SC:xfd", "/SR:1048576");
            Assert.False(last.FoundProblems(out _));
            Assert.Equal("xfd", last.FirstUserDataColumn);
            Assert.Equal(1048576, last.FirstUserDataRow);

            var none = Parse();
            Assert.Equal("J", none.FirstUserDataColumn);
            Assert.Equal(2, none.FirstUserDataRow);

            Assert.StartsWith("The first data column", Problem("/SC:XFE"));
            Assert.StartsWith("The first data column", Problem("/SC:16385"));
            Assert.StartsWith("The first data column", Problem("/SC:A1"));
            Assert.StartsWith("The first data row", Problem("/SR:0"));
            Assert.Contains("'x'", Problem("/SR:x"));
        }
    }
}
