// The example that does FiveM's part: starts the resource on FiveMHost and takes typed lines from stdin.
// Convars as FXServer takes them: +set name value, or +exec a server.cfg with "set name value" lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using StandIn;

var convars = new Dictionary<string, string>();
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "+set" && i + 2 < args.Length) { convars[args[i + 1]] = args[i + 2]; i += 2; }
    else if (args[i] == "+exec" && i + 1 < args.Length)
    {
        foreach (string line in File.ReadAllLines(args[++i]))
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "set") convars[words[1]] = words[2].Trim('"');
        }
    }
}

using var host = new FiveMHost("resources/TelleRen-Money", convars);
host.Printed += Console.WriteLine;
host.Start();
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null) host.Type(line);
    host.Type("quit");
}) { IsBackground = true }.Start();
while (host.Running) Thread.Sleep(50);
