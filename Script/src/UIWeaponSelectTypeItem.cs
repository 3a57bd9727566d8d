using UnityEngine;

//--------------本脚本作用---------------
/*
 * 用于ScrollView中的类型图标（破甲、法术等）的显示及处理
 */
//--------------------------------------


public class UIWeaponSelectTypeItem : MonoBehaviour
{
}
