/*
 * A popup that only has the behaviour BasePopup gives it.
 */
using UnityEngine;
using DG.Tweening;

public class InfoPopup_TwentyNine : BasePopup {
}
