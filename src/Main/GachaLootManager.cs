/*
 * Defines the JSON shape for per-banner pity count, five-star rate and rate-up chance, with
 * separate avatar and weapon defaults. GachaLootManager keeps the parsed config in static state
 * and loads or saves it at Plugins/GachaLootConfig.json. It writes clamped copies of the values
 * onto every banner in GameData. Each load or reset applies the config and then saves, so the file
 * is rewritten in indented form with missing fields filled from the defaults.
 */
using EggLink.DanhengServer.Data;
using EggLink.DanhengServer.Data.Custom;
using EggLink.DanhengServer.Enums;
using Newtonsoft.Json;

namespace DanhengPlugin.GachaLoot.Main;

/// <summary>
/// configuration format definition
/// </summary>
/// 
public class GachaLootConfig
{
    public GachaConfig GachaConfig { get; set; } = new GachaConfig();
}

public class GachaConfig
{
    /// <summary>
    /// The constructor already creates the concrete subclass, so Newtonsoft's default handling
    /// fills that existing instance instead of trying to build the abstract type. Fields missing
    /// from the JSON keep the subclass defaults.
    /// </summary>
    public GachaItemConfig AvatarConfig { get; set; } = new GachaAvatarConfig();
    public GachaItemConfig WeaponConfig { get; set; } = new GachaWeaponConfig();
}

public class GachaAvatarConfig : GachaItemConfig
{
    public override int PityPullCount { get; set; } = 90;
    public override int FiveStarRate { get; set; } = 6;
    public override int RateUpChance { get; set; } = 50;
}

public class GachaWeaponConfig : GachaItemConfig
{
    /// <summary>
    /// Weapon defaults are 80 pity, 8 five-star rate and 75 rate-up chance, against 90, 6 and 50
    /// for avatars.
    /// </summary>
    public override int PityPullCount { get; set; } = 80;
    public override int FiveStarRate { get; set; } = 8;
    public override int RateUpChance { get; set; } = 75;
}

public abstract class GachaItemConfig
{
    public abstract int PityPullCount { get; set; }
    public abstract int FiveStarRate { get; set; }
    public abstract int RateUpChance { get; set; }
}

/// <summary>
/// configuration manager
/// </summary>
/// 
public static class GachaLootManager
{
    /// <summary>
    /// The relative path resolves against the process working directory.
    /// </summary>
    private const string ConfigFileName = "Plugins/GachaLootConfig.json";

    private static GachaLootConfig Config { get; set; } = new();

    public static void LoadConfig()
    {
        FileInfo info = new FileInfo(ConfigFileName);
        if (!info.Exists)
        {
            GachaLoot.Logger.Warn("GachaLoot config file not found, creating new one");
            Config = new GachaLootConfig();
            ApplyConfig();
            SaveConfig();
        }
        else
        {
            using (StreamReader sr = new StreamReader(info.OpenRead()))
            {
                string jsonString = sr.ReadToEnd();
                // A JSON body of null falls back to the defaults, while malformed JSON makes
                // Newtonsoft throw out of LoadConfig.
                Config = JsonConvert.DeserializeObject<GachaLootConfig>(jsonString) ?? new GachaLootConfig();
                sr.Close();

                ApplyConfig();
                // The file is rewritten from Config as parsed, so out-of-range numbers stay in the
                // file; only the banner copies are clamped.
                SaveConfig();
            }
        }
    }

    public static void ResetConfig()
    {
        Config = new GachaLootConfig();
        ApplyConfig();
        SaveConfig();
    }

    private static void SaveConfig()
    {
        string output = JsonConvert.SerializeObject(Config, Formatting.Indented);
        // WriteAllText replaces the whole file and fails if the Plugins directory does not exist.
        File.WriteAllText(ConfigFileName, output);
    }

    private static void ApplyConfig()
    {
        ApplyGachaConfig();
        GachaLoot.Logger.Info("GachaLootConfig applied");
    }

    private static void ApplyGachaConfig()
    {
        // validate data
        int avatarPityPullCount = Config.GachaConfig.AvatarConfig.PityPullCount.CoerceIn(0, 9999);
        // For example, a FiveStarRate of 1500 is applied as 1000, and -5 as 0.
        int avatarFiveStarRate = Config.GachaConfig.AvatarConfig.FiveStarRate.CoerceIn(0, 1000);
        int avatarRateUpChance = Config.GachaConfig.AvatarConfig.RateUpChance.CoerceIn(0, 100);

        int weaponPityPullCount = Config.GachaConfig.WeaponConfig.PityPullCount.CoerceIn(0, 9999);
        int weaponFiveStarRate = Config.GachaConfig.WeaponConfig.FiveStarRate.CoerceIn(0, 1000);
        int weaponRateUpChance = Config.GachaConfig.WeaponConfig.RateUpChance.CoerceIn(0, 100);

        // Every banner whose type is not WeaponUp takes the avatar values, whatever its other
        // type.
        foreach (BannerConfig bannerConfig in GameData.BannersConfig.Banners)
        {
            // Light-Cone banner uses different configuration
            if (bannerConfig.GachaType == GachaTypeEnum.WeaponUp)
            {
                bannerConfig.GetRateUpItem5Chance = weaponFiveStarRate;
                bannerConfig.MaxCount = weaponPityPullCount;
                bannerConfig.EventChance = weaponRateUpChance;
            }
            else
            {
                bannerConfig.GetRateUpItem5Chance = avatarFiveStarRate;
                bannerConfig.MaxCount = avatarPityPullCount;
                bannerConfig.EventChance = avatarRateUpChance;
            }
        }
    }

    /// <summary>
    /// Worked example: CoerceIn(120, 0, 100) gives Max(120, 0) = 120, then Min(120, 100) = 100. If
    /// min exceeded max, the result would always be max.
    /// </summary>
    private static int CoerceIn(this int input, int min, int max) => Math.Min(Math.Max(input, min), max);
}
