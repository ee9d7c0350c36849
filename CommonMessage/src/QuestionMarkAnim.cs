using UnityEngine;

/// <summary>
/// Holds no behaviour; it only marks an object for the animation.
/// </summary>
public class QuestionMarkAnim : MonoBehaviour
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
