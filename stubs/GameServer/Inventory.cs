// Stands in for the game server: a player's inventory of item stacks.
using EggLink.DanhengServer.GameServer.Game.Player;

namespace EggLink.DanhengServer.GameServer.Game.Inventory;

public class InventoryManager(PlayerInstance player)
{
    public InventoryData Data { get; } = new();

    // Each count is taken from the stack of that unique id; a stack that reaches 0 is dropped.
    public async ValueTask RemoveItems(List<(int itemId, int count, int uniqueId)> items, bool sync = false)
    {
        foreach (var (itemId, count, uniqueId) in items)
        {
            var stack = Data.MaterialItems.Find(x => x.UniqueId == uniqueId);
            if (null == stack) continue;
            stack.Count -= count;
            if (stack.Count <= 0) Data.MaterialItems.Remove(stack);
            if (sync) await player.SendPacket($"item removed: id {itemId}, count {count}, unique id {uniqueId}");
        }
    }
}

public class InventoryData
{
    public List<ItemData> MaterialItems { get; set; } = [];
}

public class ItemData
{
    public int ItemId { get; set; }
    public int Count { get; set; }
    public int UniqueId { get; set; }
    public bool Locked { get; set; }
    public int EquipAvatar { get; set; }
}
