/*
 * Plugin entry point. On load it registers three command classes with the server's command
 * manager, then loads the gacha config so its values are written onto the banners. LoadCommand
 * registers a command under the name in its CommandInfo attribute. If that name is already taken,
 * it swaps a fresh instance into the existing dictionary entry instead.
 */
using EggLink.DanhengServer.Command;
using EggLink.DanhengServer.Command.Command;
using EggLink.DanhengServer.GameServer.Plugin.Constructor;
using EggLink.DanhengServer.Util;
using System.Reflection;

namespace DanhengPlugin.GachaLoot;

[PluginInfo("GachaLoot", "∞のすり抜けとゴミ遺物", "1.1")]
public class GachaLoot : IPlugin
{
    public static readonly Logger Logger = new("GachaLoot");

    public void OnLoad()
    {
        LoadCommands();
        Main.GachaLootManager.LoadConfig();
        Logger.Info("GachaLoot loaded");
    }

    private void LoadCommands()
    {
        LoadCommand(typeof(Main.CommandGachaLoot));
        LoadCommand(typeof(Main.CommandGacha));
        LoadCommand(typeof(Main.CommandPlayer));
    }

    private void LoadCommand(Type type)
    {
        var cmdMan = CommandManager.Instance;
        // If the server has no command manager yet, the command is skipped silently and nothing is
        // logged.
        if (null == cmdMan) return;

        var cmdInfo = type.GetCustomAttribute<CommandInfoAttribute>();
        // A type without a CommandInfo attribute has no name to register under, so it is skipped.
        if (null == cmdInfo) return;

        // Names are matched against the manager's dictionary keys, so a built-in command such as
        // "player" falls into the replacement branch.
        var regFlag = !cmdMan.Commands.ContainsKey(cmdInfo.Name);
        if (regFlag)
        {
            cmdMan.RegisterCommand(type);
            Logger.Info("Command /" + cmdInfo.Name + " registered");
        }
        else
        {
            // Only the dictionary entry is swapped, so any help text or aliases stored elsewhere
            // by the first registration stay as they were.
            cmdMan.Commands.Remove(cmdInfo.Name);
            var instance = Activator.CreateInstance(type);
            if (instance is not ICommand command) return;
            cmdMan.Commands.Add(cmdInfo.Name, command);
            Logger.Info("Command /" + cmdInfo.Name + " instance replaced, but command info and aliases are not changed");
        }
    }

    public void OnUnload()
    {
        Logger.Info("GachaLoot unloaded");
    }
}
