using CommonLibrary;

using UnityEngine;

/// <summary>
/// Empty component. None of its lifecycle methods has a body.
/// </summary>
public class Entry1 : MonoBehaviour
{
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }
}
