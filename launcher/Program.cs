// The host's part: makes the session from the application server folder given as the argument,
// creates the screen's Launch and runs its form.
using System;
using System.Windows.Forms;
using Ice.Core;
using Ice.Lib.Framework;

public static class Program
{
    [STAThread]
    static void Main(string[] args) => Application.Run(Open(args[0], null));

    public static EpiBaseForm Open(string serverFolder, LaunchFormOptions options) =>
        new Ice.Lib.App.Launch().Open(new Session(serverFolder), options);
}
