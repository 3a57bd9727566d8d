/*
 * Builds the Lua-facing "cs" API: Reg(IntPtr) creates a table named "cs", has each export class
 * add its callbacks, then pops one stack slot. popArgs and reportException are helpers the
 * callbacks share for reading trailing arguments and turning a caught exception into a Lua error.
 */
using UnityEngine;
using System;
using LuaInterface;
namespace Script
{
    static class LogicExport2Lua
    {
        /// <summary>
        /// Returns 0 after raising the error, so a callback can return this call directly as its
        /// count of Lua results.
        /// </summary>
        public static int reportException(ObjectTranslator trans, IntPtr L, Exception e)
        {
            trans.throwError(L, e);
            return 0;
        }

        /// <summary>
        /// Copies stack slots fromPos through the top into an array. With 5 values and fromPos 2,
        /// slots 2..5 land in indexes 0..3. With fewer than fromPos values the result is null, not
        /// an empty array.
        /// </summary>
        public static object[] popArgs(IntPtr L, ObjectTranslator trans, int fromPos)
        {
            object[] outs = null;
            int numArgs = LuaDLL.lua_gettop(L);

            if (numArgs >= fromPos)
            {
                outs = new object[numArgs - fromPos + 1];

                for (int i = fromPos; i <= numArgs; ++i)
                {
                    outs[i - fromPos] = trans.getObject(L, i);
                }
            }
            return outs;
        }

        public static void Reg(IntPtr L, System.Type t)
        {
            // DeclaredOnly keeps inherited static methods out of the scan.
            System.Reflection.MethodInfo[] mStar = t.UnderlyingSystemType.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);

            if (mStar == null)
			{
                return;
			}

            for(int i= 0; i< mStar.Length; i++)
            {
                System.Reflection.MethodInfo m = mStar[i];

                if (m.IsDefined(typeof(MonoPInvokeCallbackAttribute), false))
                {
                    System.Attribute attr = Attribute.GetCustomAttribute(m, typeof(MonoPInvokeCallbackAttribute));

                    if(attr != null)
                    {
                    }
                }
            }
        }

        public static void Reg(IntPtr L)
        {
            // The exporters run between NewTable and the pop, so they add their members while the
            // "cs" table is being set up.
            LuaStatic.NewTable(L, "cs");          
            ComponentExport2Lua.Reg(L);
            GameLogicExport2Lua.Reg(L);
            QualitySettingExport2Lua.Reg(L);
            UIExport2Lua.Reg(L);
            SoundExport2Lua.Reg(L);
            AnimationExport2Lua.Reg(L);
            LuaDLL.lua_pop(L, 1);
        }
    }
}
