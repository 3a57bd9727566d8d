/*
 * Default behaviour for a channel SDK wrapper that is also the singleton of its derived type T.
 * Data holds the channel's SdkDataBase and is never assigned here, so a derived class must set it
 * before Version, InitSdk or IsLogined are used. Most members are virtual no-ops or fixed answers
 * for a channel to override. Capability queries such as HasForum or HasObb pair with the action of
 * the same name. PostLogout returns the game to the start scene, and InstallNewGame opens the
 * download URL and quits.
 */
using UnityEngine;
using System.Collections;

public class SdkInterfaceBase<T> : Singleton<T> where T : class, new ()
{
    public string Version
    {
        get
        {
            return Data.Version;
        }
    }
    public SdkDataBase Data { get; protected set; }
    /// <summary>
    /// Cleared by InitSdk; nothing in this class sets it to true.
    /// </summary>
    public bool InSdkView { get; set; }

    /// <summary>
    /// Both type getters return -1 unless overridden.
    /// </summary>
    protected virtual int GetChannelType()
    {
        return -1;
    }

    protected virtual int GetSdkType()
    {
        return -1; // Null
    }

    public virtual bool HasLogout()
    {
        return true;
    }

    public virtual bool HasVideoRecorder()
    {
        return false;
    }

    /// <summary>
    /// Marks the SDK as initialised and reports success. Overrides that call this still need Data
    /// to be set.
    /// </summary>
    public virtual bool InitSdk()
    {
        InSdkView = false;
		
        Data.IsSdkInited = true;

        return true;
    }

    public virtual bool HasLogin()
    {
        return true;
    }

    /// <summary>
    /// Mirrors Data.IsSdkLogined, which ResetAll can also set from the INI.
    /// </summary>
    public virtual bool IsLogined()
    {
        return Data.IsSdkLogined;
    }

    public virtual bool ShowLoginView()
    {
        return false;
    }

    public virtual bool HasPlayerCenterView()
    {
        return true;
    }

    public virtual bool HasLogoutInPlayerCenterView()
    {
        return false;
    }

    public virtual bool ShowPlayerCenterView()
    {
        return false;
    }

    public virtual void EnterGame(int serverId, string playerId, string playerName)
    {
    }

    public virtual void CreateRole(string serverId, string serverName, string playerId, string playerName, string playerLevel)
    {
    }

    // 重载以实现商品订购接口
    public virtual bool OrderGoods(string orderNumber, double priceInPlatformCurrency, string goodsId, int goodsIndex, string goodsName, string playerId)
    {
        // By default no order is placed and false is returned.
        return false;
    }

    // 所有游服都完成下单之后，调用此接口，否则原来检查订单的可用性的方式也可能会检测不真。你可以不实现它，但是何时检测又变为了不可靠。
    public virtual void PostOrder(string orderNumber)
    {
    }

    // 重载以实现论坛接口
    public virtual bool HasForum()
    {
        return false;
    }

    public virtual void ShowForum()
    {
    }

    public virtual void ShowOrHideFloatingIcon(bool visible)
    {
    }
    
    // SDK 从其他地方回到游戏界面的时候会调用此接口
    public virtual void PostResumeGame()
    {
    }

    //
    // 登出 和 退出
    // Begin
    //

    // 重载实现掉SDK登出
    public virtual bool Logout()
    {
        return false;
    }

	/// <summary>
	/// Does nothing while already on the start scene. Otherwise it closes the loading view, stops
	/// the scene music, disconnects, requests the start scene and then clears game data, in that
	/// order.
	/// </summary>
	public virtual void PostLogout()
	{
		// 回到登陆场景
		if(Game.Instance().GetCurScene() != ELevel.LVL_Start)
		{
            MessageHelper.Broadcast(MessageName.MN_DestroyLoading);

            AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
            Game.Instance().Disconnect();

            Game.Instance().LoadScene(ELevel.LVL_Start, true, true, 0);
            Game.Instance().ClearData();
		}
	}

    public  virtual bool SdkHasExit()
    {
        return false;
    }
    // 在调用sdk退出前，游服需要执行的逻辑，如存储数据
    public virtual void PreExit()
    {
    }

    //
    // 登出 和 退出
    // End
    //

