/*
 * Quality tiers numbered from zero, so NotSupport is the default value.
 */
using UnityEngine;

internal enum QualityLevel { NotSupport, Low, Medium, High, Max }
