// Stand-in for uLua's LuaBase: a Lua value held from C# through a reference in the Lua registry.
using System;

namespace LuaInterface
{
    public abstract class LuaBase : IDisposable
    {
        protected int m_nRef;
        protected ObjectTranslator m_kTranslator;

        protected LuaBase(int reference, ObjectTranslator translator)
        {
            m_nRef = reference;
            m_kTranslator = translator;
        }

        internal void push(IntPtr L)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_nRef);
        }

        public void Dispose()
        {
            if (m_nRef > 0)
            {
                LuaDLL.luaL_unref(m_kTranslator.L, LuaDLL.LUA_REGISTRYINDEX, m_nRef);
                m_nRef = 0;
            }
        }

        // As in uLua, the hash code is the registry reference, so it is positive while the value is held.
        public override int GetHashCode()
        {
            return m_nRef;
        }
    }
}
