using Host;

// The start of the service: JSON lines on standard input are intents from a client app, each intent the service
// sends back is printed as one JSON line. The log goes to standard error.
//   --data <folder>   the app's data folder (shared preferences, TruckAndContext.txt, the recorder's logs); default ./data
//   --deny [p1,p2..]  the user denies these permissions (all permission requests when none are named)
//   --settle <ms>     at end of input, how long the service must be quiet before it is destroyed; default 1500
string aData = "data";
HashSet<string> aDenied = null;
int aSettle = 1500;
for (int i = 0; i < args.Length; i++)
{
  switch (args[i])
  {
    case "--data": aData = args[++i]; break;
    case "--deny":
      aDenied = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[++i].Split(',').ToHashSet() : new HashSet<string>();
      break;
    case "--settle": aSettle = int.Parse(args[++i]); break;
  }
}

object anOutputLock = new object();
void Output(string aLine)
{
  lock (anOutputLock)
  {
    Console.Out.WriteLine(aLine);
    Console.Out.Flush();
  }
}

Android.OS.Process.Killer = aPid => { Console.Out.Flush(); Environment.Exit(0); };
Func<string, bool> anAllow = aPermission => aDenied == null || (aDenied.Count > 0 && !aDenied.Contains(aPermission ?? ""));
using THost aHost = new THost(Path.GetFullPath(aData), anAllow, Output);
aHost.Start();
string aLine;
while ((aLine = Console.In.ReadLine()) != null)
{
  if (aLine.Trim().Length == 0)
  {
    continue;
  }
  try
  {
    aHost.Send(aLine);
  }
  catch (Exception anException)
  {
    Console.Error.WriteLine("Host: line not sent: " + anException.Message);
  }
}
aHost.Settle(aSettle);
