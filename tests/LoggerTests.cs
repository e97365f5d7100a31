/*
 * Checks the logging library: CErrorLog appends to a fixed Errorlog.txt under the user's
 * application-data folder in a timestamped line format, and CLogger rotates its file into numbered
 * backups when a size limit is reached, whether the folder ends with a separator or not. Each test
 * uses a GUID so its mark or folder does not collide with earlier runs.
 */
using System;
using System.IO;
using System.Linq;
using LoggerIF;
using Xunit;

public class LoggerTests
{
    [Fact]
    public void ErrorLogWritesItsLineToTheErrorlogFile()
    {
        // The GUID makes the line unique, so Single finds exactly this run's line in a file that
        // keeps lines from earlier runs.
        string mark = "error-mark-" + Guid.NewGuid();
        CErrorLog.writeError(mark);
        string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                   "Lorvolin", "Communication Assistant", "Log", "Errorlog.txt");
        string line = File.ReadAllLines(file).Single(l => l.Contains(mark));
        // The line starts with a bracketed timestamp with milliseconds after a comma, then
        // [ERROR], then the message.
        Assert.Matches(@"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d,\d{3}\]\[ERROR\] error-mark-", line);
    }

    [Fact]
    public void LoggerRotatesToBackupFilesAtItsSizeLimit()
    {
        string folder = Path.Combine(Path.GetTempPath(), "logtest-" + Guid.NewGuid()) + "/";
        // The size limit is 300 and the count is 3; forty short lines overflow the limit several
        // times.
        var log = new CLogger(true, folder, "Rot", 300, 3, false);
        for (int i = 0; i < 40; i++)
            Assert.True(log.Write("line " + i, "INFO"));
        log.Dispose();
        // With a count of 3, backups .1 and .2 exist and no .3 is made, so the current file counts
        // toward the three.
        Assert.True(File.Exists(folder + "Rot.txt.1"));
        Assert.True(File.Exists(folder + "Rot.txt.2"));
        Assert.False(File.Exists(folder + "Rot.txt.3"));
        // The newest line is in the current file, which is below twice the limit.
        Assert.Contains("line 39", File.ReadAllText(folder + "Rot.txt"));
        Assert.True(new FileInfo(folder + "Rot.txt").Length < 600);
    }

    [Fact]
    public void LoggerRotatesItsBackupsInAFolderGivenWithoutATrailingSeparator()
    {
        string folder = Path.Combine(Path.GetTempPath(), "logtest-" + Guid.NewGuid());
        // This folder has no trailing separator and the count is 4. Backups .2 and .3 must still
        // land inside the folder, which Path.Combine checks.
        var log = new CLogger(true, folder, "Rot", 300, 4, false);
        for (int i = 0; i < 60; i++)
            Assert.True(log.Write("line " + i, "INFO"));
        log.Dispose();
        Assert.True(File.Exists(Path.Combine(folder, "Rot.txt.2")));
        Assert.True(File.Exists(Path.Combine(folder, "Rot.txt.3")));
    }
}
