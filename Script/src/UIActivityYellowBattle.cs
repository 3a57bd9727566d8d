/*
 * Empty MonoBehaviour: Start and Update do nothing.
 */
using UnityEngine;

public class UIActivityYellowBattle : MonoBehaviour
{
	void Start ()
    {
	}
	
	void Update ()
    {
	}
}
