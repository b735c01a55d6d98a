/*
 * Stack-style pool contract for reusable memory streams, disposable when finished.
 */
using System;
using System.IO;

namespace Platforms.Douyin.SilentOrbit.ProtocolBuffers
{
	public interface MemoryStreamStack : IDisposable
	{
		MemoryStream Pop();
		void Push(MemoryStream stream);
	}
}
