/*
 * Handles /gacha clean, which removes material items with id 251 or 252 from the target player's
 * inventory. An item is removed only if it is neither locked nor equipped on an avatar. Matches
 * are collected as (id, count, unique id) tuples and removed in one inventory call. The player is
 * told when nothing matched.
 */
using EggLink.DanhengServer.Command;
using EggLink.DanhengServer.Command.Command;
using EggLink.DanhengServer.Internationalization;
using Microsoft.IdentityModel.Tokens;
using System.Collections.Frozen;

namespace DanhengPlugin.GachaLoot.Main;

[CommandInfo("gacha", "Gacha utilities", "Usage: /gacha clean")]
public class CommandGacha : ICommand
{
    [CommandMethod("0 clean")]
    public async ValueTask GachaClean(CommandArg arg)
    {
        // Target is null when no player was selected or resolved, so the notice is sent instead of
        // throwing.
        var player = arg.Target?.Player;
        if (null == player)
        {
            await arg.SendMsg(I18NManager.Translate("Game.Command.Notice.PlayerNotFound"));
            return;
        }

        var im = player.InventoryManager;
        if (null == im)
        {
            await arg.SendMsg("Something went wrong");
            return;
        }

        // These two ids are the only items this command ever touches; anything else in
        // MaterialItems is left alone.
        var idPool = new[] { 251, 252 }.ToFrozenSet();

        var items = im.Data.MaterialItems;

        // IsNullOrEmpty comes from the IdentityModel extensions and treats a null list and an
        // empty list alike.
        if (items.IsNullOrEmpty())
        {
            await arg.SendMsg("No Undying x left");
            return;
        }

        var removeItems = new List<(int, int, int)>();
        foreach (var x in items)
        {
            if (!idPool.Contains(x.ItemId)) continue;
            if ((null != x) && (!x.Locked) && (x.EquipAvatar == 0))
            {
                // The whole stack count is queued, so each matching entry is removed entirely
                // rather than reduced.
                removeItems.Add(new(x.ItemId, x.Count, x.UniqueId));
            }
        }

        // Items can exist but all be locked or equipped, which leaves this list empty.
        if (removeItems.IsNullOrEmpty())
        {
            await arg.SendMsg("No Undying x left");
            return;
        }

        await im.RemoveItems(removeItems, true);
        await arg.SendMsg("Undying x cleaned");
    }
}
