using DanhengPlugin.GachaLoot.Main;
using EggLink.DanhengServer;
using EggLink.DanhengServer.Command;
using EggLink.DanhengServer.Data;
using EggLink.DanhengServer.Enums;
using Newtonsoft.Json;

// The config path is relative and the server's state static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DanhengPlugin.GachaLoot.Tests;

/// <summary>
/// The server's world in a fresh working folder holding Plugins/, with the console's output kept.
/// </summary>
public abstract class ServerTest
{
    protected const string ConfigFile = "Plugins/GachaLootConfig.json";

    private readonly StringWriter output = new();

    protected ServerTest()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Directory.CreateDirectory("Plugins");
        Program.CreateWorld();
        Console.SetOut(output);
    }

    protected static string Defaults => JsonConvert.SerializeObject(new GachaLootConfig(), Formatting.Indented);

    // MaxCount, GetRateUpItem5Chance and EventChance of the banner of that kind.
    protected static (int, int, int) Values(GachaTypeEnum type) => GameData.BannersConfig.Banners
        .Where(x => x.GachaType == type).Select(x => (x.MaxCount, x.GetRateUpItem5Chance, x.EventChance)).Single();

    protected static void Load() => new GachaLoot().OnLoad();

    // Types a console line and gives back what it printed.
    protected string Run(string line)
    {
        output.GetStringBuilder().Clear();
        CommandManager.Instance!.HandleCommand(line).AsTask().Wait();
        return output.ToString();
    }
}
