// Stand-in for the game server: command line of the stand-in, `GameServer [port] [data file]`.
using System;
using System.IO;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        int iPort = args.Length > 0 ? int.Parse(args[0]) : 9100;
        string strData = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "player.json");
        GameServer kServer = new GameServer(strData);
        iPort = kServer.Start(iPort);
        Console.WriteLine("[server] game server stand-in on 127.0.0.1:" + iPort + ", data " + strData + "; Ctrl+C stops");
        Thread.Sleep(Timeout.Infinite);
    }
}
