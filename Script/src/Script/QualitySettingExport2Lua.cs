/*
 * Exposes device, quality, screen-sleep and audio controls as Lua callbacks. Each callback reads
 * its arguments by stack position through the state's ObjectTranslator and calls a Unity setting
 * or a QualityManager or AudioPlayer singleton. It then pushes any result and returns how many
 * values it pushed. In the guarded callbacks, exceptions are caught and handed to throwError
 * instead of escaping into native code. Each class's Reg adds its delegates one by one and is
 * called from LogicExport2Lua.Reg after the "cs" table is created.
 */
using UnityEngine;
using System;
using LuaInterface;
namespace Script
{
    static class QualitySettingExport2Lua
    {
        /// <summary>
        /// MonoPInvokeCallback marks the static method as a LuaCSFunction target, so native Lua
        /// code can call back into it on ahead-of-time compiled platforms.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetGPUName(IntPtr L)
        {
            LuaDLL.lua_pushstring(L, SystemInfo.graphicsDeviceName);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]       
        public static int GetCurrentQualityLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            // The QualityLevel enum is cast to int, so Lua receives a plain number of the kind
            // SetQualityLevel accepts back.
            translator.push(L, (int)Singleton<QualityManager>.Instance().GetQualityLevel());
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]        
        public static int SetQualityLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);

            try
            {
                // Argument 1 must convert to int. The enum cast does not check range, so any
                // integer becomes a QualityLevel value.
                Singleton<QualityManager>.Instance().SetQualityLevel((QualityLevel)translator.getAsType<int>(L, 1));
                return 0;
            }
            catch (Exception e)
            {
                translator.throwError(L, e);
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetPlatform(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            // Pushes the same constant string whatever the device.
            translator.push(L, "Android");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetSleepTimeOut(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            // Screen.sleepTimeout is an int, so Lua gets either a number of seconds or one of
            // Unity's negative SleepTimeout constants.
            translator.push(L, Screen.sleepTimeout);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetEditorQuality(IntPtr L)
        {
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetSleepTimeOut(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);

            try
            {
                int timeOut = translator.getAsType<int>(L, 1);
                // Negative values select Unity's special settings, such as
                // SleepTimeout.NeverSleep; positive values are a timeout in seconds.
                Screen.sleepTimeout = timeOut;
                return 0;
            }
            catch (Exception exp)
            {
                // Uses the shared helper, which gives the same zero-result return as the inline
                // throwError calls elsewhere.
                return LogicExport2Lua.reportException(translator, L, exp);
            }
        }

        public static void Reg(IntPtr L)
        {
            // Called while the "cs" table from LogicExport2Lua.Reg is being set up; each delegate
            // wraps one static callback.
            LuaStatic.addMember(L, new LuaCSFunction(GetCurrentQualityLevel));
            LuaStatic.addMember(L, new LuaCSFunction(SetQualityLevel));
            LuaStatic.addMember(L, new LuaCSFunction(GetGPUName));

            LuaStatic.addMember(L, new LuaCSFunction(GetPlatform));
            LuaStatic.addMember(L, new LuaCSFunction(GetSleepTimeOut));
            LuaStatic.addMember(L, new LuaCSFunction(SetSleepTimeOut));

            LuaStatic.addMember(L, new LuaCSFunction(SetEditorQuality));
        }
    }

    /// <summary>
    /// Most sound callbacks take an integer AUDIO_TYPE as argument 1. LoadSound and ReleaseSound
    /// instead take a path string.
    /// </summary>
    static class SoundExport2Lua
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]   
        public static int PlaySound(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);

            try
            {
                // Arguments are read by position: 1 is the sound type number, 2 the sound name and
                // 3 the loop flag. Any exception from reading them is reported through throwError.
                int soundType = translator.getAsType<int>(L, 1);
                String soundName = translator.getAsType<String>(L, 2);
                bool isLooped = translator.getAsType<bool>(L, 3);
                // Volume is fixed at 1 and the last argument is null, so Lua cannot set either.
                AudioPlayer.Instance().Play((AUDIO_TYPE)soundType, soundName, isLooped, 1f, null);
                return 0;
            }
            catch (Exception e)
            {
                translator.throwError(L, e);
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]   
        public static int SoundIsPalying(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);

            try
            {
                int soundType = translator.getAsType<int>(L, 1);
                bool isPlaying = AudioPlayer.Instance().IsPlaying((AUDIO_TYPE)soundType);

                // The boolean is pushed and 1 is returned, so Lua gets a single true/false result.
                translator.push(L, isPlaying);
                return 1;
            }
            catch (Exception e)
            {
                translator.throwError(L, e);
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]   
        public static int StopSound(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);

            try
            {
                int soundType = translator.getAsType<int>(L, 1);
                // Stop, Pause and Resume receive only the AUDIO_TYPE, never a sound name.
                AudioPlayer.Instance().Stop((AUDIO_TYPE)soundType);
                return 0;
            }
            catch (Exception e)
            {
                translator.throwError(L, e);
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]   
        public static int PauseSound(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);

            try
            {
                int soundType = translator.getAsType<int>(L, 1);
                AudioPlayer.Instance().Pause((AUDIO_TYPE)soundType);
                return 0;
            }
            catch (Exception e)
            {
                translator.throwError(L, e);
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]   
        public static int ResumeSound(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);

            try
            {
                int soundType = translator.getAsType<int>(L, 1);
                AudioPlayer.Instance().Resume((AUDIO_TYPE)soundType);
                return 0;
            }
            catch (Exception e)
            {
                translator.throwError(L, e);
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]   
        public static int LoadSound(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);

            try
            {
                string path = translator.getAsType<string>(L, 1);
                // The path string from argument 1 goes to AudioPlayer; ReleaseSound passes the
                // same kind of path to Release.
                AudioPlayer.Instance().Load(path);
                return 0;
            }
            catch (Exception e)
            {
                translator.throwError(L, e);
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]   
        public static int ReleaseSound(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslator.FromState(L);

            try
            {
                string path = translator.getAsType<string>(L, 1);
                AudioPlayer.Instance().Release(path);
                return 0;
            }
            catch (Exception e)
            {
                translator.throwError(L, e);
                return 0;
            }
        }

        public static void Reg(IntPtr L)
        {
            LuaStatic.addMember(L, new LuaCSFunction(PlaySound));
            LuaStatic.addMember(L, new LuaCSFunction(SoundIsPalying));
            LuaStatic.addMember(L, new LuaCSFunction(StopSound));
            LuaStatic.addMember(L, new LuaCSFunction(PauseSound));
            LuaStatic.addMember(L, new LuaCSFunction(ResumeSound));
            LuaStatic.addMember(L, new LuaCSFunction(LoadSound));
            LuaStatic.addMember(L, new LuaCSFunction(ReleaseSound));
        }
    }
}
