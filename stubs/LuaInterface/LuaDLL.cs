// Stand-in for uLua's LuaDLL: the Lua 5.1 C API, P/Invoked from Debian's liblua5.1 (apt package liblua5.1-0).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public static class LuaDLL
    {
        const string LUADLL = "liblua5.1.so.0";
        public const int LUA_REGISTRYINDEX = -10000;
        public const int LUA_GLOBALSINDEX = -10002;
        public const int LUA_MULTRET = -1;
        public const int LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TNUMBER = 3, LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7;

        [DllImport(LUADLL)] public static extern IntPtr luaL_newstate();
        [DllImport(LUADLL)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LUADLL)] public static extern int luaL_loadbuffer(IntPtr L, byte[] buff, nuint size, string name);
        [DllImport(LUADLL)] public static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
        [DllImport(LUADLL)] public static extern void lua_call(IntPtr L, int nargs, int nresults);
        [DllImport(LUADLL)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LUADLL)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_remove(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern int lua_type(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern double lua_tonumber(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern int lua_toboolean(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out nuint len);
        [DllImport(LUADLL)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LUADLL)] [return: MarshalAs(UnmanagedType.Bool)] public static extern bool lua_isstring(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern int lua_rawequal(IntPtr L, int idx1, int idx2);
        [DllImport(LUADLL)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LUADLL)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LUADLL)] public static extern void lua_pushinteger(IntPtr L, nint n);
        [DllImport(LUADLL)] public static extern void lua_pushlstring(IntPtr L, byte[] s, nuint len);
        [DllImport(LUADLL)] public static extern void lua_pushboolean(IntPtr L, [MarshalAs(UnmanagedType.Bool)] bool b);
        [DllImport(LUADLL)] public static extern void lua_pushcclosure(IntPtr L, LuaCSFunction fn, int n);
        [DllImport(LUADLL)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LUADLL)] public static extern IntPtr lua_newuserdata(IntPtr L, nuint size);
        [DllImport(LUADLL)] public static extern void lua_getfield(IntPtr L, int idx, string k);
        [DllImport(LUADLL)] public static extern void lua_setfield(IntPtr L, int idx, string k);
        [DllImport(LUADLL)] public static extern void lua_gettable(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_settable(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_rawgeti(IntPtr L, int idx, int n);
        [DllImport(LUADLL)] public static extern void lua_rawseti(IntPtr L, int idx, int n);
        [DllImport(LUADLL)] public static extern int lua_getmetatable(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern int lua_next(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern int luaL_newmetatable(IntPtr L, string tname);
        [DllImport(LUADLL)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LUADLL)] public static extern void luaL_unref(IntPtr L, int t, int reference);
        [DllImport(LUADLL)] public static extern void luaL_where(IntPtr L, int lvl);

        public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void lua_newtable(IntPtr L) { lua_createtable(L, 0, 0); }
        public static void lua_setglobal(IntPtr L, string name) { lua_setfield(L, LUA_GLOBALSINDEX, name); }
        public static void lua_getglobal(IntPtr L, string name) { lua_getfield(L, LUA_GLOBALSINDEX, name); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null)
            {
                lua_pushnil(L);
                return;
            }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, (nuint)b.Length);
        }

        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            nuint len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero)
            {
                return null;
            }
            byte[] b = new byte[(int)len];
            Marshal.Copy(p, b, 0, b.Length);
            return b;
        }

        public static string lua_tostring(IntPtr L, int idx)
        {
            byte[] b = lua_tobytes(L, idx);
            return b == null ? null : Encoding.UTF8.GetString(b);
        }
    }
}
