using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own data folder, English system language and a captured Debug log.</summary>
public abstract class DataFolder : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "budget-tests", Guid.NewGuid().ToString("N"));
    readonly StringWriter _log = new StringWriter();
    readonly TextWriter _error = Console.Error;

    protected DataFolder()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Console.SetError(_log);
    }

    protected string Log => _log.ToString();

    /// <summary>A file of the repository, found above the test's folder.</summary>
    protected static string RepoFile(string relative)
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, relative))) root = Path.GetDirectoryName(root);
        return Path.Combine(root, relative);
    }

    public void Dispose()
    {
        Console.SetError(_error);
        if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
    }
}
