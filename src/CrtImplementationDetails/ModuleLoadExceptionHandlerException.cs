using System;

namespace CrtImplementationDetails
{
	/// <summary>
	/// Raised when handling a failed module load itself throws: the inner exception is the primary
	/// failure and NestedException the one raised while handling it.
	/// </summary>
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		public System.Exception NestedException { get; }
	}
}
