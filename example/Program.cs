/*
 * Runs a console loop on top of Host. It launches the app, prints the first screen, then reads one
 * command per line until input ends. Each recognised command calls one Host method and prints the
 * screen afterwards. An exception from a command is printed with a "!" prefix, and the screen is
 * still printed. Blank and unknown lines skip the dump.
 */
using System;

namespace RalriRa.Example
{
    // Starts the app from its launcher as a device would, then reads commands, one a line, printing the screen after each.
    public static class Program
    {
        public static int Main()
        {
            var host = new Host();
            host.Launch();
            Console.WriteLine(host.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Splits into at most three parts, so "type ID TEXT" keeps any spaces inside TEXT
                // as the third word.
                var words = line.Trim().Split(new[] { ' ' }, 3);
                try
                {
                    switch (words[0])
                    {
                        // A blank line reads the next command without printing the screen.
                        case "": continue;
                        case "quit": Environment.Exit(0); break; // the app's service threads would keep the process up
                        // A missing argument makes words[1] throw. The catch below prints the
                        // error, and the screen follows as usual.
                        case "tap": host.Tap(words[1]); break;
                        case "type": host.Type(words[1], words.Length > 2 ? words[2] : ""); break;
                        case "back": host.Back(); break;
                        // Does nothing, so control falls through to the screen dump below.
                        case "screen": break;
                        // Takes everything after "answer " from the trimmed line, so a file path
                        // may contain spaces.
                        case "answer": host.Answer(line.Trim().Substring(7)); break;
                        case "notification": host.TapNotification(int.Parse(words[1])); break;
                        // Takes everything after "push " the same way, keeping the message's
                        // spaces.
                        case "push": host.Push(line.Trim().Substring(5)); break;
                        case "network": host.Network(words[1] == "on"); break;
                        // An unknown command prints the usage and skips the screen dump.
                        default: Console.WriteLine("commands: tap ID | tap ID#N | type ID TEXT | back | answer FILE | notification N | push TEXT | network on|off | screen | quit"); continue;
                    }
                }
                catch (Exception e) { Console.WriteLine("! " + e.Message); }
                Console.WriteLine(host.Screen());
            }
            // End of input exits the process outright, so the return below is never reached.
            Environment.Exit(0);
            return 0;
        }
    }
}
