/*
 * Configures the SDK layer for one Android build: the constructor sets Data, whose command-line
 * flag AssetLoader reads, and each capability query returns a fixed answer. The three actions
 * whose Has method returns true each open a fixed web page in the browser. The fourth action is
 * reported as unavailable even though it is implemented.
 */
using UnityEngine;

public class SdkInterface : AndroidSdkInterfaceBase<SdkInterface>
{
    public SdkInterface()
    {
        Data = new SdkDataBase(SdkSource.SelteNor_Korea_ValsanexAndroid, SdkSource.SelteNor_Korea_ValsanexAndroid, null);
    }

    public override bool HasObb()
    {
        return true;
    }

    public override bool SdkHasExit()
    {
        return false;
    }

    public override bool HasLogout()
    {
        return false;
    }

    public override bool ShouldUseDefaultUpgradingDialog()
    {
        return true;
    }

    public override bool HasDoSomething1()
    {
        return true;
    }

    public override void DoSomething1()
    {
        Application.OpenURL("http://m.gamepublisher.example/terms.kun");
    }

    public override bool HasDoSomething2()
    {
        return true;
    }

    public override void DoSomething2()
    {
        Application.OpenURL("http://m.gamepublisher.example/privacy.kun");
    }

    public override bool HasDoSomething3()
    {
        return true;
    }

    public override void DoSomething3()
    {
        Application.OpenURL("http://community.gamepublisher.example/game");
    }

    public override bool HasDoSomething4()
    {
        return false;
    }

    public override void DoSomething4()
    {
        Application.OpenURL("https://game.gamepublisher.example/");
    }

    #region SelteNor

    public override bool CallSdkMethodReturnBool(SdkExtensionMethod methodName, params object[] args)
    {
        // HasFacebook is the only extension query answered true; every other method name yields
        // false.
        if (methodName == SdkExtensionMethod.HasFacebook)
        {
            return true;
        }

        return false;
    }

    public override void CallSdkMethod(SdkExtensionMethod methodName, params object[] args)
    {
        // Only the two Facebook methods are forwarded by name to _CallSdkApi; args are ignored and
        // other methods do nothing.
        if(methodName == SdkExtensionMethod.FacebookPublishFeed)
        {
            _CallSdkApi("FacebookPublishFeed");
        }
        else if(methodName == SdkExtensionMethod.FacebookSendRequest)
        {
            _CallSdkApi("FacebookSendRequest");
        }
    }
    #endregion
}
