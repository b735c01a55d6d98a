// Namespaces the protocol files import (`using h = handle;`, `using Platforms.YY.AP.RC4.NET;`); their classes are in Platforms.YY.
namespace handle { }
namespace Platforms.YY.AP.RC4.NET { }
