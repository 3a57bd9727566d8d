/*
 * A generic state machine keyed by state IDs. States are registered with AddState, there is no
 * current state until GoToState finds one, and GoToState selects a state by ID. Each Update asks
 * the current state for the next ID and switches when that ID differs from the state's own,
 * calling Exit on the old state before Enter on the new one. IDs are compared with the type's
 * default equality comparer.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 状态机部分基类
/// </summary>
abstract class StateMachineBase<STATE_ID_T>
{
    private List<StateMachineStateBase<STATE_ID_T>> _states;
    private StateMachineStateBase<STATE_ID_T> _defaultState;
    private StateMachineStateBase<STATE_ID_T> _currentState;

    public StateMachineBase()
    {
        _states = new List<StateMachineStateBase<STATE_ID_T>>();
    }

    public void AddState(StateMachineStateBase<STATE_ID_T> state ,bool asDefault = false)
    {
        // Duplicate IDs are accepted; lookup by ID returns the first state added with that ID.
        _states.Add (state);
        if(asDefault)
        {
            _defaultState = state;
        }
    }

    public StateMachineStateBase<STATE_ID_T> GetCurrentState()
    {
        return _currentState;
    }

    public void GoToState(STATE_ID_T id)
    {
        // An ID with no registered state yields null, the switch is skipped, and the current state
        // stays unchanged.
        _GoToState(_states.Find(s => EqualityComparer<STATE_ID_T>.Default.Equals(s.ID, id)));
    }

    /// <summary>
    /// Updates the current state and goes to the state it names when that differs from its own.
    /// </summary>
    public void Update()
    {
        // Until a GoToState call has found a state, Update does nothing.
        if (_currentState == null)
        {
            return;
        }
        STATE_ID_T next = _currentState.Update();
        if (!EqualityComparer<STATE_ID_T>.Default.Equals(next, _currentState.ID))
        {
            // The switch happens within the same call, so the new state's Enter runs before its
            // first Update.
            GoToState(next);
        }
    }

    void _GoToState(StateMachineStateBase<STATE_ID_T> targetState)
    {
        if(targetState == null)
        {
            return;
        }

        if(_currentState != null)
        {
            _currentState.Exit ();
        }

        targetState.Enter ();

        // The current state is assigned after Enter, so during Enter GetCurrentState still returns
        // the previous state.
        _currentState = targetState;
    }
}

/// <summary>
/// 状态机状态机的状态类
/// </summary>
abstract class StateMachineStateBase<STATE_ID_T>
{
    public StateMachineStateBase(STATE_ID_T id)
    {
        ID = id;
    }

    public STATE_ID_T ID
    {
        get;
        // Fixed at construction; the machine uses it both for lookup and to decide whether Update
        // asked to stay.
        private set;
    }

    /// <summary>
    /// 进入状态
    /// </summary>
    public abstract void Enter();

    /// <summary>
    /// 离开状态
    /// </summary>
    public abstract void Exit();

    /// <summary>
    /// 更新状态，返回指定下个状态
    /// </summary>
    public abstract STATE_ID_T Update();
}
