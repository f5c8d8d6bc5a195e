// Stand-in for HDL Buspro devices on UDP (see BusproBus.cs): the command-line program.
// BusproDevice.exe [--port 6000] [--ip 127.0.0.1] [--quiet] subnet.device.type[/MAC[/firmware]] ...
// Prints "listening on ip:port", then logs each request; stops on Enter or when its standard input closes.
using System;
using System.Collections.Generic;

namespace BusproDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 6000;
            string ip = "127.0.0.1";
            bool quiet = false;
            List<SimulatedDevice> devices = new List<SimulatedDevice>();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == "--port") port = int.Parse(args[++i]);
                    else if (args[i] == "--ip") ip = args[++i];
                    else if (args[i] == "--quiet") quiet = true;
                    else devices.Add(SimulatedDevice.Parse(args[i]));
                }
                if (devices.Count == 0) throw new FormatException("no device given");
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine("usage: BusproDevice [--port 6000] [--ip 127.0.0.1] [--quiet] subnet.device.type[/MAC[/firmware]] ...");
                return 2;
            }
            using (BusproBus bus = new BusproBus(port, ip, devices.ToArray()))
            {
                if (!quiet) bus.Log = s => Console.WriteLine(s);
                bus.Start();
                foreach (SimulatedDevice d in devices) Console.WriteLine("device " + d);
                Console.WriteLine("listening on " + ip + ":" + bus.Port);
                Console.Out.Flush();
                Console.In.ReadLine();
            }
            return 0;
        }
    }
}
