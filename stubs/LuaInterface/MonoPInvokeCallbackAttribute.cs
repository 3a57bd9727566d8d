// Stand-in for uLua's MonoPInvokeCallbackAttribute: marks a C# method that native Lua calls back.
using System;

namespace LuaInterface
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }
}
