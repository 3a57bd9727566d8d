/*
 * Moves a UI GameObject by fixed or given steps, or to a target, with speed falling off as it
 * nears the end. The class is not a component, so its owner must call Update once per frame. Each
 * Move* call sets _endPosition and hands off to Move or MoveTo, which record the start point,
 * journey length and top speed. Update then advances a distance counter and lerps localPosition.
 * Blink* and SetPosition place the object at once instead, and state returns to idle only when
 * Update sees the journey finish or reset runs.
 */
using UnityEngine;

public class UIMainButton
{
    private enum _moveState
    {
        MS_Idle = 0,//静止       
        MS_Moving = 1,//移动
        MS_Count,
    };

    private const float _HStepInterval = 150f;
    private const float _VStepInterval = 150f;
    private const float _DStepInterval = 1f;
    private const float _StepSpeed = 1200f;
    private const float _BaseSpeed = 100f;

    private Vector3  _startPosition;
    private Vector3  _endPosition;    
    /// <summary>
    /// Straight-line distance from _startPosition to _endPosition; zero means no journey, and
    /// Update then just marks the button idle.
    /// </summary>
    private float _journeyLength;    
    /// <summary>
    /// Set by Move and MoveTo, then overwritten by Update each frame, so it holds the time of the
    /// previous step rather than the journey start.
    /// </summary>
    private float _startTime;
    private float _maxSpeed;
    /// <summary>
    /// Speed used for the next frame's step; Update derives it from _maxSpeed and progress, while
    /// Move and MoveTo leave it as it was.
    /// </summary>
    private float _curSpeed;
    /// <summary>
    /// Distance travelled so far along the line; divided by _journeyLength it gives the lerp
    /// fraction.
    /// </summary>
    private float totalDistCoverd;

    private _moveState state;
	public GameObject m_kButton;
	
	// Use this for initialization
	public UIMainButton (GameObject go) {
		state = _moveState.MS_Idle;
        _startTime = 0;
        _journeyLength = 0;
		m_kButton = go;
	}
    /// <summary>
    /// Stays false from a Move call until an Update sees the fraction pass 1 or the journey length
    /// drop to zero.
    /// </summary>
    public bool IsIdleState()
    {
        return state == _moveState.MS_Idle;
    }
    private void reset()
    {
        _startPosition = Vector3.zero;
        _endPosition = Vector3.zero;
        _journeyLength = 0;
        _startTime = 0;
        _maxSpeed = 0;
        _curSpeed = 0;
        totalDistCoverd = 0;
        state = _moveState.MS_Idle;
    }
    public void Update()
    {
        // Zero length covers both a journey never started and one finished on an earlier frame, so
        // later frames do nothing but keep the state idle.
        if (Mathf.Approximately(_journeyLength, 0f))
        {
            state = _moveState.MS_Idle;
            return;
        }

        // Example with a 150-unit step at top speed 1200: if the previous frame set _curSpeed to
        // 1200 and 0.016 s passed, this adds 19.2 units, the fraction becomes 0.128 and the next
        // speed 1200 × 0.872 = 1046.4.
        float delta = (Time.time - _startTime) * _curSpeed;
        
        totalDistCoverd += delta;
        _startTime = Time.time;

        float distFrac = totalDistCoverd / _journeyLength;
        // Overshoot is clamped so the lerp ends exactly on _endPosition; the button counts as idle
        // from this frame.
        if (distFrac > 1f)
        {
            distFrac = 1f;
            state = _moveState.MS_Idle;
        }
        
        // Speed shrinks in proportion to the distance left but never below a tenth of the top
        // speed, so the last 15 of 150 units are covered at 120 units a second instead of
        // stalling.
        if ((1f - distFrac) < 0.1f)
        {
            _curSpeed = _maxSpeed * 0.1f; 
        }
        else
        {
            _curSpeed = _maxSpeed * (1f - distFrac);
        }

    	// Clearing the length makes the next Update take the early exit; a fraction landing
    	// exactly on 1 reaches idle that way rather than through the clamp above.
    	if (Mathf.Approximately(distFrac, 1f))
        {
            _maxSpeed = 0;
            _journeyLength = 0f;
        }
        
        m_kButton.transform.localPosition = Vector3.Lerp(_startPosition, _endPosition, distFrac);  
    }

