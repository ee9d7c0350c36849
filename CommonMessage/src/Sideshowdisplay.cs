/*
 * Holds the countdown panel image and the line SideShowScript scales.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using CommonLibrary;

public class Sideshowdisplay : MonoBehaviour
{

    public Image sideshowdisplay;
    public Image sideshowdisplayline;
}
