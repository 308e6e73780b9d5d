// Stands in for the game server: the gacha banners and the values a pull is rolled with.
using EggLink.DanhengServer.Enums;

namespace EggLink.DanhengServer.Data.Custom;

public class BannersConfig
{
    public List<BannerConfig> Banners { get; set; } = [];
}

public class BannerConfig
{
    public GachaTypeEnum GachaType { get; set; }
    public int MaxCount { get; set; }
    public int GetRateUpItem5Chance { get; set; }
    public int EventChance { get; set; }
}