    // 往上移动一步
    public void MoveUp()
    {
        // While a move is still running, snap to its target first so steps chain from the target:
        // two quick MoveUp calls from y 0 aim at 300, not at some midpoint plus 150.
        if( state != _moveState.MS_Idle )
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.y += _VStepInterval;
        Move();
    }
    public void MoveUp(float dist)
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.y += dist;
        Move();
    }
    // 往下移动一步
    public void MoveDown()
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.y -= _VStepInterval;
        Move();
    }

    public void MoveDown(float dist)
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.y -= dist;
        Move();
    }
    // 往左移动一步
    public void MoveLeft()
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.x -= _HStepInterval;
        Move();
    }
    public void MoveLeft(float dist)
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.x -= dist;
        Move();
    }
    /// <summary>
    /// The argument replaces x outright rather than being added, so the button ends at that x with
    /// y and z kept.
    /// </summary>
    public void MoveToLeft(float dist)
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.x = dist;
        Move();
    }
    // 往右移动一步
    public void MoveRight()
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.x += _HStepInterval;
        Move();
    }
    public void MoveRight(float dist)
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.x += dist;
        Move();
    }
    /// <summary>
    /// As in MoveToLeft, x is set to the given value rather than offset by it.
    /// </summary>
    public void MoveToRight(float dist)
    {
        if( state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        }
        _endPosition = m_kButton.transform.localPosition;
        this._endPosition.x = dist;
        this.Move();
    }
    // 开始移动
    
    public void Move()
    {
        // Step moves always use the fixed top speed of 1200 units a second; MoveTo instead
        // multiplies 100 by its argument.
        _maxSpeed = _StepSpeed;
		m_kButton.SetActive(true);
		
        _startTime = Time.time;
		_startPosition = m_kButton.transform.localPosition;
        // Measured from the current localPosition, which the callers have already snapped to any
        // earlier target.
        _journeyLength = Vector3.Distance(_startPosition, _endPosition);

		totalDistCoverd = 0;
		state = _moveState.MS_Moving;
    }

    /// <summary>
    /// Starts from wherever the button is now, without snapping to an unfinished target; a speed of
    /// 5 gives a top speed of 500.
    /// </summary>
    public void MoveTo(Vector3 position, int speed)
    {
        m_kButton.SetActive(true);

        _startTime = Time.time;
        _startPosition = m_kButton.transform.localPosition;
        _endPosition = position;
        _journeyLength = Vector3.Distance(_startPosition, _endPosition);
        _maxSpeed = _BaseSpeed * speed;
        totalDistCoverd = 0;
        state = _moveState.MS_Moving;
    }

    public void BlinkUp()
    {
        // Blink* jump 150 units at once and change neither state nor the journey fields, so while
        // a move is active Update keeps lerping from the old start toward the new _endPosition.
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.y += _HStepInterval;
        m_kButton.transform.localPosition = _endPosition;
    }
    public void BlinkDown()
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.y -= _HStepInterval;
        m_kButton.transform.localPosition = _endPosition;
    }

    public void BlinkLeft()
    {
        if (state != _moveState.MS_Idle)
		{
			m_kButton.transform.localPosition = _endPosition;
		} 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.x -= _HStepInterval;
        m_kButton.transform.localPosition = _endPosition;
    }

    public void BlinkRight()
    {
        if (state != _moveState.MS_Idle)
        {
            m_kButton.transform.localPosition = _endPosition;
        } 
        _endPosition = m_kButton.transform.localPosition;
        _endPosition.x += _HStepInterval;
        m_kButton.transform.localPosition = _endPosition;
    }

    public void SetPosition(Vector3 pos)
    {
        // Zeroing the journey makes later Update calls leave the new position alone.
        reset();
        m_kButton.transform.localPosition = pos;
    }

    private void SpecialEffect()
    {
    }
}
