using System;

namespace Autodesk.Revit.Proxy.Exceptions
{
	/// <summary>
	/// Names the native function that raised an exception: its source file, line and qualified name.
	/// </summary>
	internal class FunctionIdProxy
	{
		internal FunctionIdProxy(string file, uint line, string function)
		{
			File = file;
			Line = line;
			Function = function;
		}

		internal string File { get; }

		internal uint Line { get; }

		internal string Function { get; }
	}

	/// <summary>
	/// Base of the exceptions the proxies throw; each keeps the function it was raised in.
	/// </summary>
	internal class ExceptionProxy : Exception
	{
		internal ExceptionProxy(FunctionIdProxy functionId, string message) : base(message)
		{
			FunctionId = functionId;
		}

		internal FunctionIdProxy FunctionId { get; }
	}

	/// <summary>
	/// A proxy was used after its native object was disposed or destroyed.
	/// </summary>
	internal class InvalidObjectExceptionProxy : ExceptionProxy
	{
		internal InvalidObjectExceptionProxy(FunctionIdProxy functionId, string message) : base(functionId, message)
		{
		}
	}

	/// <summary>
	/// The call is not valid in the object's current state.
	/// </summary>
	internal class InvalidOperationExceptionProxy : ExceptionProxy
	{
		internal InvalidOperationExceptionProxy(FunctionIdProxy functionId, string message) : base(functionId, message)
		{
		}
	}

	/// <summary>
	/// An argument is not valid; ParamName names it.
	/// </summary>
	internal class ArgumentExceptionProxy : ExceptionProxy
	{
		internal ArgumentExceptionProxy(FunctionIdProxy functionId, string message, string paramName) : base(functionId, message)
		{
			ParamName = paramName;
		}

		internal string ParamName { get; }
	}

	/// <summary>
	/// A required argument was null.
	/// </summary>
	internal class ArgumentNullExceptionProxy : ArgumentExceptionProxy
	{
		internal ArgumentNullExceptionProxy(FunctionIdProxy functionId, string paramName)
			: this(functionId, paramName, "The input argument \"" + paramName + "\" of function `" + functionId.Function + "` is null.")
		{
		}

		internal ArgumentNullExceptionProxy(FunctionIdProxy functionId, string paramName, string message) : base(functionId, message, paramName)
		{
		}
	}

	/// <summary>
	/// An internal error of the module.
	/// </summary>
	internal class InternalExceptionProxy : ExceptionProxy
	{
		internal InternalExceptionProxy(FunctionIdProxy functionId, string message) : base(functionId, message)
		{
		}
	}
}