    public virtual void InstallNewGame()
    {
        //for those channels hvaing its own upgrading algorithm or mechnism, they should overrides this method
        if (!ShouldUseDefaultUpgradingDialog())
            Debug.LogError("The Channel should not call InstallNewGame function, but it called");
        //for Amazon, you need jump out to amazon's appstore, that not to need max that install apk from our server 
        if (!string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.InstallationDownloadUrl))
        {
            // The error above is only logged, so execution still reaches this point. The URL comes
            // from the SdkInterface singleton's Data, not from this instance.
            Application.OpenURL(Singleton<SdkInterface>.Instance().Data.InstallationDownloadUrl);
            Debug.Log(Singleton<SdkInterface>.Instance().Data.InstallationDownloadUrl);
        }
        else
            Debug.LogError("use our own mechnism of upgrading, however, the downloadUrl is null or empty");
        // Quits whether or not a URL was opened; Unity ignores Application.Quit in the editor.
        Application.Quit();
    }

    // 当该方法的返回值为true的时候, 默认的升级逻辑（如生成一个UpdateObject对象）会被继续执行
    // 通常情况下, 如果channel包含自有的升级机制, 应该将此方法设置为false, 以阻止其后的默认行为
    // 但依旧需要重载此方法，并按照应有的格式，做自身的升级逻辑！
    public virtual bool ShouldUseDefaultUpgradingDialog()
    {
        return true;
    }

    //
    // 副A
    //
    public virtual bool HasDoSomething1()
    {
        return false;
    }

    public virtual void DoSomething1()
    {
    }

    //
    // 副B
    //
    public virtual bool HasDoSomething2()
    {
        return false;
    }

    public virtual void DoSomething2()
    {
    }

    //
    // 副C
    //
    public virtual bool HasDoSomething3()
    {
        return false;
    }

    public virtual void DoSomething3()
    {
    }

    //
    // 副D
    //
    public virtual bool HasDoSomething4()
    {
        return false;
    }

    public virtual void DoSomething4()
    {
    }

    //
    // 副E
    //
    public virtual bool HasDoSomething5()
    {
        return false;
    }

    public virtual void DoSomething5()
    {
    }

    //
    // 副F
    //
    public virtual bool HasDoSomething6()
    {
        return false;
    }

    public virtual void DoSomething6()
    {
    }

    //
    // 显示/隐藏aipai的录像工具栏
    //
    public virtual void ShowAipaiToolbar()
    {
        // Enables the RecNow toolbar before showing it; the hide method below disables it and then
        // hides it.
        RecNow.EnableToolbar();
        RecNow.ShowToolbar();
    }
    public virtual void HideAipaiToolbar()
    {
        RecNow.DisableToolbar();
        RecNow.HideToolbar();
    }

    //
    // 卡卡——检查用户授权状态
    //
    public virtual bool HasKlKakaoCheckUserState()
    {
        return false;
    }

    public virtual void KlKakaoCheckUserState()
    {
    }

    //
    // 卡卡 ——注销
    //
    public virtual bool HasKlKakaoUnRegister()
    {
        return false;
    }

    public virtual void KlKakaoUnRegister()
    {

    }

    //
    // 卡卡——恢复用户信息
    //
    public virtual bool HasKlKakaoRecoveryUserInfo()
    {
        return false;
    }

    public virtual void KlKakaoRecoveryUserInfo()
    {

    }

    //
    // 卡卡——获取好友信息s
    //
    public virtual bool HasKlKakaoGetFriends()
    {
        return false;
    }

    public virtual void KlKakaoGetFriends()
    {

    }

    //
    // 卡卡 —— 通过好友信息列表获取赠送、应答、邀请操作快照s
    //
    public virtual bool HasKlKakaoDoGiftRequestAction(string friendId, int actionTypeCode)
    {
        // Capability checks here take the same arguments as their actions, so an override can
        // answer per friend or per item.
        return false;
    }

    public virtual void KlKakaoDoGiftRequestAction(string friendId, int actionTypeCode)
    {

    }

    //
    // 卡卡 ——对指定好友应答赠送
    //
    public virtual bool HasKlKakaoDoGiftResponseAction(string itemId, string playerId)
    {
        return false;
    }

    public virtual void KlKakaoDoGiftResponseAction(string itemId, string playerId)
    {

    }

    //
    // 卡卡 ——获取赠送、应答、邀请操作快照
    //
    public virtual bool HasKlKakaoGetGiftActions()
    {
        return false;
    }

    public virtual void KlKakaoGetGiftActions()
    {

    }

    //
    // 卡卡 ——单对单邀请注册好友
    //
    public virtual bool HasKlKakaoInviteFriend(string friendId)
    {
        return false;
    }

    public virtual void KlKakaoInviteFriend(string friendId)
    {

    }

    //
    // 卡卡 ——获取用户信息
    //
    public virtual bool HasKlKakaoGetUserInfo()
    {
        return false;
    }

    public virtual void KlKakaoGetUserInfo()
    {

    }

    //
    // 卡卡 ——更新用户信息
    //
    public virtual bool HasKlKakaoUpdateUserInfo(bool canBeSend, bool canBeAsk)
    {
        return false;
    }

    public virtual void KlKakaoUpdateUserInfo(bool canBeSend, bool canBeAsk)
    {

    }

    //
    // 卡卡 ——试玩
    //
    public virtual bool HasKlKakaoTryGame()
    {
        return false;
    }

    public virtual void KlKakaoTryGame()
    {

    }

    //
    // 卡卡 ——发布消息
    //
    public virtual bool HasKlKakaoSendMessage(string friendId, string message, string tempId, byte[] picture, string boostKey, string boostValue)
    {
        return false;
    }

    public virtual void KlKakaoSendMessage(string friendId, string message, string tempId, byte[] picture, string boostKey, string boostValue)
    {
        
    }
    
     //
     //obb
     //
    public virtual bool HasObb()
    {
        return false;    
    }

    //
    // 调用平台扩展方法
    //
    public virtual void CallSdkMethod(SdkExtensionMethod methodName, params object[] args)
    {
    }
    public virtual bool CallSdkMethodReturnBool(SdkExtensionMethod methodName, params object[] args)
    {
        // The defaults that do nothing return false, -1 and an empty string.
        return false;
    }
    public virtual int CallSdkMethodReturnInt(SdkExtensionMethod methodName, params object[] args)
    {
        return -1;
    }
    public virtual string CallSdkMethodReturnString(SdkExtensionMethod methodName, params object[] args)
    {
        return string.Empty;
    }
    public virtual IEnumerator ApplyAward()
    {
        // Yields null once, so a coroutine running this ends after a single frame.
        yield return null;
    }
}
