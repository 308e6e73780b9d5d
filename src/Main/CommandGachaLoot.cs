/*
 * Handles admin commands under /gachaloot (alias gl). Reload re-reads the JSON config file and
 * reset restores the defaults; both re-apply the values to the banners. Neither sends a reply.
 */
using EggLink.DanhengServer.Command;
using EggLink.DanhengServer.Command.Command;
using EggLink.DanhengServer.Internationalization;

namespace DanhengPlugin.GachaLoot.Main;

[CommandInfo("gachaloot", "Modify gacha & loot settings", "Usage: /gachaloot reload\n\nUsage: /gachaloot reset", ["gl"], "", "egglink.manage")]
public class CommandGachaLoot : ICommand
{
    [CommandMethod("0 reload")]
    public void GachaLootReload(CommandArg arg)
    {
        GachaLootManager.LoadConfig();
    }

    [CommandMethod("0 reset")]
    public void GachaLootReset(CommandArg arg)
    {
        // Reset also overwrites the file on disk with the defaults.
        GachaLootManager.ResetConfig();
    }
}
