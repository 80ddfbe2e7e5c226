using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;

// Sends values and a list of points to native memory and reads them back, takes a plane out of
// the holder the host filled, and shows what a null argument does under each option.
internal static unsafe class MarshallingDemo
{
	internal static void Run()
	{
		// A list of points goes into a native vector (first, last, end of storage) and comes back.
		IList<XYZProxy> points = new[] { new XYZProxy(0, 0, 0), new XYZProxy(1, 2, 3), new XYZProxy(-4.5, 6, 0.25) };
		long* vector = stackalloc long[3];
		Module1.MarshalXyzListToNative(ref points, (TimerBlock8*)vector, null);
		IList<XYZProxy> back = null;
		Module1.MarshalXyzListFromNative((TimerBlock8*)vector, ref back);
		Console.WriteLine("points sent:     " + Show(points));
		Console.WriteLine("points returned: " + Show(back));
		NativeHeap.Free((void*)vector[0], null);

		// A string and a double make the same trip one value at a time.
		string text = "curve loop 7", textBack = null;
		long nativeText = 0;
		Module1.MarshalStringToNative(ref text, (AString*)&nativeText, null);
		Module1.MarshalStringFromNative((AString*)&nativeText, ref textBack);
		double length = 12.75, nativeLength, lengthBack = 0;
		Module1.WriteDoubleToNative(ref length, &nativeLength, null);
		Module1.ReadDoubleFromNative(&nativeLength, ref lengthBack);
		Console.WriteLine("string \"" + text + "\" -> \"" + textBack + "\", double " + length + " -> " + lengthBack);
		Module1.AssignString((ATL.CStringT*)&nativeText, string.Empty);

		// Taking the plane out of its holder leaves the holder empty; the proxy now owns the plane.
		Plane* plane = NativeHost.Make<Plane>(216);
		long holder = (long)plane;
		PlaneProxy taken = null;
		Module1.MarshalPlaneFromNative((NativePlaneHandle*)&holder, ref taken);
		Console.WriteLine("took the plane: holder now " + (holder == 0 ? "empty" : "full"));
		taken.Dispose();
		Console.WriteLine("disposed the proxy: plane memory " + (NativeHeap.IsLive((IntPtr)plane) ? "still live" : "freed"));
		PlaneProxy none = null;
		Module1.MarshalPlaneFromNative((NativePlaneHandle*)&holder, ref none);
		Console.WriteLine("reading the empty holder gives " + (none == null ? "null" : "a proxy"));

		// A null plane: written as null when the option allows it, refused otherwise.
		long slot = -1;
		Module1.MarshalPlaneToNative(ref none, (Plane**)&slot, new ManagedProxyToNativeParameter("plane", ManagedProxyToNativeOption.AllowNull));
		Console.WriteLine("null plane with AllowNull writes " + slot);
		try
		{
			Module1.MarshalPlaneToNative(ref none, (Plane**)&slot, new ManagedProxyToNativeParameter("plane", 0));
		}
		catch (ArgumentNullExceptionProxy e)
		{
			Console.WriteLine("null plane without it: " + e.GetType().Name + " for \"" + e.ParamName + "\"");
		}
	}

	private static string Show(IList<XYZProxy> points)
	{
		return string.Join(" ", points.Select(p => "(" + p.X + ", " + p.Y + ", " + p.Z + ")"));
	}
}
