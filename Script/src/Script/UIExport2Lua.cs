/*
 * Exposes UI operations to Lua scripts as static callbacks with the Lua C function signature. A
 * callback reads its arguments by 1-based stack position through the ObjectTranslator tied to the
 * calling Lua state, calls UIManager, the SYSBuzhen family, NGUI components or Unity directly,
 * pushes any results, and returns a result count to Lua. Optional trailing arguments are detected
 * by comparing lua_gettop with their position, so callers may drop a suffix of arguments but never
 * skip one in the middle. Lua functions passed in are wrapped in C# delegates that call back into
 * Lua when the UI event fires. Reg hands the callbacks to a Lua state through LuaStatic.addMember.
 */
namespace Script
{
    using LuaInterface;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Holds no fields, so a call depends only on its Lua arguments and the singletons it reaches;
    /// nothing is remembered between calls except the closures left on UI listeners.
    /// </summary>
    internal static class UIExport2Lua
    {
        /// <summary>
        /// Lua usage: AddClick(gameObject, luaFunction, ...). The attribute marks the method as a
        /// callback entered from native Lua code, which ahead-of-time compiled platforms need in
        /// order to produce a native entry point.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddClick(IntPtr L)
        {
            int num;
            // The translator is looked up from the state pointer on every call, because a static
            // callback receives no other context.
            ObjectTranslator o = ObjectTranslator.FromState(L);
            try
            {
                GameObject go = o.getAsType<GameObject>(L, 1);
                LuaFunction func = o.getAsType<LuaFunction>(L, 2);
                // Whatever popArgs returns for stack position 3 onward is captured by the closure
                // below and reused unchanged on every click, so values read here are fixed at
                // registration time.
                object[] args = LogicExport2Lua.popArgs(L, o, 3);
                // The handler is appended with +=, so handlers already on the listener keep
                // firing; calling AddClick twice on one object makes both Lua functions run for a
                // single click.
                UIEventListener.Get(go).onClick += delegate (GameObject sender) {
                    if ((func != null) && (func.GetHashCode() > 0))
                    {
                        // Extra arguments replace the clicked object: AddClick(go, f, 5, "a")
                        // later calls f(5, "a"), while AddClick(go, f) calls f(go). The sender
                        // parameter is not used; the captured go is passed instead.
                        if ((args != null) && (args.Length > 0))
                        {
                            func.Call(args);
                        }
                        else
                        {
                            func.Call(new object[] { go });
                        }
                    }
                };
                // Zero return values: Lua receives nothing from a successful registration.
                num = 0;
            }
            catch (Exception exception)
            {
                // Only failures while reading arguments or fetching the listener reach this
                // handler; exceptions raised later inside the click handler happen after this
                // method has returned.
                o.throwError(L, exception);
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Lua usage: SetClick(gameObject, luaFunction). Same argument reading as AddClick, but the
        /// handler replaces the listener's whole onClick chain and always calls the Lua function as
        /// f(nil, go).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetClick(IntPtr L)
        {
            int num;
            ObjectTranslator o = ObjectTranslator.FromState(L);
            try
            {
                GameObject go = o.getAsType<GameObject>(L, 1);
                LuaFunction func = o.getAsType<LuaFunction>(L, 2);
                object[] args = LogicExport2Lua.popArgs(L, o, 3);
                // Plain assignment discards every handler previously attached, including ones
                // added through AddClick, so after this call only this closure runs on a click.
                UIEventListener.Get(go).onClick = delegate (GameObject sender) {
                    if ((func != null) && (func.GetHashCode() > 0))
                    {
                        // Lua receives nil first and the captured object second, so the Lua
                        // function must read the object from its second parameter.
                        func.Call(new object[] { null, go });
                    }
                };
                num = 0;
            }
            catch (Exception exception)
            {
                o.throwError(L, exception);
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Lua usage: local child = AddChild(parent, prefab). Instantiation goes through
        /// UIManager.AddChild, and the new object is returned as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddChild(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            GameObject prefab = o.getAsType<GameObject>(L, 2);
            GameObject obj3 = UIManager.AddChild(go, prefab);
            // GetComponent looks only at the new root object, so a UIScript on a child is not
            // found and its Init is not run here.
            UIScript component = obj3.GetComponent<UIScript>();
            if (component != null)
            {
                // Init runs before the object is handed back, so Lua code receiving it sees an
                // already initialised script.
                component.Init();
            }
            o.push(L, obj3);
            return 1;
        }

        /// <summary>
        /// Lua usage: AddCommonWindow1ToPanel(panel, title, size [, onClick [, onClose [, list6 [,
        /// list7 [, list8 [, list9 [, boolList10]]]]]]]). Returns the created UICommoneWindow1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddCommonWindow1ToPanel(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            string title = o.getAsType<string>(L, 2);
            // The integer is cast straight to ECommonWindowSize, so Lua must pass the enum's
            // numeric value.
            int size = o.getAsType<int>(L, 3);
            UICommoneWindow1.OnClickButton onClickButton = null;
            UICommoneWindow1.OnCloseWindow onCloseWindow = null;
            // Each optional argument is gated on the stack height, so passing a close handler at
            // position 5 requires some value at position 4 as well.
            if (LuaDLL.lua_gettop(L) >= 4)
            {
                LuaFunction lfClick = o.getAsType<LuaFunction>(L, 4);
                // The window's selected id is forwarded as the single argument of the Lua click
                // function.
                onClickButton = new UICommoneWindow1.OnClickButton(delegate (int nSelectID) {
                    lfClick.Call(new object[] { nSelectID });
                });
            }
            if (LuaDLL.lua_gettop(L) >= 5)
            {
                LuaFunction lfClose = o.getAsType<LuaFunction>(L, 5);
                onCloseWindow = new UICommoneWindow1.OnCloseWindow(delegate {
                    lfClose.Call(new object[0]);
                });
            }
            // The window is created before the lists are read; where no Lua function was given,
            // the corresponding callback is passed as null.
            UICommoneWindow1 window = Singleton<UIManager>.Instance().AddCommonWindow1ToPanel(go, title, onClickButton, onCloseWindow, (ECommonWindowSize) size);
            List<string> list = null;
            List<string> list2 = null;
            List<string> list3 = null;
            List<string> list4 = null;
            List<bool> list5 = null;
            // Positions 6 to 10 are read as plain objects and converted with as, so any value that
            // is not already a List<string> (or List<bool> at position 10) arrives as null rather
            // than raising an error.
            if (LuaDLL.lua_gettop(L) >= 6)
            {
                list = o.getAsType<object>(L, 6) as List<string>;
            }
            if (LuaDLL.lua_gettop(L) >= 7)
            {
                list2 = o.getAsType<object>(L, 7) as List<string>;
            }
            if (LuaDLL.lua_gettop(L) >= 8)
            {
                list3 = o.getAsType<object>(L, 8) as List<string>;
            }
            if (LuaDLL.lua_gettop(L) >= 9)
            {
                list4 = o.getAsType<object>(L, 9) as List<string>;
            }
            if (LuaDLL.lua_gettop(L) >= 10)
            {
                list5 = o.getAsType<object>(L, 10) as List<bool>;
            }
            // Called even when no list arguments were supplied, in which case all five parameters
            // are null.
            window.SetCommonDataForLua(list, list2, list3, list4, list5);
            o.push(L, window);
            return 1;
        }

        /// <summary>
        /// Lua usage: AddCommonWindow2ToPanel(panel, title, size [, onClose [, onHelp]]). Returns
        /// the created UICommoneWindow2; both Lua callbacks are called with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddCommonWindow2ToPanel(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            string title = o.getAsType<string>(L, 2);
            int size = o.getAsType<int>(L, 3);
            UICommoneWindow2.OnCloseFunc onCloseFunc = null;
            UICommoneWindow2.OnHelpFunc onHelpFunc = null;
            // Same stack-height gating as AddCommonWindow1ToPanel: a help function at position 5
            // needs a value at position 4.
            if (LuaDLL.lua_gettop(L) >= 4)
            {
                LuaFunction lfClose = o.getAsType<LuaFunction>(L, 4);
                onCloseFunc = new UICommoneWindow2.OnCloseFunc(delegate {
                    lfClose.Call(new object[0]);
                });
            }
            if (LuaDLL.lua_gettop(L) >= 5)
            {
                LuaFunction lfHelp = o.getAsType<LuaFunction>(L, 5);
                onHelpFunc = new UICommoneWindow2.OnHelpFunc(delegate {
                    lfHelp.Call(new object[0]);
                });
            }
            // Callbacks that were not supplied are passed as null, and size is cast to
            // ECommonWindowSize unchecked.
            UICommoneWindow2 window = Singleton<UIManager>.Instance().AddCommonWindow2ToPanel(go, title, onCloseFunc, onHelpFunc, (ECommonWindowSize) size);
            o.push(L, window);
            return 1;
        }

        /// <summary>
        /// Lua usage: AddTitleToPanel(panel [, showHead, type1, type2, type3, titleType, titleBtn,
        /// back, itemID, itemNum, srcType]). Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddTitleToPanel(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            bool showHead = false;
            // Defaults used when the matching argument is absent; the three reward types start as
            // RT_Money, RT_Junling and RT_CardSoul.
            ERewardType arg = ERewardType.RT_Money;
            ERewardType type2 = ERewardType.RT_Junling;
            ERewardType type3 = ERewardType.RT_CardSoul;
            int titleType = 0;
            bool tTitleBtn = false;
            bool back = false;
            int itemID = 0;
            int itemNum = 0;
            int srcType = 0;
            // The inner checks all require more than two arguments, so they only run inside this
            // block anyway; any suffix of the ten optional arguments may be left out.
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                showHead = o.getAsType<bool>(L, 2);
                if (LuaDLL.lua_gettop(L) >= 3)
                {
                    // Reward types come from Lua as integers and are cast to ERewardType without
                    // any check.
                    arg = (ERewardType) o.getAsType<int>(L, 3);
                }
                if (LuaDLL.lua_gettop(L) >= 4)
                {
                    type2 = (ERewardType) o.getAsType<int>(L, 4);
                }
                if (LuaDLL.lua_gettop(L) >= 5)
                {
                    type3 = (ERewardType) o.getAsType<int>(L, 5);
                }
                if (LuaDLL.lua_gettop(L) >= 6)
                {
                    titleType = o.getAsType<int>(L, 6);
                }
                if (LuaDLL.lua_gettop(L) >= 7)
                {
                    tTitleBtn = o.getAsType<bool>(L, 7);
                }
                if (LuaDLL.lua_gettop(L) >= 8)
                {
                    back = o.getAsType<bool>(L, 8);
                }
                if (LuaDLL.lua_gettop(L) >= 9)
                {
                    itemID = o.getAsType<int>(L, 9);
                }
                if (LuaDLL.lua_gettop(L) >= 10)
                {
                    itemNum = o.getAsType<int>(L, 10);
                }
                if (LuaDLL.lua_gettop(L) >= 11)
                {
                    srcType = o.getAsType<int>(L, 11);
                }
            }
            // The title is always created with the fixed Money/Junling/CardSoul types, and the
            // Lua-supplied values are applied afterwards. Example: AddTitleToPanel(panel, true)
            // ends in SetTitleType(RT_Money, RT_Junling, RT_CardSoul, 0, false, false, 0, 0, 0).
            UITitle title = Singleton<UIManager>.Instance().AddTitleToPanel(go, showHead, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
            title.SetTitleType(arg, type2, type3, titleType, tTitleBtn, back, itemID, itemNum, srcType);
            // The UITitle is not pushed, so Lua gets no handle to it from this call.
            return 0;
        }

