using System;

// The library's caller: it registers two module exit handlers, which run newest first as the
// process exits.
internal static class Program
{
	private static void Main()
	{
		b.ModuleUninitializer._ModuleUninitializer.AddHandler((sender, e) => Console.WriteLine("exit handler 1 (registered first)"));
		b.ModuleUninitializer._ModuleUninitializer.AddHandler((sender, e) => Console.WriteLine("exit handler 2 (registered second)"));
		Console.WriteLine("registered two exit handlers");
	}
}
