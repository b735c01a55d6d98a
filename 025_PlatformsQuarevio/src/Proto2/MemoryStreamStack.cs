/*
 * Disposable contract for handing out MemoryStream instances with Pop and taking them back with
 * Push.
 */
namespace Platforms.Quarevio.Proto2
{
	using System;
	using System.IO;


	interface MemoryStreamStack : IDisposable
	{
		MemoryStream Pop();
		void Push(MemoryStream stream);
	}

}
