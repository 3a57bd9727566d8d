// Stand-in for uLua's ObjectTranslator: moves values between C# and Lua; a C# object reaches Lua by reference, as userdata holding an index into the translator's table of objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public class ObjectTranslator
    {
        const string META = "luaNet_objectmeta";
        // C# functions run inside a Lua wrapper that raises, in Lua, the error a function reported
        // through throwError, since a Lua error must not unwind through C# frames.
        const string WRAPPER =
            "local pending, invoke = ...\n" +
            "local function chk(...) local e = pending() if e ~= nil then error(e, 0) end return ... end\n" +
            "local function wrap(f) return function(...) return chk(f(...)) end end\n" +
            "local inv = wrap(invoke)\n" +
            "return wrap, function(name) return function(...) return inv(name, ...) end end\n";

        static Dictionary<IntPtr, ObjectTranslator> s_kTranslators = new Dictionary<IntPtr, ObjectTranslator>();
        static ObjectTranslator s_kLast;

        public readonly IntPtr L;
        Dictionary<int, object> m_kObjects = new Dictionary<int, object>();
        Dictionary<object, int> m_kObjectIndex = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        Dictionary<string, int> m_kMethodRefs = new Dictionary<string, int>();
        List<LuaCSFunction> m_kFunctions = new List<LuaCSFunction>();
        int m_nNextObject = 1;
        int m_nCacheRef;
        int m_nWrapRef;
        int m_nMethodRef;
        string m_strPendingError;

        public ObjectTranslator(IntPtr L)
        {
            this.L = L;
            s_kTranslators[L] = this;
            s_kLast = this;
            // Userdata by object index, with weak values so that collected userdata leave it.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "v");
            LuaDLL.lua_setfield(L, -2, "__mode");
            LuaDLL.lua_setmetatable(L, -2);
            m_nCacheRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);

            byte[] chunk = Encoding.UTF8.GetBytes(WRAPPER);
            LuaDLL.luaL_loadbuffer(L, chunk, (nuint)chunk.Length, "=ObjectTranslator");
            pushRaw(L, Pending);
            pushRaw(L, guard(Invoke));
            LuaDLL.lua_call(L, 2, 2);
            m_nMethodRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
            m_nWrapRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);

            LuaDLL.luaL_newmetatable(L, META);
            addMeta(L, "__index", Index);
            addMeta(L, "__newindex", NewIndex);
            addMeta(L, "__gc", Collect);
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// A coroutine runs on its own lua_State, which shares the registry of the state the
        /// translator was made for.
        /// </summary>
        public static ObjectTranslator FromState(IntPtr L)
        {
            ObjectTranslator t;
            return s_kTranslators.TryGetValue(L, out t) ? t : s_kLast;
        }

        public void throwError(IntPtr L, object e)
        {
            Exception ex = e as Exception;
            if (ex is TargetInvocationException && ex.InnerException != null)
            {
                ex = ex.InnerException;
            }
            // Level 2 is the Lua code that called the wrapped C# function.
            LuaDLL.luaL_where(L, 2);
            m_strPendingError = LuaDLL.lua_tostring(L, -1) + (ex != null ? ex.Message : e.ToString());
            LuaDLL.lua_pop(L, 1);
        }

        public void push(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaDLL.lua_pushnil(L);
            }
            else if (o is bool)
            {
                LuaDLL.lua_pushboolean(L, (bool)o);
            }
            else if (o is string)
            {
                LuaDLL.lua_pushstring(L, (string)o);
            }
            else if (o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong || o is float || o is double || o is decimal)
            {
                LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
            }
            else if (o is LuaBase)
            {
                ((LuaBase)o).push(L);
            }
            else if (o is LuaCSFunction)
            {
                pushFunction(L, (LuaCSFunction)o);
            }
            else
            {
                pushObject(L, o);
            }
        }

        public object getObject(IntPtr L, int index)
        {
            switch (LuaDLL.lua_type(L, index))
            {
                case LuaDLL.LUA_TNUMBER:
                    return LuaDLL.lua_tonumber(L, index);
                case LuaDLL.LUA_TSTRING:
                    return LuaDLL.lua_tostring(L, index);
                case LuaDLL.LUA_TBOOLEAN:
                    return LuaDLL.lua_toboolean(L, index) != 0;
                case LuaDLL.LUA_TTABLE:
                    LuaDLL.lua_pushvalue(L, index);
                    return new LuaTable(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), this);
                case LuaDLL.LUA_TFUNCTION:
                    LuaDLL.lua_pushvalue(L, index);
                    return new LuaFunction(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), this);
                case LuaDLL.LUA_TUSERDATA:
                    return getNetObject(L, index);
            }
            return null;
        }

        public T getAsType<T>(IntPtr L, int index)
        {
            if (typeof(T) == typeof(byte[]) && LuaDLL.lua_type(L, index) == LuaDLL.LUA_TSTRING)
            {
                return (T)(object)LuaDLL.lua_tobytes(L, index);
            }
            return (T)convert(getObject(L, index), typeof(T));
        }

        static object convert(object v, Type t)
        {
            if (v == null)
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            if (t.IsInstanceOfType(v))
            {
                return v;
            }
            if (t.IsEnum)
            {
                return Enum.ToObject(t, Convert.ToInt64(v));
            }
            LuaTable tbl = v as LuaTable;
            if (tbl != null && t.IsArray)
            {
                Array a = Array.CreateInstance(t.GetElementType(), tbl.Values.Count);
                for (int i = 0; i < a.Length; i++)
                {
                    a.SetValue(convert(tbl[i + 1], t.GetElementType()), i);
                }
                return a;
            }
            // Lua numbers are doubles; integer targets truncate them, as uLua does.
            if (v is double && t.IsPrimitive && t != typeof(float) && t != typeof(bool))
            {
                v = Math.Truncate((double)v);
            }
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        object getNetObject(IntPtr L, int index)
        {
            object o = null;
            IntPtr p = LuaDLL.lua_touserdata(L, index);
            if (LuaDLL.lua_getmetatable(L, index) != 0)
            {
                LuaDLL.lua_getfield(L, LuaDLL.LUA_REGISTRYINDEX, META);
                if (LuaDLL.lua_rawequal(L, -1, -2) != 0)
                {
                    m_kObjects.TryGetValue(Marshal.ReadInt32(p), out o);
                }
                LuaDLL.lua_pop(L, 2);
            }
            return o;
        }

        void pushObject(IntPtr L, object o)
        {
            int index;
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_nCacheRef);
            if (m_kObjectIndex.TryGetValue(o, out index))
            {
                LuaDLL.lua_rawgeti(L, -1, index);
                if (LuaDLL.lua_type(L, -1) == LuaDLL.LUA_TUSERDATA)
                {
                    LuaDLL.lua_remove(L, -2);
                    return;
                }
                LuaDLL.lua_pop(L, 1);
            }
            else
            {
                index = m_nNextObject++;
                m_kObjects[index] = o;
                m_kObjectIndex[o] = index;
            }
            Marshal.WriteInt32(LuaDLL.lua_newuserdata(L, 4), index);
            LuaDLL.lua_getfield(L, LuaDLL.LUA_REGISTRYINDEX, META);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_rawseti(L, -3, index);
            LuaDLL.lua_remove(L, -2);
        }

        void pushRaw(IntPtr L, LuaCSFunction f)
        {
            m_kFunctions.Add(f);
            LuaDLL.lua_pushcclosure(L, f, 0);
        }

        void pushFunction(IntPtr L, LuaCSFunction f)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_nWrapRef);
            pushRaw(L, guard(f));
            LuaDLL.lua_call(L, 1, 1);
        }

        // An exception must not leave a function that Lua called; it becomes the pending error.
        LuaCSFunction guard(LuaCSFunction f)
        {
            return delegate(IntPtr l)
            {
                try
                {
                    return f(l);
                }
                catch (Exception e)
                {
                    throwError(l, e);
                    return 0;
                }
            };
        }

        void addMeta(IntPtr L, string name, LuaCSFunction f)
        {
            pushFunction(L, f);
            LuaDLL.lua_setfield(L, -2, name);
        }

        int Pending(IntPtr L)
        {
            if (m_strPendingError == null)
            {
                return 0;
            }
            LuaDLL.lua_pushstring(L, m_strPendingError);
            m_strPendingError = null;
            return 1;
        }

        int Collect(IntPtr L)
        {
            int index = Marshal.ReadInt32(LuaDLL.lua_touserdata(L, 1));
            object o;
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_nCacheRef);
            LuaDLL.lua_rawgeti(L, -1, index);
            // A newer userdata for the same object may already stand in the cache.
            if (LuaDLL.lua_type(L, -1) == LuaDLL.LUA_TNIL && m_kObjects.TryGetValue(index, out o))
            {
                m_kObjects.Remove(index);
                m_kObjectIndex.Remove(o);
            }
            LuaDLL.lua_pop(L, 2);
            return 0;
        }

        int Index(IntPtr L)
        {
            object o = getObject(L, 1);
            string name = LuaDLL.lua_tostring(L, 2);
            Type t = o.GetType();
            FieldInfo fi = t.GetField(name);
            if (fi != null)
            {
                push(L, fi.GetValue(o));
                return 1;
            }
            PropertyInfo pi = t.GetProperty(name);
            if (pi != null)
            {
                push(L, pi.GetValue(o, null));
                return 1;
            }
            if (t.GetMember(name, MemberTypes.Method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Length == 0)
            {
                throw new MissingMemberException(t.Name, name);
            }
            int r;
            if (!m_kMethodRefs.TryGetValue(name, out r))
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_nMethodRef);
                LuaDLL.lua_pushstring(L, name);
                LuaDLL.lua_call(L, 1, 1);
                r = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
                m_kMethodRefs[name] = r;
            }
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, r);
            return 1;
        }

        int NewIndex(IntPtr L)
        {
            object o = getObject(L, 1);
            string name = LuaDLL.lua_tostring(L, 2);
            FieldInfo fi = o.GetType().GetField(name);
            if (fi != null)
            {
                fi.SetValue(o, convert(getObject(L, 3), fi.FieldType));
                return 0;
            }
            PropertyInfo pi = o.GetType().GetProperty(name);
            if (pi == null)
            {
                throw new MissingMemberException(o.GetType().Name, name);
            }
            pi.SetValue(o, convert(getObject(L, 3), pi.PropertyType), null);
            return 0;
        }

        /// <summary>
        /// obj:Method(...) arrives as (name, obj, args...); the first public method with that name
        /// and argument count whose arguments convert is called.
        /// </summary>
        int Invoke(IntPtr L)
        {
            string name = LuaDLL.lua_tostring(L, 1);
            object o = getObject(L, 2);
            int n = LuaDLL.lua_gettop(L) - 2;
            foreach (MethodInfo m in o.GetType().GetMethods())
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != name || ps.Length != n || m.ContainsGenericParameters)
                {
                    continue;
                }
                object[] args = new object[n];
                try
                {
                    for (int i = 0; i < n; i++)
                    {
                        args[i] = convert(getObject(L, i + 3), ps[i].ParameterType);
                    }
                }
                catch (Exception)
                {
                    continue;
                }
                object ret = m.Invoke(m.IsStatic ? null : o, args);
                if (m.ReturnType == typeof(void))
                {
                    return 0;
                }
                push(L, ret);
                return 1;
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }
    }
}
