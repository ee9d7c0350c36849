/*
 * Plays a two-step team highlight with DOTween. HighlightTeams, triggered by Space, pulses the
 * profiles of the current team; each finished profile pulse then pulses that team's two name
 * texts. When the first text pulse ends, HighLightCounter reaches 1 and the same chain runs for
 * team B. Team A uses profiles 0 and 2, and team B uses profiles 1 and 3.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CommonLibrary;

public class TeamHighlight : MonoBehaviour
{
    public static TeamHighlight Instance;
    public RectTransform[] PlayerProfiles;
    public RectTransform TeamNameAtDealer_Obj;
    public Text TeamNameAtDealer_Text;

    public Text TeamA_Txt_0, TeamA_Txt_1, TeamB_Txt_0, TeamB_Txt_1;
    /// <summary>
    /// 0 selects team A and any other value selects team B. Each finished text tween adds one.
    /// Nothing here sets it back to 0, so Space presses after the first run highlight team B only.
    /// </summary>
    public int HighLightCounter;


    private void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            HighlightTeams();
        }
    }

    public void HighlightTeams()
    {
        // Scale to 2 and back with a yoyo, 0.8 seconds each way, so each profile pulse lasts 1.6
        // seconds.
        if (HighLightCounter == 0)
        {
            // Team A highlight
            PlayerProfiles[0].DOScale(2f, 0.8f).SetEase(Ease.InOutQuart).SetLoops(2, LoopType.Yoyo).OnComplete(OnProfileHighlightFinish);  // Bot
            PlayerProfiles[2].DOScale(2f, 0.8f).SetEase(Ease.InOutQuart).SetLoops(2, LoopType.Yoyo).OnComplete(OnProfileHighlightFinish);  // Top
        }
        else
        {
            // Team B highlight
            PlayerProfiles[1].DOScale(2f, 0.8f).SetEase(Ease.InOutQuart).SetLoops(2, LoopType.Yoyo).OnComplete(OnProfileHighlightFinish);
            PlayerProfiles[3].DOScale(2f, 0.8f).SetEase(Ease.InOutQuart).SetLoops(2, LoopType.Yoyo).OnComplete(OnProfileHighlightFinish);
        }
    }

    private void OnProfileHighlightFinish()
    {
        // Runs once per finished profile tween, so twice per team. Each run tweens both texts,
        // which gives four text completions per team.
        if (HighLightCounter == 0)
        {
            TeamA_Txt_0.rectTransform.DOScale(2f, 1.2f).SetEase(Ease.InOutQuart).SetLoops(2, LoopType.Yoyo).OnComplete(OnTextFinish);
            TeamA_Txt_1.rectTransform.DOScale(2f, 1.2f).SetEase(Ease.InOutQuart).SetLoops(2, LoopType.Yoyo).OnComplete(OnTextFinish);
        }
        else
        {
            TeamB_Txt_0.rectTransform.DOScale(2f, 1.2f).SetEase(Ease.InOutQuart).SetLoops(2, LoopType.Yoyo).OnComplete(OnTextFinish);
            TeamB_Txt_1.rectTransform.DOScale(2f, 1.2f).SetEase(Ease.InOutQuart).SetLoops(2, LoopType.Yoyo).OnComplete(OnTextFinish);
        }
    }

    private void OnTeamNameHighlightFinish()
    {
    }

    /// <summary>
    /// The first completion starts team B. The remaining completions only raise the counter: team A
    /// takes it to 4 and team B's four completions take it to 8.
    /// </summary>
    private void OnTextFinish()
    {
        HighLightCounter++;
        if (HighLightCounter == 1)
        {
            HighlightTeams();
        }
    }
}
