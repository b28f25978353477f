// Stands in for the game's world server (the cross-server part of the game, a server of its own)
// and for the game server's hand-over to it. A few seconds after the role enters the world the game
// server sends ResWorldServerInfo with the world server's address: 127.0.0.1 and the world port
// from the command line. The client connects there (CMapService._ResWorldServerInfo) and, while it
// is in the world, sends all its game messages there (NetworkManager.SendToGame); the world server
// answers them as the game server does. A few seconds after the world connection opens the world
// server ends the stay with ResLeaveWorldServer, and the client closes the world connection.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Message;

public static partial class Server
{
    const int WorldInfoMs = 10000;              // after entering the world
    const int WorldStayMs = 10000;              // after the world connection opens

    static int s_worldPort;

    /// <summary>
    /// Listens for the world connection on 127.0.0.1:port on a thread of its own, one connection
    /// at a time, next to the game connection.
    /// </summary>
    static void StartWorldServer(int port)
    {
        s_worldPort = port;
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("world server listening on 127.0.0.1:" + port);
        new Thread(() => {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("world connection opened");
                    Stream s = client.GetStream();
                    Later(WorldStayMs, () => {
                        SendProto(s, (int)ResLeaveWorldServer.MsgID.eMsgID, new ResLeaveWorldServer());
                        Console.WriteLine("world stay over: sent ResLeaveWorldServer");
                    });
                    try
                    {
                        Serve(s);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("world connection error: " + e.Message);
                    }
                    Console.WriteLine("world connection closed");
                }
            }
        }) { IsBackground = true }.Start();
    }

    /// <summary>
    /// The game server sends the world server's address WorldInfoMs after each entry into the world.
    /// </summary>
    static void ScheduleWorldServerInfo(Stream s)
    {
        Later(WorldInfoMs, () => {
            SendProto(s, (int)ResWorldServerInfo.MsgID.eMsgID, new ResWorldServerInfo { ip = IPAddress.Loopback.ToString(), port = s_worldPort });
            Console.WriteLine("sent ResWorldServerInfo 127.0.0.1:" + s_worldPort);
        });
    }
}
