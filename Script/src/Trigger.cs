/// <summary>
/// State IDs counted from 0: eight effect states and five imposter group states.
/// </summary>
public enum EffectStateID
{
    ES_Idle,
    ES_Move,
    ES_Long_Dist_Attack,
    ES_Hand_Attack,
    ES_ClimbUp,
    ES_ClimbDown,
    ES_Die,
    ES_Broken_Lv1,
}

public enum ImposterGroupStateID
{
    ISG_State_Idle,
    ISG_State_Move,
    ISG_State_Attack,
    ISG_State_ClimbUp,
    ISG_State_Die,
}
