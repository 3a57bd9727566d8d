using UnityEngine;

/// <summary>
/// Empty component; it adds no wander behaviour.
/// </summary>
public class UnitFSMStateWander : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
