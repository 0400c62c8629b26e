using System;

// dotnet run --project play -- [--platform Android|IPhonePlayer] [--language Japanese] [--device MODEL] [--prefs FILE] [--scene NAME]
// then one command a line: click, down, up, drag, swipe, tilt, hit, leave, wait, show, quit.
var host = new Host(Console.Out);
string scene = "TitleScene";
for (int i = 0; i + 1 < args.Length; i += 2)
{
	if (args[i] == "--scene") scene = args[i + 1];
	else if (!host.SetOption(args[i], args[i + 1])) { Console.Error.WriteLine($"unknown option {args[i]}"); return 2; }
}
host.Start(scene);
string line;
while ((line = Console.ReadLine()) != null && host.Execute(line)) { }
return 0;
