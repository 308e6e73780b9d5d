// Stands in for the game server: the packet telling a client its stamina, as it is when made.
using EggLink.DanhengServer.GameServer.Game.Player;

namespace EggLink.DanhengServer.GameServer.Server.Packet.Send.Player;

public record PacketStaminaInfoScNotify(int Stamina, int StaminaReserve)
{
    public PacketStaminaInfoScNotify(PlayerInstance player) : this(player.Data.Stamina, player.Data.StaminaReserve)
    {
    }
}
