/*
 * Builds a three-entry zip with Ionic.Zip in a fresh temporary folder and checks both extraction
 * methods: each writes every entry and reports progress as a whole percent of entries done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using FileExtractor;
using Ionic.Zip;
using Xunit;

public class FileExtractorTests
{
    /// <summary>
    /// Each test instance gets a new folder, created when the zip is made.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    string MakeZip()
    {
        Directory.CreateDirectory(folder);
        string archive = Path.Combine(folder, "three.zip");
        using (var zip = new ZipFile())
        {
            foreach (var name in new[] { "a.txt", "b.txt", "c.txt" })
                zip.AddEntry(name, "text of " + name);
            zip.Save(archive);
        }
        return archive;
    }

    [Fact]
    public async Task BothExtractEveryEntryAndReportPercentOfEntries()
    {
        string archive = MakeZip();
        var first = new List<int>();
        var second = new List<int>();

        Assert.True(await new ExtractFile().ExtractAsync(archive, Path.Combine(folder, "one"), (state, percent) => first.Add(percent)));
        Assert.True(await new ExtractFile().ExtractAsync2(archive, Path.Combine(folder, "two"), (state, percent) => second.Add(percent)));

        // Percent of entries with the fraction dropped: 1 of 3 gives 33, 2 gives 66 and 3 gives
        // 100.
        Assert.Equal(new[] { 33, 66, 100 }, first.ToArray());
        Assert.Equal(new[] { 33, 66, 100 }, second.ToArray());
        Assert.Equal("text of c.txt", File.ReadAllText(Path.Combine(folder, "one", "c.txt")));
        Assert.Equal("text of b.txt", File.ReadAllText(Path.Combine(folder, "two", "b.txt")));
    }

    [Fact]
    public async Task AMissingArchiveAnswersFalseOrThrows()
    {
        string missing = Path.Combine(folder, "missing.zip");

        // For a missing archive the first method returns false, while the second throws.
        Assert.False(await new ExtractFile().ExtractAsync(missing, folder, (state, percent) => { }));
        await Assert.ThrowsAnyAsync<Exception>(() => new ExtractFile().ExtractAsync2(missing, folder, (state, percent) => { }));
    }
}
