/*
 * Declares an empty MonoBehaviour with no members of its own.
 */
using UnityEngine;
using sanguoprotocol;


public class UIGuildWarBase : MonoBehaviour
{

}
