/*
 * Two named codes, Override as 1 and New as 2, so zero names neither.
 */
using UnityEngine;

public enum ETransformType
{
    Override = 1,
    New = 2,
}
