// Stands in for the game server: how a command class and its methods describe themselves.
namespace EggLink.DanhengServer.Command.Command;

[AttributeUsage(AttributeTargets.Class)]
public class CommandInfoAttribute : Attribute
{
    // The fifth argument, which the plugin leaves empty, is not used here.
    public CommandInfoAttribute(string name, string description, string usage, string[]? alias = null,
        string extra = "", string permission = "")
    {
        Name = name;
        Description = description;
        Usage = usage;
        Alias = alias ?? [];
        Permission = permission;
    }

    public string Name { get; }
    public string Description { get; }
    public string Usage { get; }
    public string[] Alias { get; }
    public string Permission { get; }
}

/// <summary>
/// The condition is pairs of argument index and word: "0 clean" matches when argument 0 is clean.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class CommandMethodAttribute(string condition) : Attribute
{
    public bool Matches(List<string> args)
    {
        var parts = condition.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (var i = 0; i + 1 < parts.Length; i += 2)
        {
            var index = int.Parse(parts[i]);
            if (index >= args.Count || !args[index].Equals(parts[i + 1], StringComparison.OrdinalIgnoreCase)) return false;
        }

        return true;
    }
}
