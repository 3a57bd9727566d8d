/// <summary>
/// How a skill's name is drawn when it is cast (the skill table's display type); values follow
/// SKILLTEXT, whose 0 is none.
/// </summary>
public enum SKILL_DISPLAY_TYPE
{
    SDT_QIANGHUA = 1,
    SDT_RUOHUA,
    SDT_ZHILIAO,
    SDT_HUOJI,
    SDT_LUOLEI,
    SDT_HAOLING,
    SDT_WUSHUANG,
    SDT_DUZHEN,
    SDT_JUYAN,
    SDT_FENGZHEN,
    SDT_XUANBING,
    SDT_BINGJIANG,
    SDT_YUANJUNJI,
    SDT_TIANBIAN,
    SDT_QIBING,
    SDT_JIANGHUN,
    SDT_HUDUN,
    SDT_YISHANG,
}
