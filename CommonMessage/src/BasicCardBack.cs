/*
 * Holds an inspector-assigned card-back GameObject for other scripts to reach.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasicCardBack : MonoBehaviour
{
	public GameObject basicCardBack;
}
