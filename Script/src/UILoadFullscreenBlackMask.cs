/*
 * Component with one private GameObject field and an empty Start method.
 */
using UnityEngine;

public class UILoadFullscreenBlackMask : MonoBehaviour
{
    #region Member

    private GameObject _fullscreenBlackFrame;

    #endregion

    #region Interface

    private void Start()
    {
    }

    #endregion
}
