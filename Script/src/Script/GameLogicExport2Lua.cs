/*
 * Exposes scene, file, network, configuration, time, battle-record, avatar and UI services to Lua
 * as static C# functions in the LuaCSFunction shape. Each function reads its arguments from Lua
 * stack slots starting at 1, mostly through the ObjectTranslator fetched from the state, and
 * returns the number of values it pushed back. Returning 0 leaves the Lua caller with nil. Most
 * functions are thin adapters that cast Lua numbers to game enums and forward to singletons such
 * as Game, PlayerData, SYSInfoSystem and UT_TimeSystem, while several use reflection to reach
 * types, methods and fields named by strings. Optional trailing arguments are detected by
 * comparing lua_gettop with their slot index, and Reg hands the functions to LuaStatic.addMember
 * for a given state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Collections;
using LuaInterface;
using ProtoBuf;
using sanguoprotocol;

namespace Script
{
	/// <summary>
	/// Declares no fields. The only per-call context is the Lua state L, and all lasting data lives
	/// in the game singletons the functions reach, so calls from Lua can come in any order except
	/// where one function consumes another's output, as LoadLocalFile does with SaveLocalFile's
	/// files or ConvertString2Record does with ConvertRecord2String's text.
	/// </summary>
	internal static class GameLogicExport2Lua
	{
        /// <summary>
        /// Resolves a type from the name in argument 1 and pushes an object of it. A public static
        /// Instance method, also searched on base classes through FlattenHierarchy, is preferred so
        /// singletons hand back their shared object. Otherwise Assembly.CreateInstance builds a new
        /// object with the parameterless constructor. An unknown name logs an error and returns no
        /// values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            try
            {
                string dllName = translator.getAsType<string>(L, 1);
                Type type = UnityTools.GetType(dllName);
                if (type == null)
                {
                    Debug.LogError("Fail to get type: " + dllName);
                    return 0;
                }
                MethodInfo info = type.GetMethod("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                object inst = null;
                // Invoke passes no arguments, so Instance must take none; a method that needs
                // parameters throws here and the exception goes to the catch below.
                if (info != null)
                    inst = info.Invoke(null, null);
                else
                    inst = type.Assembly.CreateInstance(dllName);

                translator.push(L, inst);
                return 1;
            }
            catch (Exception e)
            {
                // This also catches exceptions thrown inside the invoked Instance method, which
                // reflection wraps in a TargetInvocationException; the reporter's return value
                // becomes this function's result count.
                return LogicExport2Lua.reportException(translator, L, e);
            }
        }

        /// <summary>
        /// Writes the text in argument 2 to a file named by argument 1 under
        /// Application.persistentDataPath, replacing any earlier content because append is false. A
        /// null name, a null text or an empty text writes nothing and returns 0, so an empty string
        /// cannot be used to blank out a saved file.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int SaveLocalFile(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            try
            {
                string name = translator.getAsType<string>(L, 1);
                string text = translator.getAsType<string>(L, 2);
                if (name != null && text != null && text.Length > 0)
                {
                    // StreamWriter without an explicit encoding writes UTF-8 without a byte-order
                    // mark, which the plain StreamReader in LoadLocalFile reads back to the same
                    // string.
                    using (StreamWriter file = new StreamWriter(System.IO.Path.Combine(Application.persistentDataPath, name), false))
                    {
                        file.Write(text); 
                        return 1;
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                return LogicExport2Lua.reportException(translator, L, e);
            }
        }

        /// <summary>
        /// Reads a file written by SaveLocalFile from the same persistent folder and pushes its
        /// whole content as one string. A null name or a missing file returns no values, so Lua
        /// gets nil and can tell "no save yet" apart from any saved text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int LoadLocalFile(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            try
            {
                string name = translator.getAsType<string>(L, 1);

                if (name != null)
                {
                    string path = System.IO.Path.Combine(Application.persistentDataPath, name);
                    FileInfo config = new FileInfo(path);

                    // Checking Exists first avoids the FileNotFoundException the StreamReader
                    // constructor would raise for a first-time load.
                    if (config.Exists)
                    {
                        using (StreamReader file = new StreamReader(path))
                        {
                            string text = file.ReadToEnd();
                            // The string is pushed through the raw Lua API instead of the
                            // translator, so Lua receives a plain Lua string.
                            LuaDLL.lua_pushstring(L, text); 
                            return 1;
                        }
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                return LogicExport2Lua.reportException(translator, L, e);
            }
        }

        /// <summary>
        /// Builds a table through LuaStatic.NewTable under the enum type's short Name and fills it
        /// with member-name to member-value entries. The values are the boxed enum members as the
        /// translator stores them, not plain integers; EnumerationAsInt is the integer variant. No
        /// value is returned to the caller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int Enumeration(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            try
            {
                string enumName = translator.getAsType<string>(L, 1);
                var enumType = UnityTools.GetType(enumName);
                // Enum.GetNames and Enum.GetValues list members in the same order, sorted by
                // underlying value, so index i pairs a name with its own value; for an enum {A =
                // 2, B = 1}, both arrays start with B, so index 0 pairs B with 1.
                var enumNames = Enum.GetNames(enumType);
                var enumValues = Enum.GetValues(enumType);

                // NewTable leaves the table on top of the stack. It is wrapped as a LuaTable
                // reference from slot -1 and then popped, so filling it afterwards goes through
                // the reference and the stack returns to its arguments.
                LuaStatic.NewTable(L, enumType.Name);
                var luaTable = (LuaTable)translator.getObject(L, -1);
                LuaDLL.lua_pop(L, 1);

                for (int i = 0; i < enumNames.Length; ++i)
                {
                    string e = enumNames[i];
                    luaTable[e] = enumValues.GetValue(i);
                }
                return 0;
            }
            catch (Exception e)
            {
                return LogicExport2Lua.reportException(translator, L, e);
            }
        }

        /// <summary>
        /// Same purpose as Enumeration but built with raw Lua API calls: each entry maps the member
        /// name to its integer value, and the finished table is stored as a Lua global named after
        /// the type. An unknown enum name logs an error and returns no values before any table is
        /// created.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int EnumerationAsInt(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			try
			{
				string enumName = translator.getAsType<string>(L, 1);
                var enumType = UnityTools.GetType(enumName);
                if (enumType == null)
                {
                    UnityEngine.Debug.LogError("Fail to find enum:" + enumName);
                    return 0;
                }
                var enumNames = Enum.GetNames(enumType);
				var enumValues = Enum.GetValues(enumType);


                // The new table sits at the top of the stack. Inside the loop, the key and value
                // pushed on top of it put the table at -3 for lua_rawset.
                LuaDLL.lua_newtable(L);

                for (int i = 0; i < enumNames.Length; ++i)
				{
					string e = enumNames[i];
                    LuaDLL.lua_pushstring(L, e);
                    // ToInt32 converts through the enum's underlying type. A member whose value
                    // does not fit in an int, such as a long-based member above int.MaxValue,
                    // throws OverflowException, and the exception goes to the catch.
                    IConvertible c = ((IConvertible)enumValues.GetValue(i));
                    LuaDLL.lua_pushinteger(L, c.ToInt32(null));
                    // lua_rawset pops the key and the value and bypasses metamethods, leaving only
                    // the table on the stack after each pass.
                    LuaDLL.lua_rawset(L, -3);
				}

                // Splitting on '.' keeps only the last segment. Type.Name already omits the
                // namespace, so for a type named ELevel the global is simply ELevel.
                var split = enumType.Name.Split('.');
                // lua_setglobal pops the table, so the stack is back to its arguments when the
                // function returns 0.
                LuaDLL.lua_setglobal(L, split[split.Length - 1]);
				return 0;
			}
			catch (Exception e)
			{
				return LogicExport2Lua.reportException(translator, L, e);
			}
		}

        /// <summary>
        /// Pushes Application.dataPath, the read-only game data folder, which differs from the
        /// persistentDataPath used by SaveLocalFile and LoadLocalFile.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int getAppPath(IntPtr L)
        {
            LuaDLL.lua_pushstring(L, UnityEngine.Application.dataPath);
            return 1;
        }

        /// <summary>
        /// Reads a host string and an integer port and pushes the boolean that ConnectHost returns,
        /// so Lua can branch on whether the connection succeeded.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int connectServer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            try
            {
                string ip = translator.getAsType<string>(L, 1);
                int port = translator.getAsType<int>(L, 2);
                bool connected = Game.Instance().GetConnector().ConnectHost(ip, port);
                LuaDLL.lua_pushboolean(L, connected);
                return 1;
            }
            catch (Exception e)
            {
                return LogicExport2Lua.reportException(translator, L, e);
            }
        }

        /// <summary>
        /// Takes a Lua table of Unity objects and passes each one to Object.Destroy, logging it
        /// first. It then releases the table reference, unloads unused assets and forces a full
        /// garbage collection. Each enumerated element is cast to UnityEngine.Object by the
        /// foreach, so an element of another type throws and is reported through the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int ClearScene(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            try
            {
                LuaTable tmp = translator.getAsType<LuaTable>(L, 1);
                foreach (UnityEngine.Object v in tmp)
                {
                    Debug.LogError(v);
                    UnityEngine.Object.Destroy(v);
                }
                // Dispose releases the C# side's reference to the Lua table so the Lua collector
                // can reclaim it.
                tmp.Dispose();
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                return 0;
            }
            catch (Exception e)
            {
                return LogicExport2Lua.reportException(translator, L, e);
            }
        }

        /// <summary>
        /// Passes the message object from argument 1 and the numeric message id from argument 2 to
        /// the game's network sender, and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int Send(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            try
            {
                object msg = translator.getAsType<object>(L, 1);
                int id = translator.getAsType<int>(L, 2);
                Game.Instance().GetNetMsgSender().Send(msg, id);
                return 0;
            }
            catch (Exception e)
            {
                return LogicExport2Lua.reportException(translator, L, e);
            }
        }

        /// <summary>
        /// Unloads unused assets and then forces a managed garbage collection; UnLoadUnusedAssets
        /// below does only the first step.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GC(IntPtr L)
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int UnLoadUnusedAssets(IntPtr L)
        {
            Resources.UnloadUnusedAssets();
            return 0;
        }

        /// <summary>
        /// The SDK type enum is cast to int so Lua receives a number it can compare with its own
        /// constants.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetSDKType(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.push(L, (int)Singleton<SdkInterface>.Instance().Data.SdkType);
            return 1;
        }

        /// <summary>
        /// Pushes the channel type as an int, in the same way GetSDKType pushes the SDK type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetChannelType(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.push(L, (int)Singleton<SdkInterface>.Instance().Data.ChannelType);
            return 1;
        }

        /// <summary>
        /// Logs a message from Lua as a Unity error with a "Lua:" prefix so script errors stand out
        /// from C# ones. A null message is ignored and nothing is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int PrintError(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            try
            {
                string msg = translator.getAsType<string>(L, 1);
                if (msg != null)
                {
                    Debug.LogError("Lua:" + msg);
                }
                return 0;
            }
            catch (Exception e)
            {
                return LogicExport2Lua.reportException(translator, L, e);
            }
        }

        /// <summary>
        /// Converts the Lua number to ELevel without range checking, since a C# enum cast accepts
        /// any int, and asks Game to load that scene.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int LoadScene(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int levelID = translator.getAsType<int>(L, 1);
            Game.Instance().LoadScene((ELevel)levelID);
            return 0;
        }

        /// <summary>
        /// Pushes true only when the current scene is the character-creation level. Otherwise
        /// nothing is pushed, so Lua sees nil, which tests as false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int IsSceneCharCreate(IntPtr L)
		{
			if (Game.Instance().GetCurScene() == ELevel.LVL_CharCreate)
			{
				LuaDLL.lua_pushboolean(L, true);
				return 1;
			}
			return 0;
		}

        /// <summary>
        /// Compares the current scene with the level number in argument 1. A match pushes true, and
        /// any other case returns no values, so the Lua result is nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int IsCurrentScene(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int levelID = translator.getAsType<int>(L, 1);

			if (Game.Instance().GetCurScene() == (ELevel)levelID)
			{
				LuaDLL.lua_pushboolean(L, true);
				return 1;
			}
			return 0;
        }

        /// <summary>
        /// Pushes the current scene as its integer ELevel value, the same numbering LoadScene and
        /// IsCurrentScene accept.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetCurScene(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int ret = (int)Game.Instance().GetCurScene();
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }

        /// <summary>
        /// Pushes true while Game reports a scene load in progress, and otherwise returns nil,
        /// matching the pattern of the scene checks above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int IsLoadingScene(IntPtr L)
		{
			if (Game.Instance().IsLoadingScene())
			{
				LuaDLL.lua_pushboolean(L, true);
				return 1;
			}
			return 0;
		}

        /// <summary>
        /// Pushes the C# Length, which counts UTF-16 code units rather than the UTF-8 bytes that
        /// Lua's # operator counts; for a two-character Chinese string it returns 2, whereas #
        /// gives 6. Errors go through throwError instead of the shared reporter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetStringLen(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            try
            {
                string lanClass = translator.getAsType<string>(L, 1);
                translator.push(L, lanClass.Length);
                return 1;
            }
            catch (Exception e)
            {
                translator.throwError(L, e);
                return 0;
            }
        }

        /// <summary>
        /// Looks up a server's display name by its numeric id through SYSServerSystem and pushes
        /// the string it returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetServerName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int serId = translator.getAsType<int>(L, 1);
            string serName = SYSServerSystem.Instance().GetServerNameByID(serId);
            translator.push(L, serName);
            return 1;
        }

        //名字有效性判断
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int IsNameValid(IntPtr L)
        {
			// Always returns exactly one boolean. A null name gives false, and the pattern accepts
			// only underscores besides the listed letters, digits and Chinese characters.
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			string name = translator.getAsType<string>(L, 1);
			if (name != null)
			{
				// The pattern is anchored at both ends with +, so the whole string must match and
				// an empty name is rejected; "abc_1" passes, while "a b" fails on the space.
				Regex reg = new Regex("^[\u4e00-\u9fa5_a-zA-Z0-9]+$");//正则，只允许英文大小写，数字，汉字
				Match m1 = reg.Match(name);
				if (m1.Success)
				{
					LuaDLL.lua_pushboolean(L, true);
					return 1;
				}
			}

			LuaDLL.lua_pushboolean(L, false);
			return 1;
        }

		/// <summary>
		/// Projects the screen-plane point (x, y) onto the plane through kTrans.position whose
		/// normal is kTrans.up, then pushes the angle in degrees from kTrans.forward to the vector
		/// pointing from the position to that point. The result runs from -180 to 180, and its sign
		/// comes from the world y component of the cross product.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int PubCalcKojiRotateAngle(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            Transform kTrans = translator.getAsType<Transform>(L,1);
            float x = translator.getAsType<float>(L, 2);
            float y = translator.getAsType<float>(L, 3);

            Vector3 vUp = kTrans.up;
            // fSL is the dot product up·position, the plane constant. Any point p on the plane
            // satisfies up·p = fSL, which is what the next line solves for z.
            float fSL = vUp.x * kTrans.position.x + vUp.y * kTrans.position.y + vUp.z * kTrans.position.z;
            // Solving up.x*x + up.y*y + up.z*z = fSL for z; with position (0,0,5) and up (0,0,1),
            // fSL is 5 and fZ is 5 for every x and y. The division needs a non-zero up.z.
            float fZ = (fSL - vUp.x * x - vUp.y * y) / vUp.z;

            Vector3 v = new Vector3(x, y, fZ);
            Vector3 vReal = v - kTrans.position;

            // Vector3.Angle returns an unsigned angle between 0 and 180, so the direction of the
            // turn has to be taken from the cross product below.
            float fAngle = Vector3.Angle(kTrans.forward, vReal);

            //get vertical axis, 
            Vector3 vCross = Vector3.Cross(kTrans.forward, vReal);
            if (vCross.y < 0)
            {
                fAngle = -fAngle;
            }
            translator.push(L, fAngle);
            return 1;
        }

        /// <summary>
        /// Pushes Application.isEditor so scripts can branch between editor-only and device
        /// behaviour.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int IsUnityEditor(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			translator.push(L, Application.isEditor);
			return 1;
		}

		/// <summary>
		/// Pushes the localized text that ConstString.Lan returns for the key in argument 1.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int Lan(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			string keyword = translator.getAsType<string>(L, 1);
			translator.push(L, ConstString.Lan(keyword));
			return 1;
		}

		/// <summary>
		/// Looks up a localized template by the key in argument 1 and fills it with the remaining
		/// arguments through string.Format. With no arguments nothing is returned. With only a key,
		/// or an empty template, the template is pushed unformatted, so any braces in it stay
		/// literal.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int LanFormat(IntPtr L)
		{
			int argc = LuaDLL.lua_gettop(L);
			if (argc <= 0)
			{
				return 0;
			}

			ObjectTranslator translator = ObjectTranslator.FromState(L);
			string keyword = translator.getAsType<string>(L, 1);
			string strsrc = ConstString.Lan(keyword);
			if (string.IsNullOrEmpty(strsrc) || argc <= 1)
			{
				translator.push(L, strsrc);
				return 1;
			}

			try
			{
				// Every argument after the key is read as a string. With the template "{0}-{1}"
				// and arguments "A" and "B", the result is "A-B"; extra arguments are ignored,
				// while a placeholder beyond the supplied count throws FormatException, which the
				// catch reports.
				string[] strargs = new string[argc - 1];
				for (int i = 0; i < strargs.Length; ++i)
				{
					strargs[i] = translator.getAsType<string>(L, 2 + i);
				}
				string strret = string.Format(strsrc, strargs);
				translator.push(L, strret);
				return 1;
			}
			catch(Exception e)
			{
				return LogicExport2Lua.reportException(translator, L, e);
			}
		}

		/// <summary>
		/// Arguments are positional: value defaults to -1 and exType to 0 when absent, so passing
		/// exType also requires passing value.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetResourceName(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int rewardType = translator.getAsType<int>(L, 1);
			int value = -1;
			int exType = 0;
			if (LuaDLL.lua_gettop(L) >= 2)
			{
				value = translator.getAsType<int>(L, 2);
			}
			if (LuaDLL.lua_gettop(L) >= 3)
			{
				exType = translator.getAsType<int>(L, 3);
			}
			string strret = SYSInfoSystem.Instance().GetResourceName((ERewardType)rewardType, value, exType);
			translator.push(L, strret);
			return 1;
		}

		/// <summary>
		/// Unlike the neighbouring resource functions, the count comes first and the reward type
		/// second; exType is optional and defaults to 0.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int CheckResource(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int count = translator.getAsType<int>(L, 1);
			int rewardType = translator.getAsType<int>(L, 2);
			int exType = 0;
			if (LuaDLL.lua_gettop(L) >= 3)
			{
				exType = translator.getAsType<int>(L, 3);
			}
			string strret = SYSInfoSystem.Instance().CheckResource(count, (ERewardType)rewardType, exType);
			translator.push(L, strret);
			return 1;
		}

		/// <summary>
		/// Pushes the amount returned for a reward type. The optional value in argument 2 defaults
		/// to 0.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetResourceNum(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int rewardType = translator.getAsType<int>(L, 1);
			int value = 0;
			if (LuaDLL.lua_gettop(L) >= 2)
			{
				value = translator.getAsType<int>(L, 2);
			}
			int ret = SYSInfoSystem.Instance().GetResourceNum((ERewardType)rewardType, value);
			translator.push(L, ret);
			return 1;
		}

		/// <summary>
		/// Takes up to four positional arguments. When absent, value defaults to 0, shapeID to -1
		/// and exType to 0, and all are passed with the reward type to the texture lookup.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetResourceTextureName(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int rewardType = translator.getAsType<int>(L, 1);
			int value = 0;
			int shapeID = -1;
			int exType = 0;
			if (LuaDLL.lua_gettop(L) >= 2)
			{
				value = translator.getAsType<int>(L, 2);
			}
			if (LuaDLL.lua_gettop(L) >= 3)
			{
				shapeID = translator.getAsType<int>(L, 3);
			}
			if (LuaDLL.lua_gettop(L) >= 4)
			{
				exType = translator.getAsType<int>(L, 4);
			}
			string strret = SYSInfoSystem.Instance().GetResourceTextureName((ERewardType)rewardType, value, shapeID, exType);
			translator.push(L, strret);
			return 1;
		}

		/// <summary>
		/// A string argument shows a plain notice. Any other argument is treated as a table with
		/// the keys content, btn, type, lt, confirm and cancel, and opens a confirmation dialog.
		/// lua_isstring also accepts numbers, so a number shows as a notice too.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int ShowConfirmBox(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
            if (LuaDLL.lua_isstring(L, 1))
            {
                var msg = translator.getAsType<string>(L, 1);
                SYSInfoSystem.Instance().AddUIMessageNotice(msg);
            }
            else
            {
                var tbl = translator.getAsType<LuaTable>(L, 1);
                var content = tbl["content"];
                var btn = tbl["btn"];
                var type = tbl["type"];
                var _lt = tbl["lt"];
                var _confirm = tbl["confirm"];
                var _cancel = tbl["cancel"];

                var ui = Singleton<UIManager>.Instance().ShowConfirmAskUI();
                // Supplying btn switches the dialog to two buttons and uses its text; without it
                // the dialog has one button and empty button text.
                int nBtnCount = btn != null ? 2 : 1;

                // content and btn pass through "as string", so non-string values become null
                // rather than throwing.
                ui.GetComponent<UIMessageBoxConfirm>().Init(content as string, btn != null ? btn as string : string.Empty, nBtnCount, string.Empty);
                if (_confirm != null)
                {
                    // The handler captures _confirm and _lt, keeping those Lua references alive as
                    // long as the dialog holds the handler. The lt value, when present, is passed
                    // as the callback's only argument.
                    ui.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += () =>
                    {
                        if (_lt == null)
                        {
                            (_confirm as LuaFunction).Call();
                        }
                        else
                        {
                            (_confirm as LuaFunction).Call(_lt);
                        }
                    };
                }

                if (_cancel != null)
                {
                    // The cancel callback follows the same rule as confirm: lt is passed only when
                    // the table supplied it.
                    ui.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += () =>
                    {
                        if (_lt == null)
                        {
                            (_cancel as LuaFunction).Call();
                        }
                        else
                        {
                            (_cancel as LuaFunction).Call(_lt);
                        }
                    };
                }
            }
			return 0;
		}

        /// <summary>
        /// Reaches a table class by name through reflection: it calls its public static Instance
        /// method, then GetItem with the integer key, and pushes the row. An empty name, an unknown
        /// type, a null instance or a missing row all return nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int FindCsvItem(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string csvName = translator.getAsType<string>(L, 1);
            int key = translator.getAsType<int>(L, 2);

            if (string.IsNullOrEmpty(csvName))
            {
                return 0;
            }

            Type type = UnityTools.GetType(csvName);
            if (type == null)
            {
                UnityEngine.Debug.LogError("get csv failed, csvName:" + csvName);
                return 0;
            }
            object instance = type.GetMethod("Instance").Invoke(null, null);
            if (instance == null)
            {
                return 0;
            }

            // The key is boxed as an int, so GetItem has to accept an int parameter for Invoke to
            // bind it.
            object val = type.GetMethod("GetItem").Invoke(instance, new object[] { key });
            if (val != null)
            {
                translator.push(L, val);
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Collects rows from a table class's public m_kItems collection into a 1-based Lua array.
        /// A null fieldName takes every row. Otherwise only rows whose public field of that name
        /// equals key are kept. Problems found before the loop return nil instead of an empty
        /// table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetCsvList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string csvName = translator.getAsType<string>(L, 1);
            string fieldName = translator.getAsType<string>(L, 2);
            int key = translator.getAsType<int>(L, 3);

            if (string.IsNullOrEmpty(csvName))
            {
                return 0;
            }

            Type type = UnityTools.GetType(csvName);
            if (type == null)
            {
                UnityEngine.Debug.LogError("get csv failed, csvName:" + csvName);
                return 0;
            }

            object instance = type.GetMethod("Instance").Invoke(null, null);
            if (instance == null)
            {
                return 0;
            }

            FieldInfo info = type.GetField("m_kItems");
            if (info == null)
            {
                return 0;
            }

            IEnumerable items = info.GetValue(instance) as IEnumerable;
            if (items == null)
            {
                return 0;
            }

            LuaTable tbl = LuaStatic.NewTable(L);

            // Each element is read through a Value property, as with KeyValuePair entries of a
            // dictionary. Elements without one are skipped.
            foreach (var iter in items)
            {
                PropertyInfo itemValue = iter.GetType().GetProperty("Value");
                if (itemValue == null)
                {
                    continue;
                }

                object v = itemValue.GetValue(iter, null);

                if (fieldName == null)
                {
                    // Values.Count + 1 appends at the next array slot: with two rows stored, the
                    // next one goes to index 3.
                    tbl[tbl.Values.Count + 1] = v;
                }
                else
                {
                    FieldInfo itemInfo = v.GetType().GetField(fieldName);
                    if (itemInfo != null)
                    {
                        object fieldValue = itemInfo.GetValue(v);
                        // Equals on a boxed value is type-sensitive, so the field must be an int:
                        // a long or short field holding 5 never equals the boxed int 5.
                        if (fieldValue.Equals(key))
                        {
                            tbl[tbl.Values.Count + 1] = v;
                        }
                    }
                }
            }

            translator.push(L, tbl);

            return 1;
        }

        /// <summary>
        /// Registers a Lua function for an event type. Each time the dispatcher fires it, the
        /// function receives the game event PlayerData holds at that moment, not the one present at
        /// registration.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int RegeditEventScriptFunc(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int iEventType = translator.getAsType<int>(L, 1);
            LuaFunction lf = translator.getAsType<LuaFunction>(L, 2);

            MessageDispatcher.Instance().RegeditEventFunc(iEventType, delegate
            {
                lf.Call(new object[] { PlayerData.Instance().GetGameEvent() });
            });
            return 0;
        }

        /// <summary>
        /// Registers a Lua function for a network message id. When the optional type name in
        /// argument 3 is given, each message stream is deserialized into that type and passed to
        /// the function. Without it, the function is called with no arguments and the stream is
        /// ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int RegeditMsgScriptFunc(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int iMsgID = translator.getAsType<int>(L, 1);
            LuaFunction lf = translator.getAsType<LuaFunction>(L, 2);
            string typeName = null;
            if (LuaDLL.lua_gettop(L) >= 3)
            {
                typeName = translator.getAsType<string>(L, 3);
            }

            MessageDispatcher.Instance().RegeditMsgFunc(iMsgID, delegate(int msgT, MemoryStream kStream)
            {
                if(typeName != null)
                {
                    // The type is resolved by name on every message, not at registration, so the
                    // name only needs to resolve once messages start arriving.
                    Type type = UnityTools.GetType(typeName);
                    lf.Call(new object[] { NetReciever.m_kSerializer.Deserialize(kStream, null, type) });
                }
                else
                {
                    lf.Call();
                }
            });
            return 0;
        }

        /// <summary>
        /// Builds an empty List&lt;T&gt; for the named element type so Lua can pass typed lists to
        /// C# APIs. The name has to resolve, because MakeGenericType throws on a null type
        /// argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int CreateList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string typeName = translator.getAsType<string>(L, 1);
            object val = Activator.CreateInstance(typeof(List<>).MakeGenericType(new Type[] { UnityTools.GetType(typeName) }));

            if (val != null)
            {
                translator.push(L, val);
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Appends an item to a generic list created by CreateList. Failures are logged and
        /// swallowed, so Lua always gets no values back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int AddToList(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslator.FromState(L);
                object listObject = translator.getAsType<object>(L, 1);
                object itemObject = translator.getAsType<object>(L, 2);

                var method = listObject.GetType().GetMethod("Add");
                var type = listObject.GetType().GetGenericArguments()[0];

                // Convert.ChangeType adapts the item to the list's element type, so a numeric 3.0
                // becomes the int 3 in a List<int>. Non-integral doubles round to even, so 2.5
                // becomes 2. An item of a type that cannot be converted, unless it already has the
                // exact element type, throws and is logged.
                method.Invoke(listObject, new object[] { Convert.ChangeType(itemObject, type) });
                return 0;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return 0;
            }
        }

        /// <summary>
        /// Gathers the ids of conversation rows whose nGroupID equals the NPC id into a 1-based Lua
        /// array. The order follows the enumeration order of the rows collection, and an NPC with
        /// no rows yields an empty table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetNpcFunctions(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int nNpcID = translator.getAsType<int>(L, 1);
            var tbl = LuaStatic.NewTable(L);
            foreach (var iter in CSVConversationLogic.Instance().m_kItems.Values)
            {
                if (iter.nGroupID == nNpcID)
                {
                    tbl[tbl.Values.Count + 1] = iter.id;
                }
            }
            translator.push(L, tbl);
            return 1;
        }

        /// <summary>
        /// Converts the event type to an int and pushes whatever SYSInfoSystem.IsOpened returns for
        /// it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int IsOpened(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int eventType = translator.getAsType<int>(L, 1);
            var ret = SYSInfoSystem.Instance().IsOpened(eventType);
            translator.push(L, ret);
            return 1;
        }

        /// <summary>
        /// Builds a protocol GameEvent for Lua to fill and send. eventtype defaults to 0 and is
        /// taken from argument 1 when given. A second argument of any value makes intparam a new
        /// empty List&lt;int&gt; ready to be filled.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GameEvent(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            sanguoprotocol.GameEvent ret = new sanguoprotocol.GameEvent();
            ret.eventtype = 0;
            if (LuaDLL.lua_gettop(L) >= 1)
            {
                ret.eventtype = translator.getAsType<int>(L, 1);
                if (LuaDLL.lua_gettop(L) >= 2)
                {
                    ret.intparam = new List<int>();
                }
            }
            translator.push(L, ret);
            return 1;
        }

        /// <summary>
        /// Returns the Lua table behind the UIScript component on a GameObject, or nil when the
        /// object has no UIScript or the component holds no script.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetLuaScript(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            GameObject ui = translator.getAsType<GameObject>(L, 1);

            UIScript uiScript = ui.GetComponent<UIScript>();
            if (uiScript == null || uiScript.GetScript() == null)
            {
                return 0;
            }

            translator.push(L, uiScript.GetScript().GetLuaTable());
            return 1;
        }

        /// <summary>
        /// Starts an HTTP request as a coroutine on the Game object and returns at once with no
        /// values. The url, the byte body and the Lua callback are handed to
        /// HttpDownloader.Request, and the optional fourth argument, defaulting to true, controls
        /// caching.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int HttpRequest(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string url = translator.getAsType<string>(L, 1);
            byte[] data = translator.getAsType<byte[]>(L, 2);
            LuaFunction callback = translator.getAsType<LuaFunction>(L, 3);
            bool isCache = true;
            if (LuaDLL.lua_gettop(L) >= 4)
            {
                isCache = translator.getAsType<bool>(L, 4);
            }

            using (HttpDownloader httpDownloader = new HttpDownloader())
            {
                Game.Instance().StartCoroutine(httpDownloader.Request(url, data, callback, isCache));
            }
            return 0;
        }

        /// <summary>
        /// Form-post version of HttpRequest. The fields come from a Lua table, and the cache flag
        /// in argument 4 is always read rather than defaulted.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int HttpRequestForm(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string url = translator.getAsType<string>(L, 1);
            LuaTable formTable = translator.getAsType<LuaTable>(L, 2);
            LuaFunction callback = translator.getAsType<LuaFunction>(L, 3);
            bool isCache = translator.getAsType<bool>(L, 4);

            using (HttpDownloader httpDownloader = new HttpDownloader())
            {
                Game.Instance().StartCoroutine(httpDownloader.RequestForm(url, formTable, callback, isCache));
            }
            return 0;
        }

        /// <summary>
        /// Passes raw ini text from Lua to the ini configuration system so later Get and
        /// GetIntValue lookups can see its sections.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int IniConfigLoadSdkConfig(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string iniCfgText = translator.getAsType<string>(L, 1);
            Singleton<UT_IniConfigSystem>.Instance().LoadSdkConfig(iniCfgText);
            return 0;
        }

        /// <summary>
        /// Reads an integer from the loaded ini configuration. When the section and key are
        /// missing, argument 3 is returned as the fallback. A present value is parsed with
        /// int.Parse, so "15" yields 15, while non-numeric text throws FormatException, which this
        /// function does not catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetIniConfigOutValue(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string section = translator.getAsType<string>(L, 1);
            string key = translator.getAsType<string>(L, 2);
            string value;
            int ret;
            if(!Singleton<UT_IniConfigSystem>.Instance().Get(section, key, out value))
            {
                ret = translator.getAsType<int>(L, 3);
            }
            else
            {
                ret = int.Parse(value);
            }
            translator.push(L, ret);
            return 1;
        }

        /// <summary>
        /// Casts the first argument to ConfigSystem.ConfigType and pushes the integer stored at the
        /// given index.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetIntConfigValue(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int configType = translator.getAsType<int>(L, 1);
            int index = translator.getAsType<int>(L, 2);

            int ret = Singleton<ConfigSystem>.Instance().GetInt((ConfigSystem.ConfigType)configType, index);
            translator.push(L, ret);
            return 1;
        }

        /// <summary>
        /// Fallback handling is left to GetIntValue, unlike GetIniConfigOutValue, which reads its
        /// default from Lua only when the key is missing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetIntIniConfigValue(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string section = translator.getAsType<string>(L, 1);
            string key = translator.getAsType<string>(L, 2);
            int defValue = translator.getAsType<int>(L, 3);
            int ret = Singleton<UT_IniConfigSystem>.Instance().GetIntValue(section, key, defValue);
            translator.push(L, ret);
            return 1;
        }

        /// <summary>
        /// Pushes the current server time from the time system; the time functions below measure
        /// their differences against this same value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetServerTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.push(L, Singleton<UT_TimeSystem>.Instance().GetServerTime());
            return 1;
        }

        /// <summary>
        /// Formats the time remaining until nTime, clamped to 0 when nTime is not after the server
        /// time. Passing 1 as the second argument selects the minute-based formatter. Example:
        /// server time 1000 and nTime 1600 give a difference of 600 to format.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetDiffTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int nTime = translator.getAsType<int>(L, 1);
            int nBaseMin = 0;
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                nBaseMin = translator.getAsType<int>(L, 2);
            }
            string sTime;
            // Any second argument other than 1, including the default 0, uses GetFormatTime.
            if (nBaseMin == 1)// unit: minute
            {
                if (nTime <= (int)Singleton<UT_TimeSystem>.Instance().GetServerTime())
                    sTime = UT_TimeSystem.GetFormatTimeByMin(0);
                else
                    sTime = UT_TimeSystem.GetFormatTimeByMin((ulong)nTime - Singleton<UT_TimeSystem>.Instance().GetServerTime());
            }
            else{
                if (nTime <= (int)Singleton<UT_TimeSystem>.Instance().GetServerTime())
                    sTime = UT_TimeSystem.GetFormatTime(0);
                else
					sTime = UT_TimeSystem.GetFormatTime((ulong)nTime - Singleton<UT_TimeSystem>.Instance().GetServerTime());
            }
            translator.push(L, sTime);
            return 1;
        }

        /// <summary>
        /// Formats the time elapsed since nTime, always with the minute-based formatter. A time
        /// that is now or still in the future formats as 0; server time 1000 and nTime 400 format a
        /// difference of 600.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetDiffStartTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int nTime = translator.getAsType<int>(L, 1);
            string sTime;
            // in future
            if (nTime >= (int)Singleton<UT_TimeSystem>.Instance().GetServerTime())
            {
                sTime = UT_TimeSystem.GetFormatTimeByMin(0);
            }
            else
            {
                sTime = UT_TimeSystem.GetFormatTimeByMin(Singleton<UT_TimeSystem>.Instance().GetServerTime() - (ulong)nTime);
            }
            translator.push(L, sTime);

            return 1;
        }

        /// <summary>
        /// Pushes the remaining time until a moment as a plain int, clamped to 0 once the moment
        /// has passed; server time 1000 and a target of 1600 push 600.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetServerDeltaTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int time = translator.getAsType<int>(L, 1);
            int diff;
            if (time <= (int)Singleton<UT_TimeSystem>.Instance().GetServerTime())
            {
                diff = 0;
            }
            else
            {
                diff = time - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
            }

            translator.push(L, diff);
            return 1;
        }

        /// <summary>
        /// Passes the integer in argument 1 to the time system's FormatCountdown. The optional
        /// boolean in argument 2 defaults to false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int FormatCountDown(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            bool isMiao = false;
            if(LuaDLL.lua_gettop(L) >= 2)
            {
                isMiao = translator.getAsType<bool>(L, 2);
            }
            translator.push(L, Singleton<UT_TimeSystem>.Instance().FormatCountdown(translator.getAsType<int>(L, 1), isMiao));
            return 1;
        }

        /// <summary>
        /// Same argument handling as FormatCountDown, but formatted by FormatCountdownPlus.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int FormatCountdownPlus(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            bool isMiao = false;
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                isMiao = translator.getAsType<bool>(L, 2);
            }
            translator.push(L,
                            Singleton<UT_TimeSystem>.Instance().FormatCountdownPlus(translator.getAsType<int>(L, 1), isMiao));
            return 1;
        }

        /// <summary>
        /// Maps three recognised field names to SDK data URLs and pushes the matching string. Any
        /// other name, or a recognised field whose value is null, returns nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetSdkDataField(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string fieldName = translator.getAsType<string>(L, 1);
            string val = null;
            if(fieldName == "TopTeamUrl")
            {
                val = Singleton<SdkInterface>.Instance().Data.TopTeamUrl;
            }
            else if(fieldName == "GBattleRecordUrl")
            {
                val = Singleton<SdkInterface>.Instance().Data.GBattleRecordUrl;
            }
            else if(fieldName == "BattleRecordCenterUrl")
            {
                val = Singleton<SdkInterface>.Instance().Data.BattleRecordCenterUrl;
            }
            if (val != null)
            {
                translator.push(L, val);
                return 1;
            }
            else
            {
                return 0;
            }
        }

		/// <summary>
		/// Takes the text, an int array of colour components and a shadow flag, and pushes the
		/// coloured text string built by StringHelper.GetRgbaTextStr.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetRgbaTextStr(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			string strText = translator.getAsType<string>(L, 1);
			int[] nRgba = translator.getAsType<int[]>(L, 2);
		    bool bShadow = translator.getAsType<bool>(L, 3);
			string str = StringHelper.GetRgbaTextStr(strText, nRgba, bShadow);
			translator.push(L, str);
            return 1;
        }

        /// <summary>
        /// Reads a long so values above the int range reach the shorthand formatter intact.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int NumberShorthand(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            long nNum = translator.getAsType<long>(L, 1);
            string str = StringHelper.NumberShorthand(nNum);
            translator.push(L, str);
            return 1;
        }

        /// <summary>
        /// Looks up a server name by id in the local region through SYSInfoSystem and pushes it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetLocalRegionServerName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int nServerNameID = translator.getAsType<int>(L, 1);
            string sGetServerName = SYSInfoSystem.Instance().GetLocalRegionServerName(nServerNameID);
            translator.push(L, sGetServerName);
            return 1;
        }

        /// <summary>
        /// Looks up a server name by id across all regions, using the same id parameter as
        /// GetLocalRegionServerName.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetAllRegionServerName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int nServerNameID = translator.getAsType<int>(L, 1);
            string sGetServerName = SYSInfoSystem.Instance().GetAllRegionServerName(nServerNameID);
            translator.push(L, sGetServerName);
            return 1;
        }

        /// <summary>
        /// Starts pathing to an NPC. It enables find-path state and records the NPC as the current
        /// conversation target before broadcasting MN_PlayerGoto with the NPC row, so any listener
        /// that reads those values during the broadcast sees them already set.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int NavToNPC(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int npcid = translator.getAsType<int>(L, 1);  
            CSVNPC.Item npc = CSVNPC.Instance().GetItem(npcid);
            Singleton<GameGlobalData>.Instance().SetFindPathState(true);
            CityPlayer.SetCurConvNPCID(npcid);
            MessageHelper.Broadcast(MessageName.MN_PlayerGoto, npc);
            return 0;
        }

        /// <summary>
        /// Reads a public field, instance or static, by name from any object and pushes its value.
        /// Properties are not found this way, and an unknown field name returns nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetField(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            object obj = translator.getAsType<object>(L, 1); 
            string fieldName = translator.getAsType<string>(L, 2);
            FieldInfo field = obj.GetType().GetField(fieldName);
            if (field != null)
            {
                translator.push(L, field.GetValue(obj));
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Assigns a public field by name. FieldInfo.SetValue does no conversion, so the value must
        /// already have the field's type, unlike AddToList, which converts with ChangeType. An
        /// unknown field name is silently ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int SetField(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            object obj = translator.getAsType<object>(L, 1); 
            string fieldName = translator.getAsType<string>(L, 2);
            object value = translator.getAsType<object>(L, 3);
            FieldInfo field = obj.GetType().GetField(fieldName);
            if (field != null)
            {
                field.SetValue(obj, value); 
            }
            return 0;
        }

        /// <summary>
        /// Pushes the current player's id from PlayerData.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetPlayerID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.push(L, PlayerData.Instance().GetPlayerID()); 
            return 1;
        }

        /// <summary>
        /// Compares two timestamps by day through the time system. The second one defaults to the
        /// current server time, so one argument asks whether a moment falls on today.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int IsSameDay(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            ulong ts1 = translator.getAsType<ulong>(L, 1);
            ulong ts2 = Singleton<UT_TimeSystem>.Instance().GetServerTime();
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                ts2 = translator.getAsType<ulong>(L, 2);
            }
            translator.push(L, Singleton<UT_TimeSystem>.Instance().IsSameDay(ts1, ts2));
            return 1;
        }

        /// <summary>
        /// Passes the content string with the player level and VIP level to
        /// SYSInfoSystem.CheckContent and pushes its result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int CheckContent(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            string content = translator.getAsType<string>(L, 1);
            int playerLevel = translator.getAsType<int>(L, 2);
            int vipLevel = translator.getAsType<int>(L, 3);
            translator.push(L, SYSInfoSystem.Instance().CheckContent(content, playerLevel, vipLevel));
            return 1;
        }

        /// <summary>
        /// Pushes the server system's BeConnectLan flag as the test-mode answer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int IsTestMode(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.push(L, SYSServerSystem.Instance().BeConnectLan);
            return 1;
        }

		/// <summary>
		/// Copies the saved battle records into a 1-based Lua array in the order the battle system
		/// returns them.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetBattleDataList(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			LuaTable tbl = LuaStatic.NewTable(L);

			foreach(var iter in Singleton<SYSBattleSystem>.Instance().GetSavedBattleData())
			{
				tbl[tbl.Values.Count + 1] = iter;
			}

			translator.push(L, tbl);
			return 1;
		}

		/// <summary>
		/// Converts the 1-based Lua index into the 0-based index the battle system uses: Lua index
		/// 1 removes the item at index 0.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int BattleDataListRemoveItem(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int index = translator.getAsType<int>(L, 1);
			index -= 1;
			Singleton<SYSBattleSystem>.Instance().BattleDataRemoveItem(index);
			return 0;
		}

		/// <summary>
		/// Pushes the battle data object returned by GetCleanBattleData.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetCurrentBattleData(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			translator.push(L, Singleton<SYSBattleSystem>.Instance().GetCleanBattleData());
			return 1;
		}

		/// <summary>
		/// Replays a battle record. Every argument from slot 2 to the top of the stack is collected
		/// as a role name, so WatchRecord(data, "a", "b") passes the list ["a", "b"]. A null record
		/// does nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int WatchRecord(IntPtr L)
		{
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            BattleData tbl = translator.getAsType<BattleData>(L, 1);

            List<string> rolenames = new List<string>();
            for (int i = 2; i <= LuaDLL.lua_gettop(L); i++)
            {
                rolenames.Add(translator.getAsType<string>(L, i));
            }

            if (tbl != null)
            {
                Singleton<SYSBattleSystem>.Instance().WatchRecord(tbl, true, rolenames, true);
            }
            return 0;
		}

		/// <summary>
		/// Serializes a battle record with the network serializer and pushes it as Base64 text so
		/// it can travel as a plain string, for example inside chat. ConvertString2Record reverses
		/// this.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int ConvertRecord2String(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			BattleData tbl = translator.getAsType<BattleData>(L, 1);

			MemoryStream ms = new MemoryStream();
			NetReciever.m_kSerializer.Serialize(ms, tbl);
			translator.push(L, Convert.ToBase64String(ms.ToArray()));
			return 1;
		}

		/// <summary>
		/// Decodes Base64 text made by ConvertRecord2String and deserializes a BattleData from it.
		/// Text that is not valid Base64 throws FormatException, which this function does not
		/// catch.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int ConvertString2Record(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			string str = translator.getAsType<string>(L, 1);

			MemoryStream ms = new MemoryStream(Convert.FromBase64String(str));
			var battleData = NetReciever.m_kSerializer.Deserialize(ms, null, typeof(BattleData)) as BattleData;
			translator.push(L, battleData);
			return 1;
		}

		/// <summary>
		/// Pushes the chief card's table id for index 0 from SYSBuduiSystem.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetFirstCardCSV(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			translator.push(L, SYSBuduiSystem.GetChiefCsvID(0));
			return 1;
		}

		/// <summary>
		/// Sends a battle record string to chat, with the chat channel given as an EChatMsgType
		/// number and a message id.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int SendBattleRecord(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int eType = translator.getAsType<int>(L, 1);
			int nMsgId = translator.getAsType<int>(L, 2);
			string msg = translator.getAsType<string>(L, 3);
			Singleton<SYSChat>.Instance().SendBattleRecord((EChatMsgType)eType, nMsgId, msg);
			return 0;
		}

        /// <summary>
        /// Parses the message name with Enum.Parse, which is case-sensitive and throws on an
        /// unknown name. A numeric string such as "3" is also accepted as that value. The parsed
        /// message is broadcast without arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int MsgBroadcast(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            var msgName = translator.getAsType<string>(L, 1);
            MessageName msgEnum = (MessageName)Enum.Parse(typeof(MessageName), msgName);
            MessageHelper.Broadcast(msgEnum);
            return 0;
        }

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetDataObject(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int eType = translator.getAsType<int>(L, 1);
			object data = PlayerData.Instance().GetDataObject<object>((DataTypeIndex)eType);
			// Pushes the player data object stored for the DataTypeIndex given as a number.
			translator.push(L, PlayerData.Instance().GetDataObject((DataTypeIndex)eType));
			return 1;
		}

		/// <summary>
		/// Pushes the dirty flag for a data type so Lua can check whether that data has changed,
		/// using the same numbering as IncreaseDirtyFlag.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetDataDirtyFlag(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int eType = translator.getAsType<int>(L, 1);
			translator.push(L, PlayerData.Instance().GetDataDirtyFlag((DataTypeIndex)eType));
			return 1;
		}

		/// <summary>
		/// Increments the dirty flag for a data type and returns nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int IncreaseDirtyFlag(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int eType = translator.getAsType<int>(L, 1);
			PlayerData.Instance().IncreaseDirtyFlag((DataTypeIndex)eType);
			return 0;
		}

        /// <summary>
        /// Pushes the time system's m_RegionID.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetRegionID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            int eServerType = translator.getAsType<int>(L, 1);
            translator.push(L, Singleton<UT_TimeSystem>.Instance().m_RegionID);
            return 1;
        }

		/// <summary>
		/// Asks the card system to build a card from the key and pushes the resulting Card object.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int CreateCard(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int key = translator.getAsType<int>(L, 1);
			Card card = Singleton<SYSCardSystem>.Instance().KungfuCard(key);
			translator.push(L, card);
			return 1;
		}

		/// <summary>
		/// Builds a magic weapon from the key through SYSMagicWeapon and pushes the object it
		/// returns.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int CreateMagicWeapon(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int key = translator.getAsType<int>(L, 1);
			MagicWeapon magicWeapon = Singleton<SYSMagicWeapon>.Instance().KungfuMagicWeapon(key);
			translator.push(L, magicWeapon);
			return 1;
		}

		/// <summary>
		/// Expects a BattleInfo object in argument 1 and passes its battledata to the
		/// SYSYanwuBuzhen display.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int DisplayKungfuBattle(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			BattleInfo data = translator.getAsType<object>(L, 1) as BattleInfo;
			Singleton<SYSYanwuBuzhen>.Instance().DisplayBattle(data.battledata);
			return 0;
		}

		/// <summary>
		/// Forwards a message id and two float durations, wait and ignore, to the message wait
		/// system.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int DisableScreenWaitForMsg(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int msgId = translator.getAsType<int>(L, 1);
			float wait = translator.getAsType<float>(L, 2);
			float ignore = translator.getAsType<float>(L, 3);
			Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(msgId, wait, ignore);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetRandomName(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			// Random.Range with int bounds excludes the maximum, so the argument passed to
			// GetRandomName is between 1 and 5.
			translator.push(L, SYSNameSystem.Instance().GetRandomName(UnityEngine.Random.Range(1, 6)));
			return 1;
		}

		/// <summary>
		/// Opens the squad UI through SYSKungfuSystem and returns nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int ShowKungfuBudui(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			Singleton<SYSKungfuSystem>.Instance().ShowBuduiUI();
			return 0;
		}

		/// <summary>
		/// Passes the four integer arguments, in order, to SYSBuzhen.SetChampionData.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int SetTopTeamChampionData(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int isBattleEnd = translator.getAsType<int>(L, 1);
			int isSelfWin = translator.getAsType<int>(L, 2);
			int isSelfLose = translator.getAsType<int>(L, 3);
			int nPattern = translator.getAsType<int>(L, 4);
			Singleton<SYSBuzhen>.Instance().SetChampionData(isBattleEnd, isSelfWin, isSelfLose, nPattern);
			return 0;
		}

		/// <summary>
		/// Casts the number to EActivityShowType and pushes the activity the activity system
		/// returns for it.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetActivityByShowType(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int showType = translator.getAsType<int>(L, 1);
			translator.push(L, Singleton<SYSActivitySystem>.Instance().GetActivityByShowType((EActivityShowType)showType));
			return 1;
		}

		/// <summary>
		/// The entry point is recorded before the season check, so it is stored even when the
		/// season is closed and only a notice is shown.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int ShowRuneLevel(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int enter = translator.getAsType<int>(L, 1);
            Singleton<SYSRuneLevel>.Instance().SetLastEnterUI(enter);
            if (Singleton<SYSRuneLevel>.Instance().CheckRuneLevelSeason())
            {
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_RuneLevel);
            }
            else
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Level22);
            }
            return 0;
        }

        /// <summary>
        /// Opens the cup team UI through UIManager and returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int ShowCupTeam(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            Singleton<UIManager>.Instance().ShowCupTeam();
            return 0;
        }

        /// <summary>
        /// Pushes whether the resource-production system has a pending notice; the two functions
        /// below do the same for dispatch and rune levels.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetSysResProduceHasNotice(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.push(L, Singleton<SysResProduce>.Instance().HasNotice());
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetSysDispatchHasAskOrNotice(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.push(L, Singleton<SysDispatch>.Instance().HasAskOrNotice());
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int GetSysRuneLevelHasNotice(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.push(L, Singleton<SYSRuneLevel>.Instance().HasNotice());
            return 1;
        }

        /// <summary>
        /// Passes the tab and sub types to the avatar system and pushes the default avatar it
        /// returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetDefultAvatar(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int tab_type = translator.getAsType<int>(L, 1);
			int sub_type = translator.getAsType<int>(L, 2);
			translator.push(L, Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(tab_type, sub_type));
			return 1;
		}

		/// <summary>
		/// Pushes the player's own avatar data from the avatar system.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetSelfAvatarData(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			translator.push(L, Singleton<SYSPlayerAvatarIconSystem>.Instance().GetSelfAvatarData());
			return 1;
		}

		/// <summary>
		/// Passes tab type, sub type and ack to the avatar system and pushes its result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int FillSelfAvatar(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int tabType = translator.getAsType<int>(L, 1);
			int subType = translator.getAsType<int>(L, 2);
			int ack = translator.getAsType<int>(L, 3);
			translator.push(L, Singleton<SYSPlayerAvatarIconSystem>.Instance().FillSelfAvatar(tabType, subType, ack));
			return 1;
		}

		/// <summary>
		/// The ack value defaults to 1 when only the image name is given.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int FillSelfAvatarForPhp(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			string png = translator.getAsType<string>(L, 1);
			int ack = 1;
			if (LuaDLL.lua_gettop(L) >= 2)
			{
				ack = translator.getAsType<int>(L, 2);
			}
			translator.push(L, Singleton<SYSPlayerAvatarIconSystem>.Instance().FillSelfAvatarForPhp(png, ack));
			return 1;
		}

		/// <summary>
		/// Argument 1 passes through "as SelfAvatar", so any other type reaches the parser as null.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int ParseSelfAvatarForPhp(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			SelfAvatar avatar = translator.getAsType<object>(L, 1) as SelfAvatar;
			translator.push(L, Singleton<SYSPlayerAvatarIconSystem>.Instance().ParseSelfAvatarForPhp(avatar));
			return 1;
		}

		/// <summary>
		/// Uses the same SelfAvatar cast as ParseSelfAvatarForPhp and pushes the validation result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int ValidSelfAvatar(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			SelfAvatar avatar = translator.getAsType<object>(L, 1) as SelfAvatar;
			translator.push(L, Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(avatar));
			return 1;
		}

		/// <summary>
		/// Casts the number to ERewardType and pushes whether SYSInfoSystem treats that reward type
		/// as special.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int IsSpecialRewardType(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			ERewardType rewardType = (ERewardType)translator.getAsType<int>(L, 1);
			translator.push(L, SYSInfoSystem.Instance().IsSpecialResource(rewardType));
			return 1;
		}

		/// <summary>
		/// Requests friend info by id. The optional boolean in argument 2 defaults to false.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int ReqFriendInfo(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int friendid = translator.getAsType<int>(L, 1);
			bool onlyShikongInfo = false;
			if (LuaDLL.lua_gettop(L) >= 2)
			{
				onlyShikongInfo = translator.getAsType<bool>(L, 2);
			}
			Singleton<SYSFriendSystem>.Instance().ReqFriendInfo(friendid, onlyShikongInfo);

			return 0;
		}

		/// <summary>
		/// Pushes the description SYSInfoSystem gives for the system id.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetSystemOpenDesc(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int systemInt = translator.getAsType<int>(L, 1);
			translator.push(L, SYSInfoSystem.Instance().GetSystemOpenDesc(systemInt));
			return 1;
		}

		/// <summary>
		/// Passes a match type and a OneTeam object to SYSBuzhen. An argument of another type
		/// arrives as null through the "as" cast.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int SetGeneralTeamInfo(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int matchType = translator.getAsType<int>(L, 1);
			OneTeam team = translator.getAsType<object>(L, 2) as OneTeam;
			Singleton<SYSBuzhen>.Instance().SetGeneralTeamInfo(matchType, team);
			return 0;
		}

		/// <summary>
		/// Passes the match type to SYSBuzhen.SetGeneralTeamMyPos and returns nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int SetGeneralTeamMyPos(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int matchType = translator.getAsType<int>(L, 1);
			Singleton<SYSBuzhen>.Instance().SetGeneralTeamMyPos(matchType);
			return 0;
		}

		/// <summary>
		/// Same pattern as DisplayKungfuBattle but shown through SYSBuzhen: expects a BattleInfo
		/// and passes its battledata.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int DisplayBattle(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			BattleInfo battleinfoObject = translator.getAsType<object>(L, 1) as BattleInfo;
			Singleton<SYSBuzhen>.Instance().DisplayBattle(battleinfoObject.battledata);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetMyFriendList(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			bool isAll = translator.getAsType<bool>(L, 1);
			LuaTable friendList = LuaStatic.NewTable(L);

			List<object> returnList = Singleton<SYSFriendSystem>.Instance().GetMyFriendList(isAll);
			// A null list from the friend system is treated as empty, so Lua always receives a
			// table, possibly with no entries.
			if (returnList == null)
				returnList = new List<object>();
			foreach (object v in returnList)
			{
				friendList[friendList.Values.Count + 1] = v;
			}

			translator.push(L, friendList);
			return 1;
		}

		/// <summary>
		/// Pushes the m_Warriors collection of the current battlefield's military for the side
		/// given as an ESide number.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetBattlefieldWarriors(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int side = translator.getAsType<int>(L, 1);
			translator.push(L, Game.Instance().GetBattlefield().GetWarriors().GetMilitary((ESide)side).m_Warriors);
			return 1;
		}

		/// <summary>
		/// Pushes PlayerData's maximum opened index for the pattern area.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetMaxOpenedIndex(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int nPatternArea = translator.getAsType<int>(L, 1);
            translator.push(L, PlayerData.Instance().GetMaxOpenedIndex(nPatternArea));
            return 1;
		}

		/// <summary>
		/// Pushes the star count PlayerData holds for a level key within a pattern area.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetLevelStar(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int nPatternArea = translator.getAsType<int>(L, 1);
			int key = translator.getAsType<int>(L, 2);
			translator.push(L, PlayerData.Instance().GetLevelStar(nPatternArea, key));
			return 1;
		}

		/// <summary>
		/// Pushes the title SYSInfoSystem gives for a combat-power value.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetZhanliTitle(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int zhanli = translator.getAsType<int>(L, 1);
			translator.push(L, SYSInfoSystem.Instance().GetZhanliTitle(zhanli));
			return 1;
		}

		/// <summary>
		/// Both arguments are strings: a table id and a text key, passed to GetNormalTextData.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetNormalTipTextData(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			var csvID = translator.getAsType<string>(L, 1);
			var strKey = translator.getAsType<string>(L, 2);
			translator.push(L, SYSInfoSystem.Instance().GetNormalTextData(csvID, strKey));
			return 1;
		}

		/// <summary>
		/// Pushes the level title SYSInfoSystem gives for a combat-power value.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetZhanliLevelTitle(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			int zhanli = translator.getAsType<int>(L, 1);
			translator.push(L, SYSInfoSystem.Instance().GetZhanliLevelTitle(zhanli));
			return 1;
		}

		/// <summary>
		/// Pushes the player's combat-power level from SYSInfoSystem.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetMyZhanliLevel(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			translator.push(L, SYSInfoSystem.Instance().GetZhanliLevel());
			return 1;
		}

		/// <summary>
		/// Pushes the player's highest recorded combat power from SYSInfoSystem.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int GetMyMaxZhanli(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			translator.push(L, SYSInfoSystem.Instance().GetMaxZhanli());
			return 1;
		}

		/// <summary>
		/// Passes the string to SYSInfoSystem.FillResData and pushes its result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int FillResData(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslator.FromState(L);
			string str = translator.getAsType<string>(L, 1);
			translator.push(L, SYSInfoSystem.Instance().FillResData(str));
			return 1;
		}

        /// <summary>
        /// Delegate shape for a native log callback that receives a pointer to a zero-terminated
        /// UTF-8 string.
        /// </summary>
        public delegate void PPSG_LogFunction(IntPtr L);

        /// <summary>
        /// Measures the zero-terminated string byte by byte, copies it without the terminator,
        /// decodes it as UTF-8 and logs it with a "LogicDll|" prefix. For the bytes 'h', 'i', 0 the
        /// loop ends with len 3, two bytes are copied, and "hi" is logged; an empty string gives
        /// len 1 and logs only the prefix. The pointer must be non-null and terminated.
        /// </summary>
        [MonoPInvokeCallback(typeof(PPSG_LogFunction))]
        public static void Log(IntPtr ptr)
        {
            int len = 0;
            while (true)
            {
                byte b = Marshal.ReadByte(ptr, len);
                ++len;
                if (0 == b)
                {
                    break;
                }
            }
            // len counts the terminator too, so len - 1 is the text length.
            byte[] val = new byte[len - 1];
            Marshal.Copy(ptr, val, 0, len - 1);
            string str = Encoding.UTF8.GetString(val, 0, len - 1);
            Debug.Log("LogicDll|" + str);
        }       	

        #region 导出到lua内的C#函数

        /// <summary>
        /// Passes the exported functions to LuaStatic.addMember for state L. Each function looks up
        /// its translator with ObjectTranslator.FromState when Lua calls it, so the state needs a
        /// translator by then.
        /// </summary>
        public static void Reg( IntPtr L )
		{
            LuaStatic.addMember(L, Enumeration);
			LuaStatic.addMember(L, EnumerationAsInt);
            LuaStatic.addMember(L, CreateInstance);
            LuaStatic.addMember(L, GC);
            LuaStatic.addMember(L, UnLoadUnusedAssets);
            LuaStatic.addMember(L, SaveLocalFile);
            LuaStatic.addMember(L, LoadLocalFile);
            LuaStatic.addMember(L, PrintError);
            LuaStatic.addMember(L, LoadScene);
			LuaStatic.addMember(L, ClearScene);
			LuaStatic.addMember(L, IsSceneCharCreate);
            LuaStatic.addMember(L, IsCurrentScene);
            LuaStatic.addMember(L, GetCurScene);
			LuaStatic.addMember(L, IsLoadingScene);
            LuaStatic.addMember(L, GetSDKType);
            LuaStatic.addMember(L, GetChannelType);
			LuaStatic.addMember(L, Send);
			LuaStatic.addMember(L, GetStringLen);
            LuaStatic.addMember(L, GetServerName);
			LuaStatic.addMember(L, IsUnityEditor);
			LuaStatic.addMember(L, IsNameValid);
            LuaStatic.addMember(L, PubCalcKojiRotateAngle);
			LuaStatic.addMember(L, Lan);
			LuaStatic.addMember(L, LanFormat);
			LuaStatic.addMember(L, GetResourceName);
			LuaStatic.addMember(L, CheckResource);
			LuaStatic.addMember(L, GetResourceNum);
			LuaStatic.addMember(L, GetResourceTextureName);
			LuaStatic.addMember(L, ShowConfirmBox);
			LuaStatic.addMember(L, FindCsvItem);
			LuaStatic.addMember(L, GetCsvList);
            LuaStatic.addMember(L, RegeditEventScriptFunc);
            LuaStatic.addMember(L, RegeditMsgScriptFunc);
            LuaStatic.addMember(L, CreateList);
            LuaStatic.addMember(L, AddToList);
			LuaStatic.addMember(L, GetNpcFunctions);
			LuaStatic.addMember(L, IsOpened);
            LuaStatic.addMember(L, GameEvent);
            LuaStatic.addMember(L, GetLuaScript);
            LuaStatic.addMember(L, HttpRequest);
            LuaStatic.addMember(L, HttpRequestForm);
            LuaStatic.addMember(L, GetIntConfigValue);
            LuaStatic.addMember(L, IniConfigLoadSdkConfig);
            LuaStatic.addMember(L, GetIniConfigOutValue);
            LuaStatic.addMember(L, GetIntIniConfigValue);
            LuaStatic.addMember(L, GetServerTime);
            LuaStatic.addMember(L, GetDiffTime);
            LuaStatic.addMember(L, GetDiffStartTime);
            LuaStatic.addMember(L, GetServerDeltaTime);
            LuaStatic.addMember(L, FormatCountDown);
            LuaStatic.addMember(L, FormatCountdownPlus);
            LuaStatic.addMember(L, GetSdkDataField);
			LuaStatic.addMember(L, GetRgbaTextStr);
            LuaStatic.addMember(L, NumberShorthand);
            LuaStatic.addMember(L, GetLocalRegionServerName);
            LuaStatic.addMember(L, GetAllRegionServerName);
            LuaStatic.addMember(L, NavToNPC);
            LuaStatic.addMember(L, GetField);
            LuaStatic.addMember(L, SetField);
            LuaStatic.addMember(L, GetPlayerID);
            LuaStatic.addMember(L, IsSameDay);
            LuaStatic.addMember(L, CheckContent);
            LuaStatic.addMember(L, IsTestMode);
			LuaStatic.addMember(L, GetBattleDataList);
			LuaStatic.addMember(L, GetCurrentBattleData);
			LuaStatic.addMember(L, WatchRecord);
			LuaStatic.addMember(L, ConvertRecord2String);
			LuaStatic.addMember(L, ConvertString2Record);
			LuaStatic.addMember(L, GetFirstCardCSV);
			LuaStatic.addMember(L, SendBattleRecord);
            LuaStatic.addMember(L, MsgBroadcast);
			LuaStatic.addMember(L, BattleDataListRemoveItem);
			LuaStatic.addMember(L, GetDataObject);
			LuaStatic.addMember(L, GetDataDirtyFlag);
			LuaStatic.addMember(L, IncreaseDirtyFlag);
            LuaStatic.addMember(L, GetRegionID);
			LuaStatic.addMember(L, CreateCard);
			LuaStatic.addMember(L, CreateMagicWeapon);
			LuaStatic.addMember(L, DisplayKungfuBattle);
			LuaStatic.addMember(L, DisableScreenWaitForMsg);
			LuaStatic.addMember(L, GetRandomName);
			LuaStatic.addMember(L, ShowKungfuBudui);
			LuaStatic.addMember(L, SetTopTeamChampionData);
			LuaStatic.addMember(L, GetActivityByShowType);
			LuaStatic.addMember(L, ShowRuneLevel);
            LuaStatic.addMember(L, ShowCupTeam);
            LuaStatic.addMember(L, GetSysResProduceHasNotice);
            LuaStatic.addMember(L, GetSysDispatchHasAskOrNotice);
            LuaStatic.addMember(L, GetSysRuneLevelHasNotice);
			LuaStatic.addMember(L, GetDefultAvatar);
			LuaStatic.addMember(L, GetSelfAvatarData);
			LuaStatic.addMember(L, FillSelfAvatar);
			LuaStatic.addMember(L, FillSelfAvatarForPhp);
			LuaStatic.addMember(L, ParseSelfAvatarForPhp);
			LuaStatic.addMember(L, ValidSelfAvatar);
			LuaStatic.addMember(L, IsSpecialRewardType);
			LuaStatic.addMember(L, ReqFriendInfo);
			LuaStatic.addMember(L, GetSystemOpenDesc);
			LuaStatic.addMember(L, SetGeneralTeamInfo);
			LuaStatic.addMember(L, SetGeneralTeamMyPos);
			LuaStatic.addMember(L, DisplayBattle);
			LuaStatic.addMember(L, GetMyFriendList);
			LuaStatic.addMember(L, GetBattlefieldWarriors);
			LuaStatic.addMember(L, GetMaxOpenedIndex);
			LuaStatic.addMember(L, GetLevelStar);
			LuaStatic.addMember(L, GetZhanliTitle);
			LuaStatic.addMember(L, GetNormalTipTextData);
			LuaStatic.addMember(L, GetZhanliLevelTitle);
			LuaStatic.addMember(L, GetMyZhanliLevel);
			LuaStatic.addMember(L, GetMyMaxZhanli);
			LuaStatic.addMember(L, FillResData);

            IntPtr tmpFP1 = Marshal.GetFunctionPointerForDelegate(new PPSG_LogFunction(Log));
		} 
		#endregion
	}
} 
