/*
 * Plays the mega bonus red-glow timer sound whenever TimeTickStart is invoked.
 */
using UnityEngine;

public class MegaBonusPopupExpireAnim : MonoBehaviour
{
    public void TimeTickStart()
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.MEGA_BONUS_RED_GLOW_TIMER,0);
    }
}
