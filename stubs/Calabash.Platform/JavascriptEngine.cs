// Stand-in for the host SDK's script engine (Calabash.JavascriptEngine), on the Jint interpreter.
using System;
using Jint;

namespace Calabash.JavascriptEngine
{
    public interface ICalabashScriptEngine : IDisposable
    {
        T CallFunction<T>(string script, string functionName);
    }

    public static class JavascriptEngineHelper
    {
        public static ICalabashScriptEngine Create()
        {
            return new JintScriptEngine();
        }

        private class JintScriptEngine : ICalabashScriptEngine
        {
            private readonly Engine engine = new Engine();

            public T CallFunction<T>(string script, string functionName)
            {
                engine.Execute(script);
                var result = engine.Invoke(functionName).ToObject();
                return (T)Convert.ChangeType(result, typeof(T));
            }

            public void Dispose()
            {
                engine.Dispose();
            }
        }
    }
}

namespace Calabash.Platform.Plugins.Paramount
{
    /// <summary>Placeholder: a plug-in imports this namespace and uses nothing from it.</summary>
    public static class Placeholder { }
}
