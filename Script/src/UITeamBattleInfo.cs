/*
 * Empty MonoBehaviour with no fields or methods, adding no behaviour.
 */
using UnityEngine;
using sanguoprotocol;

public class UITeamBattleInfo : MonoBehaviour
{
}
