/*
 * Holds the win banner's spinning winround image and the per-win-type images that TableContents
 * switches between.
 */
using UnityEngine;

using UnityEngine.UI;

public class WinBanner : MonoBehaviour
{
  public GameObject winBanner;

  public Image winround;
  public Image[] Types = new Image[11];

}
