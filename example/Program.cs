using System;

// The library's caller, and the host that hands it native objects. Each part shows one job.
internal static class Program
{
	private static void Main()
	{
		Module1.RegisterModuleUninitializer((sender, e) => Console.WriteLine("exit handler 1 (registered first)"));
		Module1.RegisterModuleUninitializer((sender, e) => Console.WriteLine("exit handler 2 (registered second)"));
		Console.WriteLine("registered two exit handlers");
		OwnershipDemo.Run();
		QueryAndCollectionDemo.Run();
		CreationAndReferenceDemo.Run();
		MarshallingDemo.Run();
	}
}
