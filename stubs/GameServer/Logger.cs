// Stands in for the game server: its logger, printing level, module and message to the console.
namespace EggLink.DanhengServer.Util;

public class Logger(string module)
{
    public void Info(string message) => Console.WriteLine($"[Info] [{module}] {message}");

    public void Warn(string message) => Console.WriteLine($"[Warn] [{module}] {message}");
}
