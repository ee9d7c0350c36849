/*
 * Exposes a single Image field, showtextbg, set in the Inspector; it has no behaviour.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using CommonLibrary;

public class ShowTextBg : MonoBehaviour {

    public Image showtextbg;
}
