/*
 * Spins two halo transforms in opposite directions about their z axes, each at 3 degrees per
 * second scaled by frame time.
 */
using UnityEngine;

public class UIHalo : MonoBehaviour
{
    void Update()
    {
        const float SPEED = 3;  // 圈圈围绕的度快
        m_kBSpr.localRotation *= Quaternion.Euler(0.0f, 0.0f, SPEED * Time.deltaTime);
        m_kFSpr.localRotation *= Quaternion.Euler(0.0f, 0.0f, -SPEED * Time.deltaTime);
    }
    public Transform m_kBSpr;  // 背面闪光的旋转轴心的transform
    public Transform m_kFSpr;  // 前面的光圈的旋转轴心transform
}
