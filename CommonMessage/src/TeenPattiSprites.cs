/*
 * Holds number and suit sprites and exposes the most recently awakened component through a static
 * Instance.
 */
using UnityEngine;

public class TeenPattiSprites : MonoBehaviour {

    public Sprite []redNumbers;
    public Sprite []blackNumbers;

    public Sprite []suites;

    public static TeenPattiSprites Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    static TeenPattiSprites instance;

    private void OnDestroy()
    {
        // Clears Instance only while it still points here, so a newer instance survives.
        if (instance == this) instance = null;
    }
}
