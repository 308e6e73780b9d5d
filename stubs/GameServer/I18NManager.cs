// Stands in for the game server: its translations, holding only the text the plugin asks for.
namespace EggLink.DanhengServer.Internationalization;

public static class I18NManager
{
    private static readonly Dictionary<string, string> Texts = new()
    {
        ["Game.Command.Notice.PlayerNotFound"] = "Player not found!",
    };

    // A key without a text is shown as it is.
    public static string Translate(string key) => Texts.GetValueOrDefault(key, key);
}
