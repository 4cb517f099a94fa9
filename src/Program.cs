/*
 * Signals an already running instance by writing "show" to a local named pipe, retrying on connect
 * timeouts; if no instance answers, it finds launcher.exe next to this executable or in one of two
 * relative bin folders and starts it, returning 1 only when none exists.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;

/// <summary>
/// Desktop icon / Быстрый запуск: prefer signalling a running luch-ai-assistant instance, else start launcher.exe.
/// </summary>
internal static class Program {
    private const string PipeName = "luch-ai-assistant-activate";

    private static int Main(string[] args) {
        // Four tries, each a 150 ms connect plus an 80 ms pause on timeout, give a running
        // instance about 0.9 s to answer.
        for (int attempt = 0; attempt < 4; attempt++) {
            try {
                using (var pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.Out)) {
                    pipe.Connect(150);
                    using (var w = new StreamWriter(pipe)) {
                        w.Write("show");
                        w.Flush();
                    }
                    return 0;
                }
            } catch (TimeoutException) {
                Thread.Sleep(80);
            } catch (IOException) {
                // An I/O error stops retrying and goes straight to starting the launcher.
                break;
            }
        }

        string exe = Process.GetCurrentProcess().MainModule.FileName;
        string exeDir = Path.GetDirectoryName(exe);
        string launcherPath = Path.Combine(exeDir, "launcher.exe");

        if (!File.Exists(launcherPath)) {
            // The lookup goes three folders up and then two, each into bin.
            launcherPath = Path.GetFullPath(Path.Combine(exeDir, "..", "..", "..", "bin", "launcher.exe"));
        }
        if (!File.Exists(launcherPath)) {
            launcherPath = Path.GetFullPath(Path.Combine(exeDir, "..", "bin", "launcher.exe"));
        }

        if (!File.Exists(launcherPath)) {
            return 1;
        }
        var psi = new ProcessStartInfo();
        psi.FileName = launcherPath;
        psi.WorkingDirectory = Path.GetDirectoryName(launcherPath);
        psi.UseShellExecute = true;
        Process.Start(psi);
        return 0;
    }
}
