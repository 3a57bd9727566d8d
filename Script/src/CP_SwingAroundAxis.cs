/*
 * Swings the rotation around its starting Euler angles, within plus or minus each axis range,
 * shaped by the ease type. One sweep from end to end takes twice duration seconds.
 */
using UnityEngine;

class CP_SwingAroundAxis : MonoBehaviour
{
	private Transform _cachedTransform;

	// 移动范围, 类似transform.position, 但手动赋值
	public float xRange, yRange, zRange;
	public float duration;
	// 移动方式
	public MathUtils.EaseType moveType;
	// 移动方式计数
	private float currentTime;
	//移动方向, 1前, -1后
	private float moveDirection = 1;
	private float ratio = 0.5f;

	private Vector3 _cachedRotation;
	void Start()
	{
		this._cachedTransform = transform;

		this._cachedRotation = this._cachedTransform.rotation.eulerAngles;
	}


	void Update()
	{
		if(this._cachedTransform == null)
		{
			return;
		}

		// currentTime reverses once past either end; the clamp allows 0.05 s of overshoot, so
		// ratio can slightly leave 0 to 1.
		if(this.currentTime > this.duration || this.currentTime < -this.duration)
		{
			this.moveDirection *= -1;
		}

		this.currentTime += Time.deltaTime * this.moveDirection;
		this.currentTime = Mathf.Clamp(this.currentTime, -this.duration - 0.050f, this.duration + 0.050f);

		// currentTime 0 gives 0.5, the start rotation; -duration gives 0, the negative end.
		this.ratio = 0.5f + this.currentTime / this.duration * 0.5f;
		float xRotation = MathUtils.ease(-this.xRange, this.xRange, this.ratio, this.moveType);
		float yRotation = MathUtils.ease(-this.yRange, this.yRange, this.ratio, this.moveType);
		float zRotation = MathUtils.ease(-this.zRange, this.zRange, this.ratio, this.moveType);

		this._cachedTransform.rotation = Quaternion.Euler(this._cachedRotation + new Vector3(xRotation, yRotation, zRotation));
	}

}
