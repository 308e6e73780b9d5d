/*
 * Runs gacha clean on player 10001: stacks 1 and 2 are removed, a second run finds nothing left to
 * clean, and a line that names no online player gets the not-found text.
 */
using EggLink.DanhengServer.GameServer.Game.Player;

namespace DanhengPlugin.GachaLoot.Tests;

public class GachaCleanTest : ServerTest
{
    [Fact]
    public void CleanRemovesOnlyUnlockedUnequippedUndyingStacks()
    {
        Load();
        var items = Connection.Online[10001].Player.InventoryManager.Data.MaterialItems;

        Assert.EndsWith("Undying x cleaned\n", Run("gacha clean @10001"));
        // Left: the locked 251, the equipped 252 and the other material.
        Assert.Equal([3, 4, 5], items.Select(x => x.UniqueId));

        Assert.Equal("No Undying x left\n", Run("gacha clean @10001"));
        Assert.Equal("Player not found!\n", Run("gacha clean"));
    }
}
