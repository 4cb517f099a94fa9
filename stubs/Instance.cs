// Stand-in for the running main program: listens on its activation pipe and prints each message.
using System.IO.Pipes;

while (true) {
    using var pipe = new NamedPipeServerStream("luch-ai-assistant-activate", PipeDirection.In);
    Console.WriteLine("listening");
    pipe.WaitForConnection();
    Console.WriteLine(new StreamReader(pipe).ReadToEnd());
}
