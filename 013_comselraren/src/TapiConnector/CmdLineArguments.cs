/*
 * Turns the program's argument array into an Arguments object and logs each argument as it is
 * decoded. Options are read left to right. An option that needs a value either carries it after
 * '=' or leaves its name in key, so the next argument becomes its value. Parse returns null when
 * --help is given or an unknown option is met.
 */
using System;
using com.selraren.Logging;

namespace com.selraren.TapiConnector
{
    public class CmdLineArguments
    {
        private static void PrintHelp()
        {
            Logging.Logging.Info("tapiConnector.exe [--logfile LOGFILE] [--verbose] [--time DURATION [--repeat NUMBER]] --help");
        }

        /// <summary>
        /// Result of Parse. runTime is in seconds and 0 means run without end. Parse never changes
        /// runAsService from its default of true.
        /// </summary>
        public class Arguments
        {
            public bool runAsService;
            public int runTime;
            public int repeat;
            public bool verbose;
            public string logFile;
        }

        public static Arguments Parse(string[] args)
        {
            string key = null;
            string value = null;

            Logging.Logging.Info("Started with arguments '" + string.Join(" ", args) + "'");
            Arguments arguments = new Arguments { runAsService = true, runTime = 0, repeat = 1, verbose = false, logFile = null };
            foreach (var arg in args)
            {
                bool decoded = false;
                value = arg;
                if (key == null)
                {
                    Logging.Logging.Debug(DebugFlag.EyeSDNConnector, "Processing argument '" + arg + "'");
                    // '--time=30' is split at the first '=' only, giving key '--time' and value
                    // '30'. decoded stays false, so the value switch below handles it in the same
                    // pass.
                    if (arg.Contains("="))
                    {
                        string[] kv = arg.Split(new char[] { '=' }, 2);
                        key = kv[0];
                        value = kv[1];
                    }
                    else
                    {
                        switch (arg)
                        {
                            case "--help":
                                Logging.Logging.Debug(DebugFlag.EyeSDNConnector, "Decoded argument '--help'");
                                PrintHelp();
                                return null;
                            case "--verbose":
                                arguments.verbose = true;
                                Logging.Logging.Debug(DebugFlag.EyeSDNConnector, "Decoded argument '--verbose'");
                                break;
                            // Any other bare argument is kept as a pending key, and the next
                            // argument becomes its value: '--time 30' sets runTime to 30 over two
                            // passes. A pending key left at the end of args is dropped without a
                            // warning.
                            default:
                                key = arg;
                                break;
                        }
                        decoded = true;
                    }
                }
                if (!decoded)
                {
                    switch (key)
                    {
                        case "--time":
                            // TryParse writes 0 into the field when the text is not a number, so
                            // '--time x' gives runTime 0 and '--repeat x' gives repeat 0.
                            Int32.TryParse(value, out arguments.runTime);
                            Logging.Logging.Debug(DebugFlag.EyeSDNConnector, $"Decoded argument '--time {arguments.runTime}'");
                            break;
                        case "--repeat":
                            Int32.TryParse(value, out arguments.repeat);
                            Logging.Logging.Debug(DebugFlag.EyeSDNConnector, $"Decoded argument '--repeat {arguments.repeat}'");
                            break;
                        case "--logfile":
                            arguments.logFile = value;
                            Logging.Logging.Debug(DebugFlag.EyeSDNConnector, "Decoded argument '--logfile " + arguments.logFile + "'");
                            break;
                        // Any key not listed here ends parsing with null, whether it came from
                        // 'name=value' or from a bare word followed by another argument.
                        default:
                            Logging.Logging.Warning("Unknown argument '" + key + "'");
                            key = null;
                            return null;
                    }
                    key = null;
                    value = null;
                }
            }

            return arguments;
        }
    }
}
