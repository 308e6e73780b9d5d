// Stands in for the game server: the kinds of its gacha banners.
namespace EggLink.DanhengServer.Enums;

public enum GachaTypeEnum
{
    Normal,
    AvatarUp,
    WeaponUp,
}
