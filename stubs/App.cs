// Stand-in for Prima Nota, the application that the updater installs and starts:
// it prints a line, a trace that a run can check.
using System;

class App
{
    static void Main()
    {
        Console.WriteLine("Prima Nota avviato");
    }
}
