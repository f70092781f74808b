/// <summary>
/// The start: loads scene 0 and runs the game on the commands typed on standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameHost.Start();
        string line;
        while (!UnityEngine.EngineLoop.quitRequested && (line = System.Console.ReadLine()) != null)
        {
            GameHost.Execute(line);
        }
        UnityEngine.Application.Quit();
    }
}
