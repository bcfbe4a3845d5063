using System.IO;

/// <summary>The scene that the start builds, driven by the lines a user types.</summary>
public abstract class SceneTest : DataFolder
{
    protected SceneTest()
    {
        Scene.Load();
    }

    protected static string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines) Commands.Execute(line, output);
        return output.ToString();
    }

    /// <summary>What the element shows, as the start's show line prints it.</summary>
    protected static string Show(string target)
    {
        string line = Run("show " + target).TrimEnd('\n');
        return line.Substring(line.IndexOf(" = ") + 3);
    }
}
