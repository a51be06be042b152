/*
 * Turns the process's command-line arguments into an Arguments record. An option takes its value
 * either joined as name=value or from the next argument. parse keeps the pending option name in
 * argName between loop iterations. It returns null for --help or for any unrecognized option, so
 * the caller can stop.
 */
namespace com.selraren.tapiConnector
{
    public class CmdLineArguments
    {
        public class Arguments
        {
            public bool runAsService;
            public int runTime;
            public int repeat;
            public bool verbose;
            public string logFile;
        }

        static void printHelp()
        {
            Logging.info("tapiConnector.exe " +
                          "[--logfile LOGFILE] " +
                          "[--verbose] " +
                          "[--time DURATION [--repeat NUMBER]] " +
                          "--help" 
                        );
        } // printHelp()

        public static Arguments parse(string[] args)
        {
            var arguments = new Arguments();

            // These defaults apply when an option is absent: runTime 0, repeat 1, verbose off and
            // no log file. parse itself never clears runAsService.
            arguments.runAsService = true;
            arguments.runTime   = 0;
            arguments.repeat    = 1;
            arguments.verbose   = false;
            arguments.logFile   = null;
            string argName      = null;
            string argValue     = null;

            Logging.info("Started with arguments '" + string.Join(" ", args) + "'");
            foreach (var arg in args)
            {
                bool gotIt = false;
                argValue = arg;
                if (argName == null)
                {
                    Logging.debug("Processing argument '" + arg + "'");

                    // Name and value come in one argument. For example, --repeat=3 gives argName
                    // --repeat and argValue 3. gotIt stays false, so the value is decoded in this
                    // same iteration.
                    if (arg.Contains("="))
                    {
                        var sp = arg.Split(new char[] { '=' }, 2);
                        argName  = sp[0];
                        argValue = sp[1];
                    }
                    else
                    {
                        switch (arg)
                        {
                            case "--help":
                                Logging.debug("Decoded argument '--help'");
                                printHelp();
                                return null;
                            case "--verbose":
                                arguments.verbose = true;
                                Logging.debug("Decoded argument '--verbose'");
                                break;

                            default:
                                // Any other text is taken as an option name whose value is the
                                // next argument. While argName is set, the next argument skips
                                // this block entirely, so --logfile --verbose sets logFile to the
                                // text --verbose.
                                argName = arg;
                                break;
                        }
                        gotIt = true;
                    }
                }

                if (!gotIt)
                {
                    switch (argName)
                    {
                        case "--time":
                            // TryParse writes 0 when parsing fails, so --time abc sets runTime to
                            // 0.
                            int.TryParse(argValue, out arguments.runTime);
                            Logging.debug("Decoded argument '--time " + arguments.runTime + "'");
                            argName = null;
                            argValue = null;
                            break;
                        case "--repeat":
                            int.TryParse(argValue, out arguments.repeat);
                            Logging.debug("Decoded argument '--repeat " + arguments.repeat + "'");
                            argName = null;
                            argValue = null;
                            break;
                        case "--logfile":
                            arguments.logFile = argValue;
                            Logging.debug("Decoded argument '--logfile " + arguments.logFile + "'");
                            argName = null;
                            argValue = null;
                            break;
                        default:
                            // An unknown name is detected only once its value has been read. For
                            // example, --foo 5 fails on the second argument.
                            Logging.warning("Unknown argument '" + argName + "'");
                            argName = null;
                            return null;
                    }
                }
            }

            // An option name left at the end with no value after it is dropped without a message.
            return arguments;
        }
    }
}
