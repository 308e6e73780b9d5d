// Stands in for the game server: an online player and the connection a command targets.
using EggLink.DanhengServer.GameServer.Game.Inventory;

namespace EggLink.DanhengServer.GameServer.Game.Player;

public class Connection(PlayerInstance player)
{
    // Online players by uid, as "@uid" names them.
    public static Dictionary<int, Connection> Online { get; } = [];

    public PlayerInstance Player { get; } = player;
}

public class PlayerInstance
{
    public PlayerInstance(int uid)
    {
        Uid = uid;
        InventoryManager = new(this);
    }

    public int Uid { get; }
    public PlayerData Data { get; } = new();
    public InventoryManager InventoryManager { get; }

    // There is no client, so what it would get is printed.
    public ValueTask SendPacket(object packet)
    {
        Console.WriteLine($"[Send] {Uid} <- {packet}");
        return ValueTask.CompletedTask;
    }
}

public class PlayerData
{
    public int Stamina { get; set; }
    public int StaminaReserve { get; set; }
}
