using System;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;

// Wraps one native object the library owns and one it only borrows from the host, and shows
// what each proxy answers as the objects come to their end.
internal static unsafe class OwnershipDemo
{
	internal static void Run()
	{
		// The host hands over an extrusion analyzer to keep, and lends a shell component.
		ExtrusionAnalyzer* analyzer = NativeHost.Make<ExtrusionAnalyzer>(376);
		long holder = (long)analyzer;
		ExtrusionAnalyzerProxy owned = null;
		Module1.TakeExtrusionAnalyzer((ExtrusionAnalyzerHandle*)&holder, ref owned);

		TriangulatedShellComponent* shell = NativeHost.Make<TriangulatedShellComponent>(40);
		TriangulatedShellComponentProxy borrowed = null;
		Module1.UnmarshalTriangulatedShellComponent(shell, ref borrowed);

		Console.WriteLine("owned analyzer: IsValidObject = " + owned.IsValidObject);
		Console.WriteLine("borrowed shell component: IsValidObject = " + borrowed.IsValidObject);

		NativeHost.Destroy(shell);
		Console.WriteLine("the host destroys the shell component");
		Console.WriteLine("borrowed shell component: IsValidObject = " + borrowed.IsValidObject);
		Console.WriteLine("  access: " + Access(() => borrowed.getNativeObjectAsTriangulatedShellComponent()));

		owned.Dispose();
		borrowed.Dispose();
		Console.WriteLine("both proxies disposed; the analyzer was destroyed " + NativeHost.DestroyCount(analyzer)
			+ " time(s) and freed with " + string.Join(", ", NativeHeap.FreesOf((IntPtr)analyzer)) + " bytes");
		Console.WriteLine("owned analyzer: IsValidObject = " + owned.IsValidObject);
		Console.WriteLine("  access: " + Access(() => owned.getNativeObjectAsExtrusionAnalyzer()));
	}

	private static string Access(Action access)
	{
		try
		{
			access();
			return "succeeded";
		}
		catch (InvalidObjectExceptionProxy e)
		{
			return e.GetType().Name + ": " + e.Message;
		}
	}
}
