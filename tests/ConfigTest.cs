/*
 * Checks how the plugin's config file becomes banner values: each test loads the plugin, which
 * writes the default file, then replaces the file and runs reload or reset from the console, by
 * full name or the gl alias, and reads MaxCount, GetRateUpItem5Chance and EventChance back from
 * each banner.
 */
using EggLink.DanhengServer.Enums;
using Newtonsoft.Json.Linq;

namespace DanhengPlugin.GachaLoot.Tests;

public class ConfigTest : ServerTest
{
    [Fact]
    public void ReloadClampsAppliesPerBannerKindAndFillsTheFile()
    {
        Load();
        File.WriteAllText(ConfigFile, """
            {"GachaConfig":{"AvatarConfig":{"PityPullCount":-5,"FiveStarRate":1500},
            "WeaponConfig":{"RateUpChance":90}}}
            """);

        Assert.Contains("GachaLootConfig applied", Run("/gl reload"));

        // Pity -5 clamps to 0, rate 1500 clamps to 1000, and the absent rate-up chance stays at
        // its default 50; the Normal banner shares the avatar section.
        Assert.Equal((0, 1000, 50), Values(GachaTypeEnum.AvatarUp));
        Assert.Equal((0, 1000, 50), Values(GachaTypeEnum.Normal));
        Assert.Equal((80, 8, 90), Values(GachaTypeEnum.WeaponUp));
        var text = File.ReadAllText(ConfigFile);
        // The rewritten file keeps 1500 as written rather than clamped, and fills absent keys with
        // defaults such as the weapon pity of 80.
        Assert.Contains("\n      \"FiveStarRate\": 1500,", text);
        var config = JObject.Parse(text)["GachaConfig"]!;
        Assert.Equal(-5, (int)config["AvatarConfig"]!["PityPullCount"]!);
        Assert.Equal(80, (int)config["WeaponConfig"]!["PityPullCount"]!);
    }

    [Fact]
    public void ReloadOfANullFileAppliesTheDefaults()
    {
        Load();
        File.WriteAllText(ConfigFile, "null");

        Run("gachaloot reload");

        Assert.Equal((90, 6, 50), Values(GachaTypeEnum.AvatarUp));
        Assert.Equal((80, 8, 75), Values(GachaTypeEnum.WeaponUp));
    }

    [Fact]
    public void ResetWritesAndAppliesTheDefaultsAgain()
    {
        Load();
        File.WriteAllText(ConfigFile, """{"GachaConfig":{"WeaponConfig":{"PityPullCount":10}}}""");
        Run("gl reload");
        Assert.Equal((10, 8, 75), Values(GachaTypeEnum.WeaponUp));

        Run("gachaloot reset");

        Assert.Equal(Defaults, File.ReadAllText(ConfigFile));
        Assert.Equal((80, 8, 75), Values(GachaTypeEnum.WeaponUp));
    }
}
