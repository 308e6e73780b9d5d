// Stands in for the game server: its command registry and the console's way into it.
using EggLink.DanhengServer.Command.Command;
using EggLink.DanhengServer.GameServer.Game.Player;
using EggLink.DanhengServer.Util;
using System.Reflection;

namespace EggLink.DanhengServer.Command;

public interface ICommand;

public class CommandArg(Connection? target)
{
    public Connection? Target { get; } = target;

    // The console is the only sender, so replies are printed.
    public ValueTask SendMsg(string text)
    {
        Console.WriteLine(text);
        return ValueTask.CompletedTask;
    }
}

public class CommandManager
{
    private static readonly Logger Logger = new("CommandManager");

    public static CommandManager? Instance { get; set; }

    public Dictionary<string, ICommand> Commands { get; } = [];
    public Dictionary<string, CommandInfoAttribute> CommandInfo { get; } = [];
    public Dictionary<string, string> Aliases { get; } = [];

    public void RegisterCommand(Type type)
    {
        var info = type.GetCustomAttribute<CommandInfoAttribute>();
        if (null == info || Activator.CreateInstance(type) is not ICommand command) return;
        Commands[info.Name] = command;
        CommandInfo[info.Name] = info;
        foreach (var alias in info.Alias) Aliases[alias] = info.Name;
    }

    /// <summary>
    /// Runs a console line such as "/gacha clean @10001": "@uid" names the target player and the
    /// other words are the arguments.
    /// </summary>
    public async ValueTask HandleCommand(string line)
    {
        var words = line.Trim().TrimStart('/').Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (0 == words.Length) return;
        var name = Aliases.GetValueOrDefault(words[0], words[0]);
        if (!Commands.TryGetValue(name, out var command))
        {
            Logger.Info("Unknown command: /" + words[0]);
            return;
        }

        var target = words.Skip(1).LastOrDefault(x => x.StartsWith('@'));
        Connection.Online.TryGetValue(int.TryParse(target?[1..], out var uid) ? uid : 0, out var connection);
        var args = words.Skip(1).Where(x => !x.StartsWith('@')).ToList();
        var arg = new CommandArg(connection);

        var method = command.GetType().GetMethods()
            .FirstOrDefault(x => x.GetCustomAttribute<CommandMethodAttribute>()?.Matches(args) == true);
        if (null == method)
        {
            await arg.SendMsg(CommandInfo[name].Usage);
            return;
        }

        try
        {
            if (method.Invoke(command, [arg]) is ValueTask task) await task;
        }
        catch (Exception e)
        {
            Logger.Warn($"/{name} failed: {(e as TargetInvocationException)?.InnerException ?? e}");
        }
    }
}
