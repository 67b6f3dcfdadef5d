using System;
using RalraVel.Stubs;
using RalraVel.Tools;

namespace RalraVel.Example
{
  /// <summary>
  /// Sends its arguments to the stand-in UniCom server and prints what came back, one a line.
  /// </summary>
  class Program
  {
    const int Port = 8765;

    static void Main(string[] args)
    {
      using (new UniComServer(Port))
      {
        foreach (var s in new HttpCom().PostAndWait<string[]>("http://127.0.0.1:" + Port + "/", args))
          Console.WriteLine(s);
      }
    }
  }
}
