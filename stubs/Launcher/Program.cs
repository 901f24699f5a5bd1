// Stand-in for the phone that runs the app, as a console: it starts the app (LauncherHost), prints
// the screen after each action and reads the user's actions from standard input:
//   screen | tap ID | type ID TEXT | pick ID N | hold ID N | scan CODE | answer ok|cancel|BUTTON|TEXT | back | open ACTIVITY | show VIEWMODEL | locate LAT,LNG
//   | photo (the picture the app asks for) | swipe ID X1,Y1 X2,Y2 (a finger moved over a view)
//   | link ID N (a touch on the N-th link of a view's text)
//   | sense accelerometer|magnetic X,Y,Z (a reading of the phone's sensor) | quit
// An ID may end in #N: the N-th view with that id (from 1), e.g. `tap checkbox#2`.
// Options: --deny Location,Camera,... (permission prompts answered with no), --api URL (the
// server; else LORVINO_API_URL), --data DIR (the app's data folder; else LORVINO_DATA_DIR),
// --location LAT,LNG (the phone's GPS fix; `locate LAT,LNG` moves it; without it there is no fix).
using System;
using System.Linq;

namespace LorviNo.Launcher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string Option(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault();
            if (Option("--api") != null)
            {
                Environment.SetEnvironmentVariable("LORVINO_API_URL", Option("--api"));
            }
            if (Option("--data") != null)
            {
                Environment.SetEnvironmentVariable("LORVINO_DATA_DIR", Option("--data"));
            }
            Android.Runtime.AndroidHost.DataDirectory = Xamarin.Essentials.FileSystem.AppDataDirectory;

            var host = new LauncherHost(Option("--deny")?.Split(',', StringSplitOptions.RemoveEmptyEntries));
            host.Start();
            if (Option("--location") != null)
            {
                var position = Option("--location").Split(',');
                host.Locate(double.Parse(position[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(position[1], System.Globalization.CultureInfo.InvariantCulture));
            }
            Console.Write(host.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                try
                {
                    switch (words[0])
                    {
                        case "quit":
                            return 0;
                        case "screen":
                            break;
                        case "tap":
                            host.Tap(words[1]);
                            break;
                        case "type":
                            host.Type(words[1], words.Length > 2 ? words[2] : string.Empty);
                            break;
                        case "pick":
                            host.Pick(words[1], int.Parse(words[2]));
                            break;
                        case "hold":
                            host.Hold(words[1], int.Parse(words[2]));
                            break;
                        case "scan":
                            host.Scan(words[1]);
                            break;
                        case "answer":
                            host.Answer(line.Trim().Substring("answer".Length).Trim());
                            break;
                        case "back":
                            host.Back();
                            break;
                        case "locate":
                            var at = words[1].Split(',');
                            host.Locate(double.Parse(at[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(at[1], System.Globalization.CultureInfo.InvariantCulture));
                            host.Settle();
                            break;
                        case "open":
                            host.Open(words[1]);
                            break;
                        case "show":
                            host.Show(words[1]);
                            break;
                        case "push":
                            Console.Write(host.Push(line.Trim().Substring("push".Length).Trim()));
                            break;
                        case "photo":
                            host.Photo();
                            break;
                        case "sense":
                            var reading = words[2].Split(',').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                            host.Sense(words[1], reading[0], reading[1], reading[2]);
                            break;
                        case "link":
                            host.Link(words[1], int.Parse(words[2]));
                            break;
                        case "swipe":
                            var points = words[2].Split(' ', ',').Select(p => float.Parse(p, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                            host.Swipe(words[1], points[0], points[1], points[2], points[3]);
                            break;
                        default:
                            Console.WriteLine("commands: screen | tap ID[#N] | type ID[#N] TEXT | pick ID N | hold ID[#N] N | link ID[#N] N | scan CODE | answer ok|cancel|BUTTON|TEXT | back | open ACTIVITY | show VIEWMODEL | locate LAT,LNG | sense accelerometer|magnetic X,Y,Z | quit");
                            continue;
                    }
                }
                catch (Exception e) when (e is InvalidOperationException || e is IndexOutOfRangeException || e is ArgumentException || e is FormatException
                    || e is System.Reflection.TargetInvocationException)
                {
                    // An action that failed on the main looper comes wrapped: its own message is told.
                    Console.WriteLine((e is System.Reflection.TargetInvocationException ? e.InnerException : e).Message);
                    continue;
                }
                Console.Write(host.Screen());
            }
            return 0;
        }
    }
}
