/*
 * Checks that "-" marks keys: a key with no value reads "true", an unmarked argument is dropped,
 * and a value stops at its next "=" sign.
 */
using CommandLineParser;
using Xunit;

public class CommandLineParserTests
{
    [Fact]
    public void ParsesKeyValuesAndFlagsAndSkipsUnmarkedArguments()
    {
        var options = CommandLineParse.ParseCmdLine(new[] { "-url=http://host/a", "-verbose", "plain", "-sql=a=b" }, "-");

        Assert.Equal("http://host/a", options["url"]);
        Assert.Equal("true", options["verbose"]);
        Assert.Equal("a", options["sql"]);
        Assert.Equal(3, options.Count);
    }
}
