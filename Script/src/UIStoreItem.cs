/*
 * Draws one shop tile in one of three modes (diamond top-up, a resource bought with in-game money,
 * or a cash gift bag) and starts a purchase when the tile is clicked. SetData must run first. It
 * stores the store type and indices, fills labels and textures from the CSV tables and player
 * data, sets the enabled state and lays out the price row. OnClick then opens a confirmation UI
 * for that mode, and its confirm callback is OnSendPayRequest, which sends the matching buy
 * request. Update runs every frame: it refreshes the recharge-back badges when their data changes,
 * and ticks the countdown from EndTime. SetEnable tints the whole tile and gates OnClick.
 */
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

public class UIStoreItem : MonoBehaviour {

    public GameObject m_kObjParent;
    public UITexture m_kTexTitle;
    public GameObject m_kTexExtra;
    public UITextureNumber m_kTextureNumExtra;
    public UITextureNumber m_kTextureNumPrice;
    public UITexture m_kTexCenter;
    public UITexture m_kTexPriceIcon;
    public UITextureNumber m_kTextureNumberTitle;
    public UILabel m_kLabPrice;
    public UITexture m_kTextureRechargeBackFirst;
    public UITexture m_kTextureRechargeBack;
    public UILabel m_kLabLunaCardNotice;
    public GameObject m_kObjTitle;
    public GameObject m_kObjLunaCard;
    public UIGrid m_kGridLuna;
    public GameObject m_kObjPrice;
    public UITexture m_kTexBg;
    public GameObject m_kObjMoney;
    public GameObject m_kObjResource;
    public UILabel m_kLabResName;
    public UILabel m_kLabResNotice;
    public BoxCollider m_kBoxcollider;
    public UILabel m_kLabLunaName;
    public GameObject m_kObjCashGiftBag;
    public UILabel m_kLabGiftName;
    public UILabel m_kLabOriginalPrice;
    public UITexture m_kTexLine;
    public UILabel m_kLabPurchaseLimitation;
    /// <summary>
    /// Server time at which a gift-bag offer ends. SetData resets it to 0, and only the cash gift
    /// bag branch sets it, so 0 means the tile has no deadline.
    /// </summary>
    private ulong EndTime;
    public UILabel m_kLabCountdown;
    public UITexture m_kTexLabelBg;
    public UITexture m_kTexLight;

    /// <summary>
    /// Resource icon, created the first time the resource branch of SetData runs and reused on
    /// later calls.
    /// </summary>
    private UIResIcon m_kResIcon;
    /// <summary>
    /// Resource description built in SetData; the buy tip shows it for resource items.
    /// </summary>
    private ResData m_kResData;
    private EStoreType m_eStoreType;
    /// <summary>
    /// When true, the price icon is hidden in every language layout except Simplified Chinese.
    /// SetData reads it, so SetVieSpFlag must be called before SetData to take effect.
    /// </summary>
    private bool m_bVieSpFlag = false;
    /// <summary>
    /// True for a diamond row flagged as a luna card. While it is set, Update keeps both
    /// recharge-back badges hidden.
    /// </summary>
    private bool m_bIsLunaCard = false;
    /// <summary>
    /// Luna card activity id found in SetData. It is used to match the player's card record and is
    /// passed to RequestBuyLunaCard.
    /// </summary>
    private int m_nLunaActivityID;
    /// <summary>
    /// Starts false, so OnClick ignores clicks until SetEnable(true) is called, which SetData does
    /// in most branches.
    /// </summary>
    private bool m_bEnable;

    /// <summary>
    /// Pool of reward icons for the luna card grid. It only grows; icons beyond the current reward
    /// count are hidden rather than destroyed.
    /// </summary>
    private List<UIResIcon> m_kListIconLuna = new List<UIResIcon>();
    /// <summary>
    /// Data for the gift-bag buy tip. Its kListData points at m_kListCashGiftBagResData, which is
    /// cleared and refilled in place on each SetData.
    /// </summary>
    private TipBuyRewardsData m_kTipCashGiftBagData = new TipBuyRewardsData();
    private List<ResData> m_kListCashGiftBagResData = new List<ResData>();

