// Stand-in for uLua's LuaFunction: a Lua function called from C#.
using System;

namespace LuaInterface
{
    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, ObjectTranslator translator) : base(reference, translator) { }

        /// <summary>
        /// Returns every value the function returned; a Lua error is thrown as an exception.
        /// </summary>
        public object[] Call(params object[] args)
        {
            IntPtr L = m_kTranslator.L;
            int top = LuaDLL.lua_gettop(L);
            push(L);
            int n = args == null ? 0 : args.Length;
            for (int i = 0; i < n; i++)
            {
                m_kTranslator.push(L, args[i]);
            }
            if (LuaDLL.lua_pcall(L, n, LuaDLL.LUA_MULTRET, 0) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_settop(L, top);
                throw new Exception(msg);
            }
            object[] ret = new object[LuaDLL.lua_gettop(L) - top];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = m_kTranslator.getObject(L, top + 1 + i);
            }
            LuaDLL.lua_settop(L, top);
            return ret;
        }
    }
}
