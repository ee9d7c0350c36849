/*
 * Plays a staggered symbol animation. Enabling the object shows Symbols[0] and fires its "Start"
 * trigger, and Update then starts the next symbol every Delay seconds. When the symbol at index 3
 * starts, a question run (IsQuestAnim) hides everything and deactivates the object. Otherwise
 * symbols 4 and 5 start together and the sequence stops. OnDisable and DisableFiguringAnim reset
 * Counter and Timer, so the next enable begins again at index 0.
 */
using UnityEngine;
using DG.Tweening;

public class TrumpFiguring : MonoBehaviour
{
    public RectTransform ThisRect;
    // Public Variables
    public RectTransform[] Symbols;
    public bool StartAnim = false;
    public float Delay = 0.0f, Timer = 0.0f;
    public bool IsQuestAnim = false;

    int Counter = 0;


    private void OnEnable()
    {
        InitFiguringAnim(new UnityEngine.Vector2(14, 58));
    }

    void OnDisable()
    {
        StartAnim = false;
        Timer = 0.0f;
        for (int i = 0; i < Symbols.Length; i++)
        {
            Symbols[i].gameObject.SetActive(false);
        }
        Counter = 0;
    }

    public void InitFiguringAnim(Vector2 TargetPos)
    {
        // Starts the symbol at the current Counter, so a B press in the middle of a run
        // re-triggers that symbol rather than restarting from 0.
        Symbols[Counter].gameObject.SetActive(true);
        Symbols[Counter].GetComponent<Animator>().SetTrigger("Start");
        StartAnim = true;

    }

    public void DisableFiguringAnim()
    {
        StartAnim = false;
        Timer = 0.0f;
        for (int i = 0; i < Symbols.Length; i++)
        {
            Symbols[i].gameObject.SetActive(false);
        }
        Counter = 0;
        // Deactivating the object also calls OnDisable, which repeats the same reset.
        gameObject.SetActive(false);
    }
    private void Update()
    {
        // Debug keys: B starts the animation and C stops it.
        if (Input.GetKeyDown(KeyCode.B))
        {
            InitFiguringAnim(new UnityEngine.Vector2(14, 58));
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            DisableFiguringAnim();
        }
        #region Video_Based_Anim
        if (StartAnim)
        {
            if (!StartAnim)
                return;

            Timer += Time.deltaTime;
            // Example: with Delay 0.5, symbols 1, 2 and 3 start about 0.5, 1.0 and 1.5 seconds
            // after enable. With Delay 0, one starts every frame.
            if (Timer >= Delay)
            {
                Counter += 1;

                Symbols[Counter].gameObject.SetActive(true);
                Symbols[Counter].GetComponent<Animator>().SetTrigger("Start");
                Timer = 0.0f;
                // Index 3 is the last step-by-step symbol; 4 and 5 only start together here, so
                // Counter never indexes past 3.
                if (Counter == 3)
                {

                    if (IsQuestAnim)
                    {
                        DisableFiguringAnim();
                        return;
                    }
                    Symbols[4].gameObject.SetActive(true);
                    Symbols[5].gameObject.SetActive(true);
                    Symbols[4].GetComponent<Animator>().SetTrigger("Start");
                    Symbols[5].GetComponent<Animator>().SetTrigger("Start");
                    StartAnim = false;
                }

            }
        }
        #endregion Video_Based_Anim
    }
}
