// Stands in for the game server: it holds a small world (three banners, one online player),
// loads the plugins in Plugins/ and hands each console line to the command manager.
using EggLink.DanhengServer.Command;
using EggLink.DanhengServer.Data;
using EggLink.DanhengServer.Enums;
using EggLink.DanhengServer.GameServer.Game.Player;
using EggLink.DanhengServer.GameServer.Plugin.Constructor;
using EggLink.DanhengServer.Util;
using System.Reflection;

namespace EggLink.DanhengServer;

public static class Program
{
    private static readonly Logger Logger = new("Server");

    // The banners hold values other than the plugin's defaults, so that applying them is seen.
    public static void CreateWorld()
    {
        CommandManager.Instance = new();
        GameData.BannersConfig.Banners =
        [
            new() { GachaType = GachaTypeEnum.AvatarUp, MaxCount = 100, GetRateUpItem5Chance = 1, EventChance = 10 },
            new() { GachaType = GachaTypeEnum.WeaponUp, MaxCount = 100, GetRateUpItem5Chance = 1, EventChance = 10 },
            new() { GachaType = GachaTypeEnum.Normal, MaxCount = 100, GetRateUpItem5Chance = 1, EventChance = 10 },
        ];

        var player = new PlayerInstance(10001) { Data = { Stamina = 120, StaminaReserve = 0 } };
        player.InventoryManager.Data.MaterialItems =
        [
            new() { ItemId = 251, Count = 5, UniqueId = 1 },
            new() { ItemId = 252, Count = 3, UniqueId = 2 },
            new() { ItemId = 251, Count = 2, UniqueId = 3, Locked = true },
            new() { ItemId = 252, Count = 1, UniqueId = 4, EquipAvatar = 1001 },
            new() { ItemId = 1, Count = 10, UniqueId = 5 },
        ];
        Connection.Online.Clear();
        Connection.Online[player.Uid] = new(player);
    }

    public static async Task Main()
    {
        CreateWorld();
        Directory.CreateDirectory("Plugins");
        var plugins = new List<IPlugin>();
        foreach (var file in Directory.GetFiles("Plugins", "*.dll"))
        foreach (var type in Assembly.LoadFrom(Path.GetFullPath(file)).GetTypes())
        {
            if (type.IsAbstract || !typeof(IPlugin).IsAssignableFrom(type)) continue;
            var info = type.GetCustomAttribute<PluginInfoAttribute>();
            Logger.Info($"Loading plugin {info?.Name} {info?.Version}: {info?.Description}");
            var plugin = (IPlugin)Activator.CreateInstance(type)!;
            plugins.Add(plugin);
            // A plugin that fails to load keeps what it registered, and the server goes on.
            try
            {
                plugin.OnLoad();
            }
            catch (Exception e)
            {
                Logger.Warn($"Plugin {info?.Name} failed to load: {e}");
            }
        }

        Logger.Info("Server started; type a command, end of input stops the server");
        while (Console.ReadLine() is { } line) await CommandManager.Instance!.HandleCommand(line);
        foreach (var plugin in plugins) plugin.OnUnload();
    }
}
