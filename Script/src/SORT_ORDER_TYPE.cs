/*
 * Two sort-order choices, where BIG_IN_FRONT is 0 and the default.
 */
using UnityEngine;

public enum SORT_ORDER_TYPE
{
    BIG_IN_FRONT = 0,
    SML_IN_FRONT,
}
