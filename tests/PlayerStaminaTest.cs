/*
 * Runs the stamina subcommand through the pl alias on player 10001, then checks both stored values
 * and the single packet sent.
 */
using EggLink.DanhengServer.GameServer.Game.Player;

namespace DanhengPlugin.GachaLoot.Tests;

public class PlayerStaminaTest : ServerTest
{
    [Fact]
    public void StaminaSetsBothValuesAndTellsTheClient()
    {
        Load();
        var player = Connection.Online[10001].Player;

        var printed = Run("pl st @10001");

        Assert.Equal((300, 2400), (player.Data.Stamina, player.Data.StaminaReserve));
        Assert.Equal("[Send] 10001 <- PacketStaminaInfoScNotify { Stamina = 300, StaminaReserve = 2400 }\n", printed);
    }
}
