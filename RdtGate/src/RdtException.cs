/*
 * Gate exception that carries a message and, optionally, the exception that caused it.
 */
using System;

namespace RdtGate
{
	public class RdtException : Exception
	{
		public RdtException(string message) : base(message)
		{}

		public RdtException(string message, Exception inner) : base(message, inner)
		{}
	}
}
