/*
 * Checks what loading the plugin does to the command manager, which the base class creates fresh
 * for each test: it registers the gachaloot, gacha and player commands with the gl and pl aliases,
 * writes the default config file and applies it to the banners.
 */
using DanhengPlugin.GachaLoot.Main;
using EggLink.DanhengServer.Command;
using EggLink.DanhengServer.Command.Command;
using EggLink.DanhengServer.Enums;

namespace DanhengPlugin.GachaLoot.Tests;

public class LoadTest : ServerTest
{
    [CommandInfo("player", "Older player command", "Usage: /player", ["p"])]
    public class OlderPlayerCommand : ICommand;

    [Fact]
    public void LoadRegistersCommandsAndAppliesDefaultConfig()
    {
        Load();

        var manager = CommandManager.Instance!;
        Assert.IsType<CommandGachaLoot>(manager.Commands["gachaloot"]);
        Assert.IsType<CommandGacha>(manager.Commands["gacha"]);
        Assert.IsType<CommandPlayer>(manager.Commands["player"]);
        Assert.Equal("gachaloot", manager.Aliases["gl"]);
        Assert.Equal("player", manager.Aliases["pl"]);
        Assert.Equal(Defaults, File.ReadAllText(ConfigFile));
        // The Normal banner takes the avatar defaults.
        Assert.Equal((90, 6, 50), Values(GachaTypeEnum.AvatarUp));
        Assert.Equal((90, 6, 50), Values(GachaTypeEnum.Normal));
        Assert.Equal((80, 8, 75), Values(GachaTypeEnum.WeaponUp));
    }

    [Fact]
    public void LoadReplacesTheInstanceOfARegisteredCommandAndKeepsItsInfo()
    {
        var manager = CommandManager.Instance!;
        // A player command is registered before the plugin loads, with its own usage text and the
        // alias p.
        manager.RegisterCommand(typeof(OlderPlayerCommand));

        Load();

        // Only the instance is replaced: the first usage and alias stay, and the plugin's pl alias
        // is not added.
        Assert.IsType<CommandPlayer>(manager.Commands["player"]);
        Assert.Equal("Usage: /player", manager.CommandInfo["player"].Usage);
        Assert.Equal("player", manager.Aliases["p"]);
        Assert.False(manager.Aliases.ContainsKey("pl"));
    }
}