        /// <summary>
        /// Lua usage: local bottom = AddAnchorButtomToPanel(panel [, helpItem]). helpItem defaults
        /// to 0 and is cast to UIHelp.HelpItem.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddAnchorButtomToPanel(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            int helpItem = 0;
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                helpItem = o.getAsType<int>(L, 2);
            }
            UIAnchorButtom anchorButtom = Singleton<UIManager>.Instance().AddAnchorButtomToPanel(go, (UIHelp.HelpItem) helpItem);
            o.push(L, anchorButtom);
            return 1;
        }

        /// <summary>
        /// Lua usage: AddAnchorLeftToPanel(panel [, onClick, items, defaultIndex [, extra]]). The
        /// anchor is created before the optional arguments are examined and is returned in every
        /// case.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddAnchorLeftToPanel(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            UIAnchorLeft anchorLeft = Singleton<UIManager>.Instance().AddAnchorLeftToPanel(go);
            string extra = string.Empty;
            // Tab data is applied only when at least four arguments are present; with two or
            // three, the function and list are ignored and the bare anchor is returned.
            if (LuaDLL.lua_gettop(L) >= 4)
            {
                LuaFunction lfClick = o.getAsType<LuaFunction>(L, 2);
                // items is null unless the value at position 3 is already a List<string>.
                List<string> items = o.getAsType<object>(L, 3) as List<string>;
                int defaultIndex = o.getAsType<int>(L, 4);
                if (LuaDLL.lua_gettop(L) >= 5)
                {
                    extra = o.getAsType<string>(L, 5);
                }
                // The clicked tab index is forwarded as the single argument of the Lua function.
                anchorLeft.SetLeftTabDataForLua(items, new UIAnchorLeft.OnClickItem(delegate (int nIndex) {
                    lfClick.Call(new object[] { nIndex });
                }), defaultIndex, extra);
            }
            o.push(L, anchorLeft);
            return 1;
        }

        /// <summary>
        /// Lua usage: AdjustUIDraggablePanel(panel, grid, number). All three values are passed
        /// straight to UIManager, and no result is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AdjustUIDraggablePanel(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            UIDraggablePanel panel = o.getAsType<UIDraggablePanel>(L, 1);
            UIGrid grid = o.getAsType<UIGrid>(L, 2);
            float num = o.getAsType<float>(L, 3);
            Singleton<UIManager>.Instance().AdjustUIDraggablePanel(panel, grid, num);
            return 0;
        }

        /// <summary>
        /// Lua usage: BindPrompt(go, promptBag [, curDepth, destDepth, value5]). Depth forwarding
        /// is switched on only when all three trailing values exist; with three or four arguments
        /// they are ignored and false, 0, 0, 1 are used.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int BindPrompt(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            bool promptBag = o.getAsType<bool>(L, 2);
            bool forwardDepth = false;
            float curDepth = 0f;
            float destDepth = 0f;
            float num4 = 1f;
            if (LuaDLL.lua_gettop(L) >= 5)
            {
                forwardDepth = true;
                curDepth = o.getAsType<float>(L, 3);
                destDepth = o.getAsType<float>(L, 4);
                num4 = o.getAsType<float>(L, 5);
            }
            UIPromptManager.BindPrompt(go, promptBag, forwardDepth, curDepth, destDepth, num4);
            return 0;
        }

        /// <summary>
        /// Same argument handling as BindPrompt, including the all-or-nothing rule for positions 3
        /// to 5, but forwards to UIPromptManager.BindPromptForAsk.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int BindPromptForAsk(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            bool promptBag = o.getAsType<bool>(L, 2);
            bool forwardDepth = false;
            float curDepth = 0f;
            float destDepth = 0f;
            float num4 = 1f;
            if (LuaDLL.lua_gettop(L) >= 5)
            {
                forwardDepth = true;
                curDepth = o.getAsType<float>(L, 3);
                destDepth = o.getAsType<float>(L, 4);
                num4 = o.getAsType<float>(L, 5);
            }
            UIPromptManager.BindPromptForAsk(go, promptBag, forwardDepth, curDepth, destDepth, num4);
            return 0;
        }

        /// <summary>
        /// Lua usage: BindPromptForButton(go, promptBag [, addPolitical]); addPolitical defaults to
        /// false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int BindPromptForButton(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            bool promptBag = o.getAsType<bool>(L, 2);
            bool addPolitical = false;
            if (LuaDLL.lua_gettop(L) >= 3)
            {
                addPolitical = o.getAsType<bool>(L, 3);
            }
            UIPromptManager.BindPromptForButton(go, promptBag, addPolitical);
            return 0;
        }

        /// <summary>
        /// Lua usage: local clone = CloneUi(parent, prefab [, active]). Unlike AddChild it calls
        /// NGUITools.AddChild directly and does not look for a UIScript to initialise.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CloneUi(IntPtr L)
        {
            object obj2;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                GameObject obj3 = o.getAsType<GameObject>(L, 1);
                GameObject prefab = o.getAsType<GameObject>(L, 2);
                GameObject obj4 = NGUITools.AddChild(obj3, prefab);
                // A null clone returns zero results, which Lua sees as nil.
                if (obj4 == null)
                {
                    return 0;
                }
                // Only an exact count of three arguments reads the active flag; two arguments, or
                // more than three, leave the clone active.
                if (LuaDLL.lua_gettop(L) == 3)
                {
                    obj4.SetActive(o.getAsType<bool>(L, 3));
                }
                else
                {
                    obj4.SetActive(true);
                }
                o.push(L, obj4);
                return 1;
            }
            catch (Exception exception)
            {
                // The value returned by reportException becomes the result count handed back to
                // Lua.
                obj2 = LogicExport2Lua.reportException(ObjectTranslator.FromState(L), L, exception);
            }
            return (int) obj2;
        }

        /// <summary>
        /// Lua usage: CommonWindow1ToPanelRefreshPrompt(window, boolList). prompts is null unless
        /// the second value is already a List&lt;bool&gt;.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CommonWindow1ToPanelRefreshPrompt(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            UICommoneWindow1 window = o.getAsType<UICommoneWindow1>(L, 1);
            List<bool> prompts = o.getAsType<object>(L, 2) as List<bool>;
            window.RefreshPrompt(prompts);
            return 0;
        }

        /// <summary>
        /// Lua usage: EnableClick(go, enabled). Switches every BoxCollider on the object itself;
        /// GetComponents does not search children, so colliders on child objects keep their state.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int EnableClick(IntPtr L)
        {
            int num4;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                GameObject obj2 = o.getAsType<GameObject>(L, 1);
                bool flag = o.getAsType<bool>(L, 2);
                foreach (BoxCollider collider in obj2.GetComponents<BoxCollider>())
                {
                    collider.enabled = flag;
                }
                num4 = 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                translator2.throwError(L, exception);
                num4 = 0;
            }
            return num4;
        }

        /// <summary>
        /// Lua usage: EnterBuzhenScene(battleType [, attackID, returnKungfuUI,
        /// returnCollectionMain, returnPackageMain, partnerInstanceID]). Example:
        /// EnterBuzhenScene(3, 7) forwards (EBattleType)3, 7, false, false, false, 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int EnterBuzhenScene(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int idx = o.getAsType<int>(L, 1);
            int attackID = 0;
            bool returnKungfuUI = false;
            bool returnCollectionMain = false;
            bool returnPackageMain = false;
            int collectionPartnerInstanceID = 0;
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                attackID = o.getAsType<int>(L, 2);
            }
            if (LuaDLL.lua_gettop(L) >= 3)
            {
                returnKungfuUI = o.getAsType<bool>(L, 3);
            }
            if (LuaDLL.lua_gettop(L) >= 4)
            {
                returnCollectionMain = o.getAsType<bool>(L, 4);
            }
            if (LuaDLL.lua_gettop(L) >= 5)
            {
                returnPackageMain = o.getAsType<bool>(L, 5);
            }
            if (LuaDLL.lua_gettop(L) >= 6)
            {
                collectionPartnerInstanceID = o.getAsType<int>(L, 6);
            }
            // idx is cast to EBattleType unchecked; ShowBuzhenSkillConfig calls the same SYSBuzhen
            // method with its own fixed flags.
            Singleton<SYSBuzhen>.Instance().EnterBuzhenScene((EBattleType) idx, attackID, returnKungfuUI, returnCollectionMain, returnPackageMain, collectionPartnerInstanceID);
            return 0;
        }

        /// <summary>
        /// Lua usage: EnterGuild([guildUI]). The guild UI is entered first, and only afterwards is
        /// m_eGuildUI set from the optional argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int EnterGuild(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            Singleton<UIManager>.Instance().EnterGuild();
            int num = -1;
            // Without an argument the field keeps whatever value it already had.
            if (LuaDLL.lua_gettop(L) >= 1)
            {
                num = o.getAsType<int>(L, 1);
                Singleton<SYSGuild>.Instance().m_eGuildUI = (FULLSCREENUI) num;
            }
            return 0;
        }

        /// <summary>
        /// Lua usage: local color = GetPixelByUV(uiTexture, u, v). Samples the widget's main
        /// texture with GetPixelBilinear, whose coordinates are normalised, 0 to 1 across the
        /// texture.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetPixelByUV(IntPtr L)
        {
            int num3;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                UITexture texture = o.getAsType<UITexture>(L, 1);
                float num = o.getAsType<float>(L, 2);
                float num2 = o.getAsType<float>(L, 3);
                // A null widget gives zero results; a main texture that is not a Texture2D leaves
                // mainTexture null and the resulting exception is reported through throwError.
                if (texture != null)
                {
                    Texture2D mainTexture = texture.mainTexture as Texture2D;
                    o.push(L, mainTexture.GetPixelBilinear(num, num2));
                    return 1;
                }
                return 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                translator2.throwError(L, exception);
                num3 = 0;
            }
            return num3;
        }

        /// <summary>
        /// Lua usage: local icon = GetPlayerAvatarIcon(go). Returns whatever UIManager finds for
        /// the object, pushed as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetPlayerAvatarIcon(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            UIPlayerAvatarIcon playerAvatarIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(go);
            o.push(L, playerAvatarIcon);
            return 1;
        }

        /// <summary>
        /// Takes no arguments and returns one value from SYSInfoSystem.GetResItem.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetResItem(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            o.push(L, SYSInfoSystem.Instance().GetResItem());
            return 1;
        }

        /// <summary>
        /// Takes no arguments; pushes UIManager's stack-top UI type as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetStackTopUIType(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            o.push(L, Singleton<UIManager>.Instance().GetStackTopUIType());
            return 1;
        }

        /// <summary>
        /// Takes no arguments; pushes UIManager's top UI as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTopUI(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            o.push(L, Singleton<UIManager>.Instance().GetTopUI());
            return 1;
        }

        /// <summary>
        /// Lua usage: GetUIObject(uiId). The integer is cast to FULLSCREENUI before the lookup, so
        /// Lua passes the enum's numeric value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetUIObject(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            FULLSCREENUI fullscreenui = (FULLSCREENUI) o.getAsType<int>(L, 1);
            o.push(L, Singleton<UIManager>.Instance().GetUIObject(fullscreenui));
            return 1;
        }

        /// <summary>
        /// Lua usage: HideUI(uiId [, instantly]). instantly defaults to true, so the close is
        /// immediate unless Lua passes false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int HideUI(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int idx = o.getAsType<int>(L, 1);
            bool instantly = true;
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                instantly = o.getAsType<bool>(L, 2);
            }
            Singleton<UIManager>.Instance().CloseUI((FULLSCREENUI) idx, instantly);
            return 0;
        }

        /// <summary>
        /// Lua usage: local open = IsScriptUIOpen(uiId [, flag]). flag defaults to false and is
        /// passed to UIManager.IsUIOpen unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int IsScriptUIOpen(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int idx = o.getAsType<int>(L, 1);
            bool flag = false;
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                flag = o.getAsType<bool>(L, 2);
            }
            bool obj = Singleton<UIManager>.Instance().IsUIOpen((FULLSCREENUI) idx, flag);
            o.push(L, obj);
            return 1;
        }

        /// <summary>
        /// Compares numbers, not enum names: if the stack-top type has the value 12,
        /// IsTopUIOpen(12) returns true and any other number false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int IsTopUIOpen(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int num = o.getAsType<int>(L, 1);
            o.push(L, (int) Singleton<UIManager>.Instance().GetStackTopUIType() == num);
            return 1;
        }

        /// <summary>
        /// Lua usage: local go = LoadResources(path). A null load returns zero results, so the Lua
        /// variable ends up nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LoadResources(IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                string path = o.getAsType<string>(L, 1);
                GameObject obj2 = ResourceMgr.LoadResources(path);
                if (obj2 != null)
                {
                    o.push(L, obj2);
                    return 1;
                }
                return 0;
            }
            catch (Exception exception)
            {
                num = LogicExport2Lua.reportException(ObjectTranslator.FromState(L), L, exception);
            }
            return num;
        }

        /// <summary>
        /// Same as LoadResources but loads through ResourceMgr.LoadUIResources.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LoadUIResources(IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                string path = o.getAsType<string>(L, 1);
                GameObject obj2 = ResourceMgr.LoadUIResources(path);
                if (obj2 != null)
                {
                    o.push(L, obj2);
                    return 1;
                }
                return 0;
            }
            catch (Exception exception)
            {
                num = LogicExport2Lua.reportException(ObjectTranslator.FromState(L), L, exception);
            }
            return num;
        }

        /// <summary>
        /// Lua usage: local ok = LoadUITexture(uiTexture, assetName, materialType). The integer at
        /// position 3 is cast to RenderUtility.MATERIALTYPE, and the fixed path is passed as the
        /// last argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LoadUITexture(IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                UITexture go = o.getAsType<UITexture>(L, 1);
                string assetName = o.getAsType<string>(L, 2);
                int index = o.getAsType<int>(L, 3);
                bool b = RenderUtility.LoadUITexture(go, assetName, (RenderUtility.MATERIALTYPE) index, "Common/Bg/Transparent");
                // The boolean is pushed with the raw Lua API instead of the translator; either way
                // it counts as one result.
                LuaDLL.lua_pushboolean(L, b);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LogicExport2Lua.reportException(ObjectTranslator.FromState(L), L, exception);
            }
            return num;
        }

        /// <summary>
        /// Lua usage: local ok = LoadUITextureColored(uiTexture, assetName). Same as LoadUITexture
        /// with the material type fixed to MT_UNLIT_TRANSPARENT_COLORED.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LoadUITextureColored(IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                UITexture go = o.getAsType<UITexture>(L, 1);
                string assetName = o.getAsType<string>(L, 2);
                bool b = RenderUtility.LoadUITexture(go, assetName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                LuaDLL.lua_pushboolean(L, b);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LogicExport2Lua.reportException(ObjectTranslator.FromState(L), L, exception);
            }
            return num;
        }

        /// <summary>
        /// Lua usage: OpenKungfuBuzhen(mode [, firstRows, fightingPoint, defenderName,
        /// defenderLevel]).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int OpenKungfuBuzhen(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int idx = o.getAsType<int>(L, 1);
            // Pending fighting info is stored only when all four trailing values exist, and it is
            // stored before OpenBuzhen runs; with fewer arguments those values are ignored.
            if (LuaDLL.lua_gettop(L) >= 5)
            {
                // kungfuFirstRows is null unless the value at position 2 is already a List<int>.
                List<int> kungfuFirstRows = o.getAsType<object>(L, 2) as List<int>;
                float pendingFightingPoint = o.getAsType<float>(L, 3);
                string arena_defender_name = o.getAsType<string>(L, 4);
                int arena_defender_level = o.getAsType<int>(L, 5);
                Singleton<SYSYanwuBuzhen>.Instance().SetYanwuPendingFightingInfo(kungfuFirstRows, pendingFightingPoint, arena_defender_name, arena_defender_level);
            }
            Singleton<SYSYanwuBuzhen>.Instance().OpenBuzhen((YanwuBuzhenMode) idx);
            return 0;
        }

        /// <summary>
        /// Lua usage: PauseTilte(pause). The UITitle is found by scene search rather than passed
        /// in; FindObjectOfType returns only an active object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PauseTilte(IntPtr L)
        {
            UITitle title = UnityEngine.Object.FindObjectOfType<UITitle>();
            // With no UITitle present, the call returns before reading its argument.
            if (title == null)
            {
                return 0;
            }
            ObjectTranslator o = ObjectTranslator.FromState(L);
            bool pause = o.getAsType<bool>(L, 1);
            title.Pause(pause);
            return 0;
        }

        /// <summary>
        /// Lua usage: SetAlpha(go, alpha). Sets alpha on every UIWidget on the object and its
        /// descendants; GetComponentsInChildren without includeInactive skips inactive objects, so
        /// their widgets keep their alpha.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetAlpha(IntPtr L)
        {
            int num4;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                GameObject obj2 = o.getAsType<GameObject>(L, 1);
                float num = o.getAsType<float>(L, 2);
                if (obj2 == null)
                {
                    return 0;
                }
                foreach (UIWidget widget in obj2.GetComponentsInChildren<UIWidget>())
                {
                    widget.alpha = num;
                }
                return 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                num4 = LogicExport2Lua.reportException(translator2, L, exception);
            }
            return num4;
        }

        /// <summary>
        /// Lua usage: SetAnchorAlign(go, align [, residentCoroutine]). residentCoroutine defaults
        /// to false, and a null object makes the call do nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetAnchorAlign(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject go = o.getAsType<GameObject>(L, 1);
            int arg = o.getAsType<int>(L, 2);
            bool residentCoroutine = false;
            if (LuaDLL.lua_gettop(L) >= 3)
            {
                residentCoroutine = o.getAsType<bool>(L, 3);
            }
            if (go != null)
            {
                SYSInfoSystem.Instance().SetAnchorAlign(go, arg, residentCoroutine);
            }
            return 0;
        }

        /// <summary>
        /// Lua usage: SetArenaBuffData(tableIndex, name, description). All three values are
        /// forwarded to SYSBuzhen unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetArenaBuffData(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int buffeTableIndex = o.getAsType<int>(L, 1);
            string buffName = o.getAsType<string>(L, 2);
            string buffDesc = o.getAsType<string>(L, 3);
            Singleton<SYSBuzhen>.Instance().SetArenaBuffData(buffeTableIndex, buffName, buffDesc);
            return 0;
        }

        /// <summary>
        /// Lua usage: SetBuzhenDataHead(side, datas, preAttrAddition [, zhenfaLevel]). side is cast
        /// to ESide, and zhenfaLevel is -1 when omitted.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetBuzhenDataHead(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            ESide side = (ESide) o.getAsType<int>(L, 1);
            string datas = o.getAsType<string>(L, 2);
            // preAttrAddition is null unless the third value is already a List<int>.
            List<int> preAttrAddition = o.getAsType<object>(L, 3) as List<int>;
            int zhenfaLevel = -1;
            if (LuaDLL.lua_gettop(L) >= 4)
            {
                zhenfaLevel = o.getAsType<int>(L, 4);
            }
            Singleton<SYSBuzhen>.Instance().SetBuzhenDataHead(side, datas, preAttrAddition, zhenfaLevel);
            return 0;
        }

        /// <summary>
        /// Lua usage: SetGray(go, enable). Forwards to UIManager; exceptions go through
        /// reportException, whose value becomes the result count.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetGray(IntPtr L)
        {
            int num2;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                GameObject gameObject = o.getAsType<GameObject>(L, 1);
                bool enable = o.getAsType<bool>(L, 2);
                Singleton<UIManager>.Instance().SetGray(gameObject, enable);
                num2 = 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                num2 = LogicExport2Lua.reportException(translator2, L, exception);
            }
            return num2;
        }

        /// <summary>
        /// Lua usage: SetGridColumn(grid, count). Writes the grid's maxPerLine; the grid itself is
        /// not repositioned here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetGridColumn(IntPtr L)
        {
            int num3;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                UIGrid component = o.getAsType<UIGrid>(L, 1);
                int num = o.getAsType<int>(L, 2);
                component.maxPerLine = num;
                return 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                translator2.throwError(L, exception);
                num3 = 0;
            }
            return num3;
        }

        /// <summary>
        /// Lua usage: SetGridHeight(grid, height). Writes cellHeight only.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetGridHeight(IntPtr L)
        {
            int num3;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                UIGrid component = o.getAsType<UIGrid>(L, 1);
                float num = o.getAsType<float>(L, 2);
                component.cellHeight = num;
                return 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                translator2.throwError(L, exception);
                num3 = 0;
            }
            return num3;
        }

        /// <summary>
        /// Lua usage: SetGridHideInActive(grid, flag). Writes hideInactive only.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetGridHideInActive(IntPtr L)
        {
            int num3;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                UIGrid component = o.getAsType<UIGrid>(L, 1);
                bool flag = o.getAsType<bool>(L, 2);
                component.hideInactive = flag;
                return 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                translator2.throwError(L, exception);
                num3 = 0;
            }
            return num3;
        }

        /// <summary>
        /// Lua usage: SetGridWidth(grid, width). Writes cellWidth only.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetGridWidth(IntPtr L)
        {
            int num3;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                UIGrid component = o.getAsType<UIGrid>(L, 1);
                float num = o.getAsType<float>(L, 2);
                component.cellWidth = num;
                return 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                translator2.throwError(L, exception);
                num3 = 0;
            }
            return num3;
        }

        /// <summary>
        /// Lua usage: SetMatrial(go, resourcePath). Resources.Load yields null for a missing asset,
        /// and as yields null for a non-Material, so in both cases the renderer is left unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetMatrial(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject obj2 = o.getAsType<GameObject>(L, 1);
            string name = o.getAsType<string>(L, 2);
            Material material = Resources.Load(name) as Material;
            if (material != null)
            {
                obj2.renderer.material = material;
            }
            return 0;
        }

        /// <summary>
        /// Lua usage: SetTexPivot(go, pivot). The integer is cast to UIWidget.Pivot; an object
        /// without a UITexture is left untouched.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetTexPivot(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            GameObject obj2 = o.getAsType<GameObject>(L, 1);
            int num = o.getAsType<int>(L, 2);
            UITexture component = obj2.GetComponent<UITexture>();
            if (component != null)
            {
                component.pivot = (UIWidget.Pivot) num;
            }
            return 0;
        }

        /// <summary>
        /// Lua usage: SetText(label, text). A null label is ignored, and the text is written as
        /// given.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetText(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            UILabel gui = o.getAsType<UILabel>(L, 1);
            string str = o.getAsType<string>(L, 2);
            if (gui != null)
            {
                gui.text = str;
            }
            return 0;
        }

        /// <summary>
        /// Lua usage: SetUICameraEnable(enabled). Acts on the UICamera attached to
        /// UICamera.currentCamera; the enabled flag is written only when it differs from the
        /// requested value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetUICameraEnable(IntPtr L)
        {
            int num3;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                bool enabled = o.getAsType<bool>(L, 1);
                if (UICamera.currentCamera != null)
                {
                    UICamera component = UICamera.currentCamera.GetComponent<UICamera>();
                    if ((component != null) && (component.enabled != enabled))
                    {
                        component.enabled = enabled;
                    }
                }
                return 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                translator2.throwError(L, exception);
                num3 = 0;
            }
            return num3;
        }

        /// <summary>
        /// Lua usage: SetUIColor(widget, r, g, b). The three-component Color constructor sets alpha
        /// to 1, so any transparency set earlier on the widget's color is reset.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetUIColor(IntPtr L)
        {
            int num3;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                UIWidget widget = o.getAsType<UIWidget>(L, 1);
                float r = o.getAsType<float>(L, 2);
                float g = o.getAsType<float>(L, 3);
                float b = o.getAsType<float>(L, 4);
                widget.color = new Color(r, g, b);
                return 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                translator2.throwError(L, exception);
                num3 = 0;
            }
            return num3;
        }

        /// <summary>
        /// Lua usage: local shown = SetUIPosFrom3DPos(target, uiObj, heightOffset, bound, zMax).
        /// Places uiObj over a point above target and returns whether the point landed inside the
        /// allowed area.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetUIPosFrom3DPos(IntPtr L)
        {
            int num2;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                GameObject obj3 = o.getAsType<GameObject>(L, 1);
                GameObject uiObj = o.getAsType<GameObject>(L, 2);
                float num = o.getAsType<float>(L, 3);
                float offsetx = o.getAsType<float>(L, 4);
                float zMaxPos = o.getAsType<float>(L, 5);
                // Any missing or disabled camera, a null or inactive target, or a null UI object
                // returns false without moving anything.
                if (((UICamera.currentCamera == null) || !UICamera.currentCamera.enabled) || ((Camera.main == null) || ((obj3 == null) || !obj3.activeSelf)) || (uiObj == null))
                {
                    o.push(L, false);
                    return 1;
                }
                Vector3 position = obj3.transform.position;
                position.y += num;
                // The raised world point goes through the main camera to screen space; the screen
                // z is the distance from that camera, which ScreenToWorldPoint on the UI camera
                // then uses as its depth.
                Vector3 vector2 = Camera.main.WorldToScreenPoint(position);
                // Conversion back uses Game's UiCamera, not UICamera.currentCamera, which was only
                // checked above.
                Vector3 vector3 = Game.Instance().UiCamera.GetComponent<Camera>().ScreenToWorldPoint(vector2);
                bool obj4 = false;
                // Accepted when both x and y lie in [-bound, bound] and z lies in [0, zMax].
                // Example: bound 1.2, point (0.5, -1.3, 3) fails because y < -1.2, so false is
                // returned and uiObj stays where it was.
                if ((((vector3.x > offsetx) || (vector3.y > offsetx)) || ((vector3.x < -offsetx) || (vector3.y < -offsetx))) || ((vector3.z > zMaxPos) || (vector3.z < 0f)))
                {
                    obj4 = false;
                }
                else
                {
                    obj4 = true;
                    // z is fixed at 1 rather than taken from the projected point, so only x and y
                    // follow the target.
                    uiObj.transform.position = new Vector3(vector3.x, vector3.y, 1f);
                }
                o.push(L, obj4);
                return 1;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                translator2.throwError(L, exception);
                num2 = 0;
            }
            return num2;
        }

        /// <summary>
        /// Lua usage: SetUITableRepositionNow(table). Only raises the repositionNow flag; the
        /// actual layout is left to UITable.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetUITableRepositionNow(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            UITable component = o.getAsType<UITable>(L, 1);
            component.repositionNow = true;
            return 0;
        }

        /// <summary>
        /// Lua usage: SetUITexture(uiTexture, texture [, pixelPerfect]). The texture is assigned
        /// only when both values are non-null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetUITexture(IntPtr L)
        {
            int num2;
            try
            {
                ObjectTranslator o = ObjectTranslator.FromState(L);
                UITexture component = o.getAsType<UITexture>(L, 1);
                Texture tex = o.getAsType<Texture>(L, 2);
                if ((component != null) && (tex != null))
                {
                    component.mainTexture = tex;
                    if (LuaDLL.lua_gettop(L) >= 3)
                    {
                        bool flag = o.getAsType<bool>(L, 3);
                        // MakePixelPerfect resizes the widget to the texture's native size, and it
                        // runs only when the third argument is true.
                        if (flag)
                        {
                            component.MakePixelPerfect();
                        }
                    }
                    return 1;
                }
                return 0;
            }
            catch (Exception exception)
            {
                ObjectTranslator translator2 = ObjectTranslator.FromState(L);
                num2 = LogicExport2Lua.reportException(translator2, L, exception);
            }
            return num2;
        }

        /// <summary>
        /// Lua usage: ShowBuzhenSkillConfig(battleType, partnerInstanceID). Calls the same
        /// SYSBuzhen entry as EnterBuzhenScene with attackID 0 and only the returnPackageMain flag
        /// set.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ShowBuzhenSkillConfig(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int idx = o.getAsType<int>(L, 1);
            int param = o.getAsType<int>(L, 2);
            Singleton<SYSBuzhen>.Instance().EnterBuzhenScene((EBattleType) idx, 0, false, false, true, param);
            return 0;
        }

        /// <summary>
        /// Lua usage: ShowGeneralTeamMainUI([index [, defaultIndex [, go]]]). Defaults are 0, 0 and
        /// null, and UIManager's return value is pushed as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ShowGeneralTeamMainUI(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int index = 0;
            int defualtIndex = 0;
            if (LuaDLL.lua_gettop(L) >= 1)
            {
                index = o.getAsType<int>(L, 1);
            }
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                defualtIndex = o.getAsType<int>(L, 2);
            }
            GameObject obj2 = null;
            if (LuaDLL.lua_gettop(L) >= 3)
            {
                obj2 = o.getAsType<GameObject>(L, 3);
            }
            o.push(L, Singleton<UIManager>.Instance().ShowGeneralTeamMainUI(obj2, index, defualtIndex));
            return 1;
        }

        /// <summary>
        /// Lua usage: ShowKungfuCardTip(index). The second parameter to UIManager is always true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ShowKungfuCardTip(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int index = o.getAsType<int>(L, 1);
            Singleton<UIManager>.Instance().ShowKungfuCardTip(index, true);
            return 0;
        }

        /// <summary>
        /// Lua usage: local go, script = ShowScriptUi(uiId [, open [, param [, page]]]). Defaults
        /// are open true, param 0, page 0; the last two ShowUI arguments are always null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ShowScriptUi(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            int idx = o.getAsType<int>(L, 1);
            bool open = true;
            int param = 0;
            int view_to_page = 0;
            if (LuaDLL.lua_gettop(L) >= 2)
            {
                open = o.getAsType<bool>(L, 2);
                if (LuaDLL.lua_gettop(L) >= 3)
                {
                    param = o.getAsType<int>(L, 3);
                }
                if (LuaDLL.lua_gettop(L) >= 4)
                {
                    view_to_page = o.getAsType<int>(L, 4);
                }
            }
            GameObject prefab = Singleton<UIManager>.Instance().ShowUI((FULLSCREENUI) idx, open, param, view_to_page, null, null);
            // The object is pushed first, so it is the first Lua result whether or not a script
            // follows.
            o.push(L, prefab);
            UIScript component = prefab.GetComponent<UIScript>();
            // With a UIScript on the root the call returns two results, otherwise one; the second
            // Lua variable is then nil.
            if (component != null)
            {
                o.push(L, component);
                return 2;
            }
            return 1;
        }

        /// <summary>
        /// Takes no arguments; pushes ShowTeamFightChat's return value as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ShowTeamFightChat(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            o.push(L, Singleton<UIManager>.Instance().ShowTeamFightChat());
            return 1;
        }

        /// <summary>
        /// Lua usage: UICameraUpAddCount(up). true calls AddCount and false calls SubCount on the
        /// UICameraManager singleton, so a true call followed by a false call brings the count back
        /// to where it started.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int UICameraUpAddCount(IntPtr L)
        {
            ObjectTranslator o = ObjectTranslator.FromState(L);
            bool flag = o.getAsType<bool>(L, 1);
            if (flag)
            {
                Singleton<UICameraManager>.Instance().AddCount();
            }
            else
            {
                Singleton<UICameraManager>.Instance().SubCount();
            }
            return 0;
        }

        /// <summary>
        /// Registers the callbacks with the given Lua state by passing each delegate to
        /// LuaStatic.addMember, in the order listed below.
        /// </summary>
        public static void Reg(IntPtr L)
        {
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetClick));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.AddClick));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.EnableClick));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetGray));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetUITexture));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetAlpha));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.GetPixelByUV));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetUIColor));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetGridWidth));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetGridHeight));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetGridColumn));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetGridHideInActive));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetUIPosFrom3DPos));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetUICameraEnable));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.CloneUi));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.AddChild));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.LoadUITexture));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.LoadUITextureColored));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.LoadUIResources));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.LoadResources));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.ShowScriptUi));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.IsScriptUIOpen));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.HideUI));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.AddTitleToPanel));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.AddAnchorButtomToPanel));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.AddAnchorLeftToPanel));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.PauseTilte));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetTexPivot));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetText));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetMatrial));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.ShowBuzhenSkillConfig));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.AddCommonWindow1ToPanel));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.CommonWindow1ToPanelRefreshPrompt));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.AddCommonWindow2ToPanel));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.UICameraUpAddCount));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetAnchorAlign));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.OpenKungfuBuzhen));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.ShowKungfuCardTip));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.EnterBuzhenScene));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetBuzhenDataHead));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.SetArenaBuffData));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.AdjustUIDraggablePanel));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.BindPrompt));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.BindPromptForAsk));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.BindPromptForButton));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.EnterGuild));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.GetPlayerAvatarIcon));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.ShowGeneralTeamMainUI));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.GetResItem));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.GetUIObject));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.IsTopUIOpen));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.ShowTeamFightChat));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.GetTopUI));
            LuaStatic.addMember(L, new LuaCSFunction(UIExport2Lua.GetStackTopUIType));
        }
    }
}
