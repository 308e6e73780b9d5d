// Stands in for the game server: the plugin contract the server loads from Plugins/.
namespace EggLink.DanhengServer.GameServer.Plugin.Constructor;

public interface IPlugin
{
    void OnLoad();
    void OnUnload();
}

[AttributeUsage(AttributeTargets.Class)]
public class PluginInfoAttribute(string name, string description, string version) : Attribute
{
    public string Name { get; } = name;
    public string Description { get; } = description;
    public string Version { get; } = version;
}