    /// <summary>
    /// Row id in CSVShopMoney for diamond tiles, or in CSVCashGiftBag for gift bags; -1 until
    /// SetData runs.
    /// </summary>
    public int m_nIndex = -1;
    public int m_nType = -1;
    /// <summary>
    /// Shop item index used only by resource tiles, for lookups in SYSShopSystem.
    /// </summary>
    private int m_nResIndex = -1;
    /// <summary>
    /// Last recharge-back dirty flag seen. It is read once from PlayerData when the component is
    /// created, so Update only reacts to later changes.
    /// </summary>
    public int m_iRechargeDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_RechargeBackAsset);

    private void Update() {
        // A changed dirty flag means the recharge-back data was updated; the badges are rebuilt
        // once and the new flag is stored so this runs only once per change.
        int DirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_RechargeBackAsset);
        if (this.m_iRechargeDirtyFlag != DirtyFlag) {
            // Only plain diamond rows can show recharge-back badges; luna cards, resources and
            // gift bags get both badges forced off.
            if (this.m_eStoreType == EStoreType.EST_Diamond && !this.m_bIsLunaCard) {
                _refreshRechargeBack();
            } else {
                this.m_kTextureRechargeBackFirst.gameObject.SetActive(false);
                this.m_kTextureRechargeBack.gameObject.SetActive(false);
            }

            this.m_iRechargeDirtyFlag = DirtyFlag;
        }
        // Remaining seconds are clamped to 0 once EndTime has passed, because subtracting the
        // larger ulong server time would wrap around. With EndTime 0 the remaining time is always
        // 0.
        string strFormatTime = UT_TimeSystem.GetFormatTime((this.EndTime <= Singleton<UT_TimeSystem>.Instance().GetServerTime()) ? 0 : (this.EndTime - Singleton<UT_TimeSystem>.Instance().GetServerTime()));
        // The formatted time is split on colons, and the code expects three integer fields with
        // hours first.
        string[] timeSplit = strFormatTime.Split(':');
        // For 24 hours or more it shows days and hours: an hours field of 25 gives 25/24 = 1 day
        // and 25%24 = 1 hour. Under a day it shows hours and minutes, and under an hour minutes
        // and seconds.
        if (int.Parse(timeSplit[0]) >= 24) {
            m_kLabCountdown.text = (int.Parse(timeSplit[0]) / 24).ToString() + ConstString.UI_Day + (int.Parse(timeSplit[0]) % 24).ToString() + ConstString.UI_Hour;
        } else if (int.Parse(timeSplit[0]) > 0) {
            m_kLabCountdown.text = int.Parse(timeSplit[0]).ToString() + ConstString.UI_Hour + int.Parse(timeSplit[1]).ToString() + ConstString.UI_Minute;
        } else {
            m_kLabCountdown.text = int.Parse(timeSplit[1]).ToString() + ConstString.UI_Minute + int.Parse(timeSplit[2]).ToString() + ConstString.UI_Second;
        }
        // The tile is grayed only when the countdown reaches zero and a deadline exists. The
        // EndTime check keeps tiles with no deadline, whose remaining time is always 0, from being
        // disabled every frame.
        if (int.Parse(timeSplit[0]) == 0 && int.Parse(timeSplit[1]) == 0 && int.Parse(timeSplit[2]) == 0 && this.EndTime != 0) {
            SetEnable(false);
        }
    }

    /// <summary>
    /// Stores the flag that OnClick checks and tints every UILabel, UISprite and UITexture under
    /// the tile, including inactive ones, white when enabled and gray when not. Any color set on
    /// those widgets before this call is replaced, which is why SetData sets m_kTexLine's red after
    /// calling it.
    /// </summary>
    public void SetEnable(bool bEnable) {
        Color WhiteColor = Color.white;
        Color GrayColor = Color.gray;
        this.m_bEnable = bEnable;
        Color useColor;
        if (this.m_bEnable) {
            useColor = WhiteColor;
        } else {
            useColor = GrayColor;
        }

        foreach (UILabel label in this.gameObject.GetComponentsInChildren<UILabel>(true)) {
            label.color = useColor;
        }
        foreach (UISprite temp in this.gameObject.GetComponentsInChildren<UISprite>(true)) {
            temp.color = useColor;
        }
        foreach (UITexture Texture in this.gameObject.GetComponentsInChildren<UITexture>(true)) {
            Texture.color = useColor;
        }
        // The title number is tinted through its own SetColor in addition to the loops above.
        m_kTextureNumberTitle.SetColor(useColor);
    }

    void OnClick() {
        // Disabled tiles (sold out, expired or over their limit) ignore clicks.
        if (!m_bEnable) {
            return;
        }

        // Resource tiles look up their shop row again by m_nResIndex. A missing row ends the click
        // silently.
        if (m_eStoreType == EStoreType.EST_Resource) {
            CSVShop.Item kItem = Singleton<SYSShopSystem>.Instance().GetCSVShopItemByIndex(m_nResIndex);
            if (kItem == null) {
                return;
            }
            // Items with a never-refreshing purchase count open the multi-quantity buy window
            // instead of a simple tip.
            if (kItem.nDaily == (int)ShopItemPurchaseCountRefreshType.PPT_Forever) {
                GameObject kObjBuyConfirm = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BuyPluralGoods, false);
                // The buy window is placed at the parent's position moved 1 unit toward the camera
                // on z, so it draws in front of the shop.
                kObjBuyConfirm.transform.localPosition = m_kObjParent.transform.localPosition + new Vector3(0, 0, -1.0f);
                UIBuyPluralGoods BuyPluralGoods = kObjBuyConfirm.GetComponent<UIBuyPluralGoods>();
                // The item's reward type, subtype and price are handed over, with money as the
                // currency.
                BuyPluralGoods.SetData((ERewardType)kItem.nType, kItem.nSubType, LSConstValue.NUM_ZERO, LSConstValue.NUM_ZERO, kItem.nPrice, ERewardType.RT_Money);
            } else {
                // ShowTip can return null; in that case nothing is shown and no purchase starts.
                GameObject kObjTip = Singleton<UIManager>.Instance().ShowTip();
                if (kObjTip == null) {
                    return;
                }
                UITip BuyTip = kObjTip.GetComponent<UITip>();
                if (m_eStoreType == EStoreType.EST_Resource) {
                    BuyTip.SetBuyGoodsTip(m_kResData, OnSendPayRequest);
                } else {
                    BuyTip.SetBuyRewardsTip(m_kTipCashGiftBagData, OnSendPayRequest);
                }
            }
        } else if (m_eStoreType == EStoreType.EST_CashGiftBag) {
            // Gift bags show a rewards tip built from the title and reward list that SetData
            // filled. Confirming it calls OnSendPayRequest.
            GameObject kObjTip = Singleton<UIManager>.Instance().ShowTip();
            if (kObjTip == null) {
                return;
            }
            UITip BuyTip = kObjTip.GetComponent<UITip>();
            if (m_eStoreType == EStoreType.EST_Resource) {
                BuyTip.SetBuyGoodsTip(m_kResData, OnSendPayRequest);
            } else {
                BuyTip.SetBuyRewardsTip(m_kTipCashGiftBagData, OnSendPayRequest);
            }
        } else {
            // Diamond tiles close any confirm dialog already open, then show a new one. Its
            // confirm event goes to OnSendPayRequest and its cancel event closes it.
            Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
            GameObject kObjAskUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Store_Comfirm);
            kObjAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnSendPayRequest;
            kObjAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
    }

    private void OnCloseAskUI() {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// Sends the purchase that matches the tile's mode. It runs only as the confirm callback of the
    /// UI opened in OnClick.
    /// </summary>
    private void OnSendPayRequest() {
        if (m_eStoreType == EStoreType.EST_Resource) {
            // A count of 1 makes OnBuyResources send the request without a quantity entry.
            OnBuyResources(1);
        } else if (m_eStoreType == EStoreType.EST_CashGiftBag) {
            // The gift bag row is checked again, so a row that no longer exists sends nothing.
            CSVCashGiftBag.Item kItem = CSVCashGiftBag.Instance().GetItem(m_nIndex);
            if (kItem == null) {
                return;
            }
            // Blocks the screen until the money-buy response or the gift-bag received event
            // arrives, then sends a request for one bag.
            Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsgOrEvent((int)ProtocolType.CS_RES_BUY_MONEY, GameEvent.Ev_RecvBuyCashGiftBag);
            Singleton<SYSShopSystem>.Instance().SendBuyCashGiftBagReq(m_nIndex, 1, "CashGiftBag");
        } else if (m_eStoreType == EStoreType.EST_Diamond) {
            CSVShopMoney.Item kShopItem = CSVShopMoney.Instance().GetItem(m_nIndex);
            if (kShopItem == null) {
                return;
            }
            // Luna cards are bought through the luna card activity object, looked up by activity
            // type. The id stored in SetData, not the one looked up here, is passed as the first
            // argument.
            if (kShopItem.iIsLunaCard == (int)YesNo.YN_Yes) {
                int lunaCardActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_LunaCard);
                SYSActivityLunaCard kLunaCardActivity = (SYSActivityLunaCard)Singleton<SYSActivitySystem>.Instance().GetAcivity(lunaCardActivityID);
                kLunaCardActivity.RequestBuyLunaCard(m_nLunaActivityID, m_nIndex);
            } else {
                // Plain diamond purchases block the screen until the money-buy response arrives.
                Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_RES_BUY_MONEY);
                // For the four listed channel types, the request carries the fixed index 9999 in
                // place of m_nIndex.
                if (Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_English_ThirdParty
                    || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_English_GooglePlay
                    || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_Thailand_GooglePlay
                    || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_Thailand_ThirdParty) {
                    Singleton<SYSShopSystem>.Instance().SendBuyMoneyReq(9999, 1, " ");
                } else {
                    Singleton<SYSShopSystem>.Instance().SendBuyMoneyReq(m_nIndex, 1, " ");
                }
            }
        }
    }

    /// <summary>
    /// Both badges are hidden first, so with no recharge-back data or no open activity they stay
    /// hidden. The first-recharge badge takes priority. It shows when its activity exists and is
    /// open and the player has not recharged yet. Otherwise the normal activity, if open, decides
    /// from this tile's m_nIndex.
    /// </summary>
    public void _refreshRechargeBack() {
        this.m_kTextureRechargeBackFirst.gameObject.SetActive(false);
        this.m_kTextureRechargeBack.gameObject.SetActive(false);
        SCRechargeBackAsset rechargeBackData = PlayerData.Instance().GetDataObject<SCRechargeBackAsset>(DataTypeIndex.DTI_RechargeBackAsset);
        if (rechargeBackData == null) {
            return;
        }

        SYSAcivityBase actFirstRechargeBack = Singleton<SYSActivitySystem>.Instance().GetAcivity(rechargeBackData.iFirstActivityID);
        if (actFirstRechargeBack != null && !rechargeBackData.bRecharged && actFirstRechargeBack.IsOpen()) {
            this.m_kTextureRechargeBackFirst.gameObject.SetActive(true);
        } else {
            SYSActivityNormalRechargeBack kNormalActivity = (SYSActivityNormalRechargeBack)Singleton<SYSActivitySystem>.Instance().GetAcivity(rechargeBackData.iAcitivityID);
            if (kNormalActivity != null && kNormalActivity.IsOpen()) {
                this.m_kTextureRechargeBack.gameObject.SetActive(kNormalActivity.CanRechargeBack(m_nIndex));
            }
        }
    }

    /// <summary>
    /// Must be set before SetData, which reads it when laying out the price icon.
    /// </summary>
    public void SetVieSpFlag(bool flag) {
        m_bVieSpFlag = flag;
    }

    /// <summary>
    /// Fills the tile for one mode. Each branch collects the title count, the title and price
    /// textures and the price values into the locals below. The shared tail after the branches then
    /// positions the collider, the center texture and the price row according to the SDK language.
    /// A missing CSV row returns early from a branch, which skips the shared tail.
    /// </summary>
    public void SetData(EStoreType eType, int nIndex, int nItemIndex) {
        m_eStoreType = eType;
        m_nIndex = nIndex;
        m_nResIndex = nItemIndex;
        // Cleared on every call because tiles are reused, so a tile that once held a timed gift
        // bag does not keep counting down.
        EndTime = 0;
        m_kTextureRechargeBackFirst.gameObject.SetActive(false);
        m_kTextureRechargeBack.gameObject.SetActive(false);
        // An empty strTitlePath means no center picture; the shared tail hides m_kTexCenter in
        // that case.
        string strTitlePath = string.Empty;
        string strPriceIcon = string.Empty;
        int nCountTitler = 0;
        string strRealMoneyTex = string.Empty;
        string strPrice = string.Empty;
        int balanceValue = 0;
        float relativeValue = 0;
        string bgPath = "Common/Bg/bg_Shop2_Tex";
        m_kLabLunaCardNotice.text = string.Empty;
        // Shared visibility is reset here because a reused tile may still show another mode's
        // objects.
        m_kObjTitle.SetActive(true);
        m_kObjLunaCard.SetActive(false);
        m_kObjCashGiftBag.SetActive(false);
        m_kObjPrice.SetActive(true);
        this.gameObject.SetActive(true);
        m_bIsLunaCard = false;
        if (m_eStoreType == EStoreType.EST_Diamond) {
            m_kObjTitle.SetActive(true);
            CSVShopMoney.Item kItem = CSVShopMoney.Instance().GetItem(m_nIndex);
            if (kItem == null) {
                Debug.LogError("Error Index : " + m_nIndex);
                return;
            }
            strTitlePath = kItem.sCenterIcon;
            strPriceIcon = Singleton<SYSInfoSystem>.Instance().GetResourceTextureName(ERewardType.RT_Money, LSConstValue.NUM_ZERO, -1, 0);
            // The title shows the base amount without the bonus. For example, nMoneyValue 330 with
            // nExtraMoney 30 shows 300, and the bonus badge shows 30.
            nCountTitler = kItem.nMoneyValue - kItem.nExtraMoney;
            m_kTextureNumberTitle.SetNumber(nCountTitler, -0.24f);
            // Diamond tiles are always clickable; only luna card state changes their price
            // display.
            SetEnable(true);
            strRealMoneyTex = Singleton<SYSShopSystem>.Instance().GetRealMoneyTex();

            strPrice = kItem.sPriceIcon;
            balanceValue = (int)kItem.fActualPrice;
            relativeValue = kItem.fActualPrice;
            if (kItem.nExtraMoney != 0) {
                m_kTexExtra.gameObject.SetActive(true);
                m_kTextureNumExtra.SetNumber(kItem.nExtraMoney, -0.15f);
                // The bonus badge moves right by 14 units for each digit fewer than five. A
                // 2-digit bonus gives (5-2)*14 = 42, and a 5-digit bonus gives 0.
                int chNumCountExtra = kItem.nExtraMoney.ToString().Length;
                float fltRestoreExtra = (5 - chNumCountExtra) * 14.0f;
                m_kTexExtra.transform.localPosition = new Vector3(fltRestoreExtra, this.m_kTexExtra.transform.localPosition.y, this.m_kTexExtra.transform.localPosition.z);
            } else {
                m_kTexExtra.gameObject.SetActive(false);
            }
            if (kItem.iIsLunaCard == (int)YesNo.YN_Yes) {
                m_bIsLunaCard = true;
                // If the luna card activity has no CSV row, the whole tile is hidden below.
                m_nLunaActivityID = Singleton<SYSActivitySystem>.Instance().GetLunaCardActivityID(kItem.id);
                CSVActivity.Item activityItem = CSVActivity.Instance().GetItem(m_nLunaActivityID);
                if (activityItem != null) {
                    m_kObjTitle.SetActive(false);
                    m_kObjLunaCard.SetActive(true);
                    m_kLabLunaName.text = kItem.sGoodsName;
                    // nParam2 of the activity row is used as a reward id and expanded into reward
                    // entries for the grid; the activity also supplies the background picture.
                    int _rewardId = activityItem.nParam2;
                    bgPath = activityItem.strGBBasePic;
                    List<ResData> listResData = SYSInfoSystem.Instance().FillMailAttachment(_rewardId);

                    // Adds just enough pooled icons to cover the reward list. Each new icon is
                    // parented to the grid at 0.6 scale.
                    if (m_kListIconLuna.Count < listResData.Count) {
                        for (int i = 0, imax = listResData.Count - m_kListIconLuna.Count; i < imax; ++i) {
                            UIResIcon _icon = SYSInfoSystem.Instance().GetResIcon();
                            _icon.transform.parent = m_kGridLuna.gameObject.transform;
                            _icon.transform.localPosition = Vector3.zero;
                            _icon.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
                            m_kListIconLuna.Add(_icon);
                        }
                    }

                    // Icons past the reward count are hidden; the rest receive their reward data
                    // in list order.
                    for (int i = 0; i < m_kListIconLuna.Count; ++i) {
                        if (i >= listResData.Count) {
                            m_kListIconLuna[i].gameObject.SetActive(false);
                        } else {
                            m_kListIconLuna[i].SetResData(listResData[i]);
                        }
                    }
                    // Asks the grid to lay out its children again after the icons change.
                    m_kGridLuna.repositionNow = true;

                    strPrice = kItem.sPriceIcon;
                    balanceValue = (int)kItem.fActualPrice;

                    SCLunaCardData kLunaCard = null;
                    relativeValue = kItem.fActualPrice;
                    SCLunaCardAsset asset = PlayerData.Instance().GetDataObject<SCLunaCardAsset>(DataTypeIndex.DTI_LunaCardAsset);
                    if (asset != null) {
                        // Finds the player's card record whose activity id matches. With no match,
                        // the notice stays empty and the price stays visible.
                        foreach (SCLunaCardData data in asset.kLunaCardDatas) {
                            if (m_nLunaActivityID == data.iActivityID) {
                                kLunaCard = data;
                                break;
                            }
                        }

                        if (kLunaCard != null) {
                            int iDateCountLeft = 0;
                            if (kLunaCard.bPaid) {
                                // Days left use integer division, so a card ending 3 days and 5
                                // hours from now shows 3. A card already paid for hides the price
                                // row.
                                iDateCountLeft = (int)(kLunaCard.iCDEndTime - (long)Singleton<UT_TimeSystem>.Instance().GetServerTime()) / (24 * 3600);
                                m_kLabLunaCardNotice.text = string.Format(ConstString.UI_ActivityNotice03, iDateCountLeft);
                                m_kObjPrice.SetActive(false);
                            } else {
                                m_kLabLunaCardNotice.text = string.Empty;
                                m_kObjPrice.SetActive(true);
                            }
                        }
                    }
                } else {
                    this.gameObject.SetActive(false);
                }
            } else {
                m_bIsLunaCard = false;
                // Ordinary diamond rows get their recharge-back badges checked right away instead
                // of waiting for the dirty flag in Update.
                _refreshRechargeBack();
            }
            // The literal strings "null" and "NULL" in the CSV mean no picture, just like an empty
            // path.
            if (strTitlePath != string.Empty && strTitlePath != "null" && strTitlePath != "NULL") {
                RenderUtility.LoadUITexture(this.m_kTexCenter, strTitlePath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                m_kTexCenter.transform.localPosition = new Vector3(this.m_kTexCenter.transform.localPosition.x, 30, this.m_kTexCenter.transform.localPosition.z);
                m_kTexCenter.transform.localScale = new Vector3(207, 207, 1);
            }
            // m_kTexTitle receives the money resource icon, and m_kTexBg receives either the
            // default background or the luna card's.
            RenderUtility.LoadUITexture(this.m_kTexTitle, strPriceIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            RenderUtility.LoadUITexture(this.m_kTexBg, bgPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexBg.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            m_kTexBg.MakePixelPerfect();
            m_kObjMoney.SetActive(true);
            m_kObjResource.SetActive(false);
            // Each mode sets its own price-row position: -155 here, -85 for resources and -180 for
            // gift bags.
            m_kObjPrice.transform.localPosition = new Vector3(0, -155, 0);
            m_kTextureNumPrice.transform.localPosition = new Vector3(20, m_kTextureNumPrice.transform.localPosition.y, m_kTextureNumPrice.transform.localPosition.z);
        } else if (m_eStoreType == EStoreType.EST_Resource) {
            m_kObjTitle.SetActive(true);
            m_kTexExtra.gameObject.SetActive(false);
            // A missing shop row returns before any layout, which also skips the shared tail.
            CSVShop.Item kResItem = Singleton<SYSShopSystem>.Instance().GetCSVShopItemByIndex(m_nResIndex);
            if (kResItem == null) {
                return;
            }
            nCountTitler = kResItem.nCount;
            // Resources are priced in in-game money, so the price icon is the money texture and
            // strPrice is the numeric price.
            strRealMoneyTex = Singleton<SYSInfoSystem>.Instance().GetResourceTextureName(ERewardType.RT_Money, LSConstValue.NUM_ZERO, -1, 0);
            strPrice = kResItem.nPrice.ToString();
            balanceValue = kResItem.nPrice;
            // The resource icon is created and parented only once; later calls only update its
            // data.
            if (m_kResIcon == null) {
                m_kResIcon = SYSInfoSystem.Instance().GetResIcon();
                m_kResIcon.transform.parent = m_kObjResource.transform;
                m_kResIcon.transform.localScale = new Vector3(1, 1, 1);
                m_kResIcon.transform.localPosition = new Vector3(0, 45f, 0);
            }
            m_kResData = Singleton<SYSInfoSystem>.Instance().SetNewResData((ERewardType)kResItem.nType, kResItem.nSubType, LSConstValue.NUM_ZERO, kResItem.nCount);
            m_kResIcon.SetResData(m_kResData);
            m_kLabResName.text = m_kResData.resIconData.strName;
            RenderUtility.LoadUITexture(m_kTexBg, "Common/Bg/bg_Shop1_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexBg.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            m_kTexBg.MakePixelPerfect();

            // Total and current purchase counts and availability come from the shop system and
            // feed the notice text below.
            int allCount = Singleton<SYSShopSystem>.Instance().GetCSVShopItemCountByIndex(m_nResIndex);
            int currentCount = Singleton<SYSShopSystem>.Instance().GetCurCSVShopItemByIndex(m_nResIndex);
            string strNotice = string.Empty;
            bool bCanUsed = Singleton<SYSShopSystem>.Instance().GetGoodsStateByType(m_nResIndex);
            // For refresh types Today and Daily, "current/total" is shown and the tile is enabled
            // according to availability. Forever items are always enabled and show a fixed notice.
            // Any other value leaves the notice empty and does not call SetEnable.
            switch (kResItem.nDaily) {
            case (int)ShopItemPurchaseCountRefreshType.PPT_Today:
                strNotice = string.Format(ConstString.UI_Title_Store06, currentCount, allCount);
                SetEnable(bCanUsed);
                break;
            case (int)ShopItemPurchaseCountRefreshType.PPT_Daily:
                strNotice = string.Format(ConstString.UI_Title_Store05, currentCount, allCount);
                SetEnable(bCanUsed);
                break;
            case (int)ShopItemPurchaseCountRefreshType.PPT_Forever:
                strNotice = ConstString.UI_Store_Notice02;
                bCanUsed = true;
                SetEnable(bCanUsed);
                break;
            }
            // A usable item's notice is wrapped in an NGUI color tag; an unusable one is shown
            // plain.
            m_kLabResNotice.text = (bCanUsed == false ? strNotice : "[fedc6f]" + strNotice + "[-]");
            m_kObjMoney.SetActive(false);
            m_kObjResource.SetActive(true);
            m_kObjPrice.transform.localPosition = new Vector3(0, -85f, 0);
            m_kTextureNumPrice.transform.localPosition = new Vector3(-10, m_kTextureNumPrice.transform.localPosition.y, m_kTextureNumPrice.transform.localPosition.z);

        } else if (m_eStoreType == EStoreType.EST_CashGiftBag) {
            CSVCashGiftBag.Item kItem = CSVCashGiftBag.Instance().GetItem(m_nIndex);
            if (kItem == null) {
                Debug.LogError("Error Index : " + m_nIndex);
                return;
            }
            SetEnable(true);
            // The light texture is shown only when nLight is exactly 1.
            if (kItem.nLight == 1) {
                m_kTexLight.gameObject.SetActive(true);
            } else {
                m_kTexLight.gameObject.SetActive(false);
            }

            m_kObjTitle.SetActive(false);
            m_kTexExtra.gameObject.SetActive(false);
            m_kObjCashGiftBag.SetActive(true);
            m_kObjMoney.SetActive(true);
            m_kObjResource.SetActive(false);
            m_kLabGiftName.text = kItem.sUIGiftName;
            // Equipment-treasure bags put the name near the top with an outline, and other types
            // put it lower with a black shadow.
            if (kItem.nGiftType != (int)CashGiftBagTypePool.CGT_EquipTreasure) {
                m_kLabGiftName.transform.localPosition = new Vector3(0.0f, (float)-38.8, m_kLabGiftName.transform.localPosition.z);
                m_kLabGiftName.transform.localScale = new Vector3(26.0f, 26.0f, 26.0f);
                m_kLabGiftName.effectStyle = UILabel.Effect.Shadow;
                m_kLabGiftName.effectColor = new Color(0, 0, 0);
            } else {
                m_kLabGiftName.transform.localPosition = new Vector3(-3.0f, 81.0f, m_kLabGiftName.transform.localPosition.z);
                m_kLabGiftName.transform.localScale = new Vector3(27.0f, 27.0f, 27.0f);
                m_kLabGiftName.effectStyle = UILabel.Effect.Outline;
                m_kLabGiftName.effectColor = new Color(0.29411766f, 0.20784314f, 0.15294118f);
            }

            CashGiftBagItem kGiftItem = Singleton<SYSShopSystem>.Instance().GetGiftBagItemByIndex(m_nIndex);
            // A finishTime of -1 means no deadline: the countdown and its backing are hidden and
            // EndTime stays 0.
            if (kGiftItem.finishTime != -1) {
                this.m_kLabCountdown.gameObject.SetActive(true);
                this.m_kTexLabelBg.gameObject.SetActive(true);
                // finishTime is stored as server time for the countdown in Update.
                EndTime = (ulong)kGiftItem.finishTime;
            } else {
                this.m_kLabCountdown.gameObject.SetActive(false);
                this.m_kTexLabelBg.gameObject.SetActive(false);
            }

            // The limit text is set only for Today and Daily refresh types; otherwise the label
            // keeps its earlier text.
            int currentCount = kGiftItem.buyCount;
            int allCount = kItem.nLimitedGiftBuyCount;
            if (kItem.nRefreshType == (int)ShopItemPurchaseCountRefreshType.PPT_Today) {
                m_kLabPurchaseLimitation.text = string.Format(ConstString.UI_Title_Store06, currentCount, allCount);
            } else if (kItem.nRefreshType == (int)ShopItemPurchaseCountRefreshType.PPT_Daily) {
                m_kLabPurchaseLimitation.text = string.Format(ConstString.UI_Title_Store05, currentCount, allCount);
            }
            m_kLabPurchaseLimitation.GetComponent<UILabel>().color = new Color(67, 51, 16);

            // Enabled while purchases remain. For example, 2 bought of a limit of 3 is enabled,
            // and 3 of 3 is grayed.
            SetEnable(kGiftItem.buyCount < kItem.nLimitedGiftBuyCount);

            Dictionary<int, int> cashGiftBagIdToShopMoneyIdMap = new Dictionary<int, int>();
            cashGiftBagIdToShopMoneyIdMap = Singleton<SYSShopSystem>.Instance().GetCashGiftBagIdToShopMoneyIdMap();
            // The gift bag's price comes from a linked shop-money row. When the map has no entry,
            // -1 is looked up, and if no row is found the method stops with a debug message.
            int shopMoneyId = cashGiftBagIdToShopMoneyIdMap.ContainsKey(m_nIndex) ? cashGiftBagIdToShopMoneyIdMap[m_nIndex] : -1;
            CSVShopMoney.Item kShopMoneyItem = CSVShopMoney.Instance().GetItem(shopMoneyId);
            if (kShopMoneyItem == null) {
                SYSInfoSystem.Instance().ShowDebugInfo("m_nIndex " + m_nIndex + "not exist!!");
                return;
            }

            strRealMoneyTex = Singleton<SYSShopSystem>.Instance().GetRealMoneyTex();

            // The price shown is the shop-money row's RMB value. The CSV original price goes into
            // a separate label, and its line is colored red after SetEnable so the red is not
            // replaced.
            balanceValue = kShopMoneyItem.nRMBValue;

            this.m_kLabOriginalPrice.text = ConstString.UI_Original_Price + ConstString.UI_Currency + kItem.fOriginalPrice.ToString();
            this.m_kTexLine.color = Color.red;

            m_kTipCashGiftBagData.strTitle = kItem.sGiftName;
            // The list is refilled in place because m_kTipCashGiftBagData.kListData refers to this
            // same list object.
            m_kListCashGiftBagResData.Clear();
            List<ResData> kResList = Singleton<SYSShopSystem>.Instance().GetGiftRewardList(kItem);
            for (int i = 0; i < kResList.Count; i++) {
                m_kListCashGiftBagResData.Add(kResList[i]);
            }
            m_kTipCashGiftBagData.kListData = m_kListCashGiftBagResData;

            RenderUtility.LoadUITexture(m_kTexBg, kItem.sTexGiftBackground, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexBg.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            m_kTexBg.MakePixelPerfect();

            strTitlePath = kItem.sTexGiftPicture;
            if (strTitlePath != string.Empty && strTitlePath != "null" && strTitlePath != "NULL") {
                RenderUtility.LoadUITexture(this.m_kTexCenter, strTitlePath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                // New-monster bags use a fixed 180 scale for the picture, and other types use the
                // texture's pixel size.
                if (kItem.nGiftType != (int)CashGiftBagTypePool.CGT_NewMonster) {
                    m_kTexCenter.MakePixelPerfect();
                } else {
                    m_kTexCenter.transform.localScale = new Vector3(180, 180, 1);
                }
                m_kTexCenter.transform.localPosition = new Vector3(m_kTexCenter.transform.localPosition.x, 95f, m_kTexCenter.transform.localPosition.z);
            }

            m_kObjPrice.transform.localPosition = new Vector3(0, -180, 0);
            m_kTextureNumPrice.transform.localPosition = new Vector3(0, m_kTextureNumPrice.transform.localPosition.y, m_kTextureNumPrice.transform.localPosition.z);
        }
        // The click collider copies the background's position and scale after MakePixelPerfect has
        // sized it, so the clickable area follows the background.
        m_kBoxcollider.center = this.m_kTexBg.transform.localPosition;
        m_kBoxcollider.size = this.m_kTexBg.transform.localScale;
        // The center picture shows only when a title path was set in the branch above.
        this.m_kTexCenter.gameObject.SetActive(strTitlePath != string.Empty && strTitlePath != "null");
        RenderUtility.LoadUITexture(this.m_kTexPriceIcon, strRealMoneyTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        this.m_kLabPrice.text = balanceValue.ToString();
        this.m_kTexPriceIcon.gameObject.SetActive(true);
        // Language picks the price display. Simplified Chinese shows the number texture with the
        // icon 30 units to its left. Traditional Chinese and Korean show the float actual price as
        // a label for diamonds, and the number texture otherwise. Japanese shows strPrice as text.
        // Other languages show balanceValue as a label.
        switch (Singleton<SdkInterface>.Instance().Data.Language) {
            case RegionLanguage.SimpleChinese: {
                    this.m_kLabPrice.gameObject.SetActive(false);
                    m_kTextureNumPrice.SetNumber(int.Parse(balanceValue.ToString()), -0.3f);
                    this.m_kTextureNumPrice.gameObject.SetActive(true);
                    float PriceIconOffsetX = this.m_kTextureNumPrice.transform.localPosition.x - 30f;
                    this.m_kTexPriceIcon.transform.localPosition = new Vector3(PriceIconOffsetX, this.m_kTexPriceIcon.transform.localPosition.y, -5f);
                    break;
                }
            case RegionLanguage.TraditionalChinese:
            case RegionLanguage.Korean: {
                    if (m_eStoreType == EStoreType.EST_Diamond) {
                        this.m_kLabPrice.text = relativeValue.ToString();
                        this.m_kTexPriceIcon.gameObject.SetActive(!m_bVieSpFlag);
                        this.m_kLabPrice.gameObject.SetActive(true);
                        this.m_kTextureNumPrice.gameObject.SetActive(false);
                        // The icon sits left of the centered label at half the label width plus
                        // half the icon width. For a label half-width of 24 and an icon scale of
                        // 40, the icon x is the label x minus 44.
                        float PriceLabWidth = this.m_kLabPrice.relativeSize.x * this.m_kLabPrice.transform.localScale.x / 2f;
                        float PriceIconOffsetX = PriceLabWidth + this.m_kTexPriceIcon.transform.localScale.x / 2f;
                        this.m_kTexPriceIcon.transform.localPosition = new Vector3(this.m_kLabPrice.transform.localPosition.x - PriceIconOffsetX, this.m_kTexPriceIcon.transform.localPosition.y, -5f);
                    } else {
                        this.m_kLabPrice.gameObject.SetActive(false);
                        m_kTextureNumPrice.SetNumber(balanceValue, -0.3f);
                        this.m_kTextureNumPrice.gameObject.SetActive(true);
                        float PriceIconOffsetX = this.m_kTextureNumPrice.transform.localPosition.x - 30f;
                        this.m_kTexPriceIcon.transform.localPosition = new Vector3(PriceIconOffsetX, this.m_kTexPriceIcon.transform.localPosition.y, -5f);
                    }
                    break;
                }
            case RegionLanguage.Japanese: {
                    this.m_kTexPriceIcon.gameObject.SetActive(!m_bVieSpFlag);
                    this.m_kLabPrice.text = strPrice;
                    this.m_kLabPrice.gameObject.SetActive(true);
                    this.m_kTextureNumPrice.gameObject.SetActive(false);
                    float PriceLabWidth = this.m_kLabPrice.relativeSize.x * this.m_kLabPrice.transform.localScale.x / 2f;
                    float PriceIconOffsetX = PriceLabWidth + this.m_kTexPriceIcon.transform.localScale.x / 2f;
                    this.m_kTexPriceIcon.transform.localPosition = new Vector3(this.m_kLabPrice.transform.localPosition.x - PriceIconOffsetX, this.m_kTexPriceIcon.transform.localPosition.y, -5f);
                    break;
                }
            default: {
                    this.m_kTexPriceIcon.gameObject.SetActive(!m_bVieSpFlag);
                    this.m_kLabPrice.gameObject.SetActive(true);
                    this.m_kTextureNumPrice.gameObject.SetActive(false);
                    float PriceLabWidth = 0f;
                    PriceLabWidth = this.m_kLabPrice.relativeSize.x * this.m_kLabPrice.transform.localScale.x / 2f;
                    float PriceIconOffsetX = PriceLabWidth + this.m_kTexPriceIcon.transform.localScale.x / 2f;
                    this.m_kTexPriceIcon.transform.localPosition = new Vector3(this.m_kLabPrice.transform.localPosition.x - PriceIconOffsetX, this.m_kTexPriceIcon.transform.localPosition.y, -5f);
                    break;
                }
        }
        // Gift bags recenter the price number using its active digit children. For digits at x 0,
        // 20 and 40 the span is 40, so the number moves to -20+12 = -8 and the icon to -38.
        if (m_eStoreType == EStoreType.EST_CashGiftBag) {
            float minPosX = Screen.width;
            float maxPosX = -Screen.width;
            foreach (Transform child in m_kTextureNumPrice.transform) {
                if (!child.gameObject.activeSelf) {
                    continue;
                }
                if (child.localPosition.x < minPosX) {
                    minPosX = child.localPosition.x;
                }
                if (child.localPosition.x > maxPosX) {
                    maxPosX = child.localPosition.x;
                }
            }

            this.m_kTextureNumPrice.transform.localPosition = new Vector3(-(maxPosX - minPosX) / 2f + 12, m_kTextureNumPrice.transform.localPosition.y, m_kTextureNumPrice.transform.localPosition.z);
            float PriceIconOffsetX = this.m_kTextureNumPrice.transform.localPosition.x - 30f;
            this.m_kTexPriceIcon.transform.localPosition = new Vector3(PriceIconOffsetX, this.m_kTexPriceIcon.transform.localPosition.y, -5f);
        }
        // Sets the title number last for every mode: the base diamond amount, the resource count,
        // or 0 for gift bags, whose title object is hidden.
        m_kTextureNumberTitle.SetNumber(nCountTitler, -0.24f);
        this.m_kTextureNumberTitle.gameObject.SetActive(true);
    }

    /// <summary>
    /// Buys nCount units of the current resource shop row. It stops with a notice if the player's
    /// money is below the unit price, and it checks only the unit price, not the price times
    /// nCount.
    /// </summary>
    private void OnBuyResources(int nCount) {
        CSVShop.Item kItem = Singleton<SYSShopSystem>.Instance().GetCSVShopItemByIndex(m_nResIndex);
        if (kItem == null) {
            return;
        }

        if (Singleton<SYSInfoSystem>.Instance().GetMoney() < kItem.nPrice) {
            Singleton<SYSInfoSystem>.Instance().AddUIMessageNotice(ConstString.MoneyNotEnough);
            return;
        }

        // The request payload is [shop id, item type], with the count appended only when it is
        // above 1. So OnSendPayRequest's call with 1 sends two entries.
        sanguoprotocol.GameEvent kGameEvent = new sanguoprotocol.GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(kItem.id);
        kGameEvent.intparam.Add(kItem.nType);
        if (nCount > 1) {
            kGameEvent.intparam.Add(nCount);
        }
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CS_REQ_SHOP_BUY);
        // After sending, the screen is blocked until the buy-received event arrives.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForEvent(GameEvent.Ev_RecvBuyReq);
    }
}
