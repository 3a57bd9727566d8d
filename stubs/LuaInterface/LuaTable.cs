// Stand-in for uLua's LuaTable: a Lua table read and written from C# (through its metatable, as uLua does).
using System;
using System.Collections;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaTable : LuaBase, IEnumerable
    {
        public LuaTable(int reference, ObjectTranslator translator) : base(reference, translator) { }

        public object this[object key]
        {
            get
            {
                IntPtr L = m_kTranslator.L;
                int top = LuaDLL.lua_gettop(L);
                push(L);
                m_kTranslator.push(L, key);
                LuaDLL.lua_gettable(L, -2);
                object o = m_kTranslator.getObject(L, -1);
                LuaDLL.lua_settop(L, top);
                return o;
            }
            set
            {
                IntPtr L = m_kTranslator.L;
                int top = LuaDLL.lua_gettop(L);
                push(L);
                m_kTranslator.push(L, key);
                m_kTranslator.push(L, value);
                LuaDLL.lua_settable(L, -3);
                LuaDLL.lua_settop(L, top);
            }
        }

        public ICollection Values
        {
            get { return ToDictionary().Values; }
        }

        // Entries come as DictionaryEntry, in the order lua_next gives them.
        public IDictionaryEnumerator GetEnumerator()
        {
            return ((IDictionary)ToDictionary()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private Dictionary<object, object> ToDictionary()
        {
            IntPtr L = m_kTranslator.L;
            int top = LuaDLL.lua_gettop(L);
            Dictionary<object, object> dict = new Dictionary<object, object>();
            push(L);
            LuaDLL.lua_pushnil(L);
            while (LuaDLL.lua_next(L, -2) != 0)
            {
                dict[m_kTranslator.getObject(L, -2)] = m_kTranslator.getObject(L, -1);
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_settop(L, top);
            return dict;
        }
    }
}
