/*
 * Lua bridge types: delegates taking a native Lua state pointer, a chunk reader fed by ReaderInfo,
 * thread status codes, and structs pairing a class with return types and an argument index with
 * its value extractor.
 */
using System;

namespace LuaInterface
{
    internal delegate object ExtractValue(IntPtr luaState, int stackPos);

    public interface ILuaGeneratedType
    {
        LuaTable __luaInterface_getLuaTable();
    }

    public delegate int LuaCSFunction(IntPtr luaState);

    public delegate string LuaChunkReader(IntPtr luaState, ref ReaderInfo data, ref uint size);

    internal struct LuaClassType
    {
        public Type klass;
        public Type[][] returnTypes;
    }

    public delegate int LuaFunctionCallback(IntPtr luaState);

    public enum LuaThreadStatus
    {
        /// <summary>
        /// Values equal the Lua C API thread status codes; 0 for success has no member.
        /// </summary>
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    internal struct MethodArgs
    {
        public int index;
        public ExtractValue extractValue;
        public bool isParamsArray;
        public Type paramsArrayType;
    }

    public struct ReaderInfo
    {
        public string chunkData;
        public bool finished;
    }
}
