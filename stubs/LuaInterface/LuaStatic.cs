// Stand-in for uLua's LuaStatic: registers C# functions into Lua tables, makes tables and finds types by name.
using System;
using System.Reflection;

namespace LuaInterface
{
    public static class LuaStatic
    {
        /// <summary>
        /// Adds func, under its method's name, to the table on top of the stack.
        /// </summary>
        public static void addMember(IntPtr L, LuaCSFunction func)
        {
            LuaDLL.lua_pushstring(L, func.Method.Name);
            ObjectTranslator.FromState(L).push(L, func);
            LuaDLL.lua_rawset(L, -3);
        }

        /// <summary>
        /// Makes a table, sets it as the global name and leaves it on top of the stack.
        /// </summary>
        public static void NewTable(IntPtr L, string name)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, name);
        }

        /// <summary>
        /// Makes a table held from C#; the stack is left as it was.
        /// </summary>
        public static LuaTable NewTable(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            return new LuaTable(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), ObjectTranslator.FromState(L));
        }

        /// <summary>
        /// Looks the full name up in every loaded assembly.
        /// </summary>
        public static Type GetType(string fullName)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(fullName);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }
    }
}
