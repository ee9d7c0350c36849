/*
 * Empty component; its Start and Update do nothing.
 */
using UnityEngine;


public class AutoRefillMask : MonoBehaviour
{

    void Start()
    {

    }
    
    void Update()
    {
    }
}
