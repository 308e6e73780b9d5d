/*
 * Handles /player stamina, with st as a shorter alias method. It sets the target player's stamina
 * and reserve to fixed values and pushes a stamina notify packet to the client.
 */
using EggLink.DanhengServer.Command;
using EggLink.DanhengServer.Command.Command;
using EggLink.DanhengServer.GameServer.Server.Packet.Send.Player;
using EggLink.DanhengServer.Internationalization;

namespace DanhengPlugin.GachaLoot.Main;

[CommandInfo("player", "Player utility", "Usage: /player st(amina)", ["pl"])]
public class CommandPlayer : ICommand
{
    [CommandMethod("0 stamina")]
    public async ValueTask PlayerStamina(CommandArg arg)
    {
        var player = arg.Target?.Player;
        if (null == player)
        {
            await arg.SendMsg(I18NManager.Translate("Game.Command.Notice.PlayerNotFound"));
            return;
        }

        // Both values are assigned outright rather than added, so running the command twice gives
        // the same result.
        player.Data.Stamina = 300;
        player.Data.StaminaReserve = 2400;
        // Without this packet the client would keep showing the old stamina until it next syncs.
        await player.SendPacket(new PacketStaminaInfoScNotify(player));
    }

    [CommandMethod("0 st")]
    public async ValueTask PlayerSt(CommandArg arg)
    {
        // Lets "st" reach the same handler, as the usage text suggests.
        await PlayerStamina(arg);
    }
}
