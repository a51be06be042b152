/*
 * Entry point: installs the crash dump handler, starts logging, parses the arguments, and then
 * runs either as a Windows service or as a console loop. In console mode, each of the repeat
 * rounds builds a TapiConnector, keeps it alive for runTime seconds and disposes it before the
 * next round.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.ServiceProcess;
using System.Threading;
using com.selraren.Logging;

namespace com.selraren.TapiConnector
{
    static class Program
    {
        static void Main(string[] args)
        {
            CrashDump.AddHandler();
            Logging.Logging.Init(VersionInfo.FileVersion, Facility.EyeSDN, "tcS", Level.Info);

            var arguments = CmdLineArguments.Parse(args);
            // Null from Parse (--help or an unknown option) ends the program without starting
            // anything.
            if (arguments != null)
            {
                // With no usable standard input the process is taken to be started by the service
                // manager (under Mono: by mono-service); otherwise it runs as a console program.
                if (Console.OpenStandardInput(1) == System.IO.Stream.Null || Environment.GetCommandLineArgs()[0].EndsWith("mono-service.exe"))
                {
                    // The parsed arguments are not passed on here; TapiConnectorService.OnStart
                    // parses its own.
                    using (TapiConnectorService tapiConnectorService = new TapiConnectorService())
                    {
                        ServiceBase.Run(tapiConnectorService);
                    }
                }
                else
                {
                    // repeat is 1 unless given, and 0 runs no round.
                    for (int i = 0; i < arguments.repeat; i++)
                    {
                        using (new TapiConnector(arguments))
                        {
                            // With runTime 0 this loop is never left, so later rounds are not
                            // reached and the connector is not disposed.
                            if (arguments.runTime == 0)
                            {
                                while (true)
                                {
                                    Thread.Sleep(100);
                                }
                            }

                            // runTime is in seconds: --time 30 sleeps 30000 ms.
                            Thread.Sleep(1000 * arguments.runTime);
                        }
                    }
                }
            }
        }
    }
}
