// Stands in for the game server: its game data, here only the gacha banners.
using EggLink.DanhengServer.Data.Custom;

namespace EggLink.DanhengServer.Data;

public static class GameData
{
    public static BannersConfig BannersConfig { get; set; } = new();
}
