// The phone's console (stand-in for the Android phone): dotnet run --project stubs/Device [-- --data DIR] [deep link]
// Prints the screen, then reads one command a line (README, "Run") and prints the screen after each; quit ends.
using System;
using System.IO;
using CocktailApp.Stubs.Device;

var data = Path.Combine(Path.GetTempPath(), "cocktailapp-phone");
string link = null;
for (var i = 0; i < args.Length; i++)
{
    if (args[i] == "--data" && i + 1 < args.Length)
    {
        data = args[++i];
    }
    else
    {
        link = args[i];
    }
}
using var phone = new Phone(data);
Console.WriteLine($"Phone storage: {Path.GetFullPath(data)}");
phone.Start(link);
Console.WriteLine(phone.Screen);
while (!phone.Ended)
{
    Console.Write("> ");
    var line = Console.ReadLine();
    try
    {
        Console.WriteLine(phone.Command(line));
    }
    catch (Exception e)
    {
        Console.WriteLine($"! {e.Message}");
    }
}
