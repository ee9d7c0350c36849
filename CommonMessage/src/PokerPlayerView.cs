/*
 * A Unity UI component that drives one seat at a five-seat poker table. It lays out the seat's
 * avatar, chip count, dealer chip, pack badge and chat bubble for its chair index, then switches
 * the seat's look among six player states. Start runs init for sizing, then addProfileBG for
 * placement, then hides the object and enters LEFT. Callers then move the seat through setState,
 * which wraps each change in preStateChange (clears card backs and win effects) and
 * postStateChange (re-arms animation). A win is shown by a chain of DOTween callbacks from
 * ShowWinning_Stars_Prilador through playParticles to ShowPotAnim_prilador, which passes the pot
 * amount to the table controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PokerGame;
using DG.Tweening;


/// <summary>
/// Most references are assigned in the Unity inspector. chairNumber picks the entry in each
/// position table, and the local seat is the one equal to myChairNo.
/// </summary>
public class PokerPlayerView : MonoBehaviour {

    /// <summary>
    /// Sizes and places the child elements once, based on chairNumber. It must run before any
    /// colour method, because it fills the dim lists through initToBeDimmed. Calling it a second
    /// time would multiply the sizes by scalingFactor again and add the list entries twice.
    /// </summary>
    private void init() {
        // The turn timer is optional, so seats without one skip its scaling.
        if (turnTimer != null) {
            turnTimer.setScale(chairNumber);
            turnTimer.SetScaleAndPosForPoker(chairNumber);
        }

        // This object is only a tween target: closeOpenCards moves it along X to get a timed
        // callback.
        dummyGameObject = new GameObject();
        pokerHand.setChairNumber(chairNumber);

        //Your dealer poker chip icon adjust
        if (chairNumber == myChairNo) {
            Vector3 dealerChipPos = new Vector3();
            dealerChipPos.x = -63f;
            dealerChipPos.y = 75f;
            dealerIcon.rectTransform.localPosition = dealerChipPos;
        } else {
            Vector2 dealerChipSize = dealerIcon.rectTransform.sizeDelta;
            dealerChipSize.x = dealerChipSize.x * scalingFactor;
            dealerChipSize.y = dealerChipSize.y * scalingFactor;
            dealerIcon.rectTransform.sizeDelta = dealerChipSize;
            Vector3 dealerChipPos = new Vector3();
            dealerChipPos.x = -63f * scalingFactor;
            dealerChipPos.y = 75f * scalingFactor;
            // Seats 0 and 4 use a different base offset: (-67, 63) scaled by 0.9 gives (-60.3,
            // 56.7).
            if (chairNumber == 0 || chairNumber == 4) {
                dealerChipPos.x = -67f * scalingFactor;
                dealerChipPos.y = 63f * scalingFactor;
            }
            dealerIcon.rectTransform.localPosition = dealerChipPos;
        }
        //Chamges in chat group position code start
        if (chairNumber!=myChairNo) {
            // Opponent seats stop blocking raycasts, so clicks on their area reach the UI
            // underneath.
            canvasGroup.blocksRaycasts = false;           
        }
        Vector3 posi = new Vector3();
        // Opponents start from (10, 105) and the listed seats replace only x. Seat 3, for example,
        // ends at (-24, 105). The local seat gets (-15, 115). Seats 0, 1, 3 and 4 each have an
        // override, so the base x of 10 never survives for them.
        if (chairNumber != myChairNo) {
            posi.x = 10;
            posi.y = 105;
            chatgrp.transform.localPosition = posi;
            if (chairNumber == 3) {
                posi.x = -24;
            }
            if (chairNumber == 1) {
                posi.x = -15;
            }

            if (chairNumber == 0) {
                posi.x = -40;
            }

            if (chairNumber == 4) {
                posi.x = -20;
            }
        } else {
            posi.x = -15;
            posi.y = 115;
        }
        chatgrp.transform.localPosition = posi;
        //Chamges in chat group position code end

        playerChips.setThresholdValue(99999);
        // A negative X scale mirrors the chat bubble image horizontally.
        chatImg.GetComponent<RectTransform>().localScale = new Vector3(-1f, 1f, 1f);

        // The local seat keeps its element sizes and only nudges positions. Opponents also scale
        // sizes, positions and fonts by 0.9. A font size of 24 becomes (int)21.6, which is 21.
        if (chairNumber == myChairNo) {
            profileMask.rectTransform.localPosition = new Vector3(0f, -16f);
            scorebg.transform.localPosition = new Vector3(0f, -100f);
            Vector3 tempChipPos = chip.transform.localPosition;
            chip.transform.localPosition = new Vector3(tempChipPos.x + 6f, tempChipPos.y);
            Vector3 tempChipText = playerChips.text.transform.localPosition;
            playerChips.text.transform.localPosition = new Vector3(tempChipText.x, tempChipText.y + 2f);
            playername.fontSize = (int)(playername.fontSize * scalingFactor);
        } else {
            Vector3 tempVec3 = profileMask.rectTransform.sizeDelta;
            profileMask.rectTransform.sizeDelta = new Vector3(tempVec3.x * scalingFactor, tempVec3.y * scalingFactor);
            profileMask.rectTransform.localPosition = new Vector3(0f, -16f * scalingFactor);

            tempVec3 = scorebg.rectTransform.sizeDelta;
            scorebg.rectTransform.sizeDelta = new Vector3(scalingFactor * tempVec3.x, scalingFactor * tempVec3.y);
            scorebg.transform.localPosition = new Vector3(0f, -100f * scalingFactor);
            playername.fontSize = (int)(playername.fontSize * scalingFactor);

            playerChips.text.fontSize = (int)(playerChips.text.fontSize * scalingFactor);
            Vector3 tempChipSize = chip.rectTransform.sizeDelta;
            chip.rectTransform.sizeDelta = new Vector3(tempChipSize.x * scalingFactor, tempChipSize.y * scalingFactor);
            Vector3 tempChipPos = chip.transform.localPosition;
            chip.transform.localPosition = new Vector3(tempChipPos.x + 8f, tempChipPos.y);
            Vector3 tempPlayernamePos = playername.transform.localPosition;
            playername.transform.localPosition = new Vector3(tempPlayernamePos.x, tempPlayernamePos.y - 6f);
            Vector3 tempChipText = playerChips.text.transform.localPosition;
            playerChips.text.transform.localPosition = new Vector3(tempChipText.x, tempChipText.y + 2f);
        }
        // This copies the mask size after the mask may have been scaled, so the avatar fills the
        // mask on both kinds of seat.
        playerprofile.rectTransform.sizeDelta = profileMask.rectTransform.sizeDelta;
        // This must follow the layout, because the dim lists hold the elements that were just
        // resized.
        initToBeDimmed();
    }

    /// <summary>
    /// List order matters: the colour methods treat text index 0 (the chip count) specially and
    /// colour every other entry plainly. Putting another text first would move the yellow tint onto
    /// it.
    /// </summary>
    void initToBeDimmed() {
        itemsTobeDimmedImages.Add(playerprofile);
        itemsTobeDimmedImages.Add(profilebg);
        itemsTobeDimmedImages.Add(scorebg);
        itemsTobeDimmedImages.Add(dealerIcon);
        itemsTobeDimmedImages.Add(chip);

        itemsTobeDimmedText.Add(playerChips.text);
        itemsTobeDimmedText.Add(playername);
    }

    /// <summary>
    /// Opponents shrink their profile background to 90% and their pack badge to 82%, with a
    /// 22-point font. Every seat is then placed from CHAIR_POS and PACKPOS. A chairNumber outside 0
    /// to 4 throws IndexOutOfRangeException on these arrays.
    /// </summary>
    private void addProfileBG(int chairNumber) {

        if (chairNumber != PokerPlayerView.myChairNo) {
            Vector2 tempVector2 = profilebg.rectTransform.sizeDelta;
            tempVector2.x = tempVector2.x * 0.9f;
            tempVector2.y = tempVector2.y * 0.9f;
            profilebg.rectTransform.sizeDelta = tempVector2;
            tempVector2 = pack.rectTransform.sizeDelta;
            tempVector2.x = tempVector2.x * 0.82f;
            tempVector2.y = tempVector2.y * 0.82f;
            pack.rectTransform.sizeDelta = tempVector2;
            pack.GetComponentInChildren<Text>().fontSize = 22;
        }
        var posVec = CHAIR_POS[chairNumber];
        gameObject.GetComponent<RectTransform>().localPosition = posVec;
        posVec = PACKPOS[chairNumber];
        pack.GetComponent<RectTransform>().localPosition = posVec;
        if (chairNumber != myChairNo) {
            Vector2 tempVec3 = starAnimation.GetComponent<RectTransform>().sizeDelta;

            // The value read from starAnimation is replaced at once; only the ray effect is shrunk
            // to 90% for opponents.
            tempVec3 = rayeffect.rectTransform.sizeDelta;
            tempVec3.x = tempVec3.x * 0.9f;
            tempVec3.y = tempVec3.y * 0.9f;
            rayeffect.rectTransform.sizeDelta = tempVec3;
        }
        // The pack badge starts hidden and appears only when packAnimation runs on a fold.
        showPack(false);
    }

    /// <summary>
    /// Updates the chip label without touching the stored win amount, unlike setChip.
    /// </summary>
    public void setChips(long chips) {
        playerChips.setTick(chips, true, false);
    }

    /// <summary>
    /// When shown over an open hand, the badge moves from PACKPOS by (-5, -33); seat 2's (123, -14)
    /// becomes (118, -47). Otherwise it snaps back to PACKPOS, so an earlier offset does not carry
    /// over. Hiding leaves the position unchanged.
    /// </summary>
    private void showPack(bool value) {
        if (value) {
            if (pokerHand.getState() == PokerHand.HandCardStates.OPEN) {
                Vector2 tempPackPos = PACKPOS[chairNumber];
                tempPackPos.x = tempPackPos.x - 5f;
                tempPackPos.y = tempPackPos.y - 33f;
                pack.GetComponent<RectTransform>().localPosition = tempPackPos;
            } else {
                Vector2 tempPackPos = PACKPOS[chairNumber];
                pack.GetComponent<RectTransform>().localPosition = tempPackPos;
            }
        }
        pack.gameObject.SetActive(value);
    }

    /// <summary>
    /// When switched on, after the delay the rays fade in to alpha 0.3 over 0.3s. At the same time
    /// they spin four full turns (-1440°) over 4s, and from 0.4s they fade out over 2s. The 4s spin
    /// is the longest part, so onWinComplete fires once it ends.
    /// </summary>
    private void showRayEffect(bool value, float delay) {
        rayeffect.gameObject.SetActive(value);
        if (value) {
            Color visibleColor = new Color();
            visibleColor.r = 1f;
            visibleColor.g = 1f;
            visibleColor.b = 1f;
            visibleColor.a = 0.3f;
            Color hiddenColor = new Color();
            hiddenColor.r = 1f;
            hiddenColor.g = 1f;
            hiddenColor.b = 1f;
            hiddenColor.a = 0f;
            // The rotation and alpha are reset first, so a repeated win starts from the same pose.
            rayeffect.rectTransform.localRotation = Quaternion.identity;
            rayeffect.color = new Color(1f, 1f, 1f, 0f);
            Sequence raySeq = DOTween.Sequence();
            raySeq.SetDelay(delay);
            raySeq.Append(DOTween.To(() => rayeffect.color, x => rayeffect.color = x, visibleColor, 0.3f));
            raySeq.Insert(0, rayeffect.transform.DOLocalRotate(new Vector3(0f, 0f, -1440f), 4f, RotateMode.FastBeyond360));
            raySeq.Insert(0.4f, DOTween.To(() => rayeffect.color, x => rayeffect.color = x, hiddenColor, 2f));
            raySeq.OnComplete(onWinComplete);
        }
    }

    /// <summary>
    /// Runs at the end of the ray sequence and hides both the rays and the particle burst.
    /// </summary>
    private void onWinComplete() {
        rayeffect.gameObject.SetActive(false);
        stopParticles();
    }

    private void showScore(bool value) {
        scorebg.gameObject.SetActive(value);
    }

    /// <summary>
    /// The order matters: layout, then seat placement, then deactivation. Deactivating before
    /// setState(LEFT) makes leaveAnimation skip its fade, so the seat simply stays hidden.
    /// </summary>
    void Start() {
        stateText.gameObject.SetActive(false);
        init();
        addProfileBG(chairNumber);
        gameObject.SetActive(false);
        setState(PlayerStates.LEFT);
    }

    /// <summary>
    /// Sets the animation flag for the next setState only, because postStateChange sets it back to
    /// true.
    /// </summary>
    public void playerStateAnimate(bool animatePlayerState) {
        this.animatePlayerState = animatePlayerState;
    }

    public PlayerStates getState() {
        return currentState;
    }

    /// <summary>
    /// Card backs are cleared on every change except entering DEALME, so freshly dealt backs stay
    /// visible in that state. Rays, stars and particles are hidden on every transition.
    /// </summary>
    private void preStateChange(PlayerStates oldState, PlayerStates newState) {
        if (newState != PlayerStates.DEALME) {
            clearCardThrowLayer();
        }
        showRayEffect(false, 0f);
        starAnimation.gameObject.SetActive(false);
        particleAnimation.gameObject.SetActive(false);
    }

    private void postStateChange() {
        animatePlayerState = true;
    }

    /// <summary>
    /// currentState is assigned only after the switch. Helpers called inside a case therefore still
    /// see the previous state through getState; for example, ResetPlayerForNewGame tests whether
    /// the seat was folded before this change.
    /// </summary>
    public void setState(PlayerStates state) {
        preStateChange(currentState, state);

        switch (state) {
            // Only opponents' hands are flipped closed, without animation. The local player's
            // cards keep their current face. The seat is then dimmed and shows the pack badge.
            case PlayerStates.FOLD: {
                if (chairNumber != myChairNo) {
                    pokerHand.setState(PokerHand.HandCardStates.CLOSED, false);
                }
                defaultJoinedState();
                pokerHand.gameObject.SetActive(true);
                showPack(false);
                pokerHand.setCardPosition();
                packAnimation(animatePlayerState);
                stateText.text = "FOLDED";
            }
                break;
            // The hand is hidden and the dealer icon is removed while dealing is in progress.
            case PlayerStates.DEALME: {
                pokerHand.gameObject.SetActive(false);
                pokerHand.setCardPosition();
                defaultJoinedState();
                showPack(false);
                setNormalColor();
                showDealerIcon(false, false);
                pokerHand.setCardPosition();
                stateText.text = "DEALME";
            }
                break;
            // Every seat, the local one included, shows its hand face down at normal colour.
            case PlayerStates.BLIND: {
                defaultJoinedState();
                pokerHand.gameObject.SetActive(true);
                pokerHand.setState(PokerHand.HandCardStates.CLOSED, false);
                showPack(false);
                setNormalColor();
                pokerHand.setCardPosition();
                stateText.text = "BLIND";
            }
                break;
            case PlayerStates.OPENCARDS: {

                defaultJoinedState();
                setNormalColor();
                pokerHand.setCardPosition();
                pokerHand.gameObject.SetActive(true);
                // openAnimate comes from setOpenCardsDataPrilador. It is reset to true below, so a
                // "no animation" request applies to one reveal only.
                pokerHand.setState(PokerHand.HandCardStates.OPEN, openAnimate);
                // The reveal sound follows the same animate flag, so a silent restore plays no
                // sound.
                if(openAnimate)
                AudioPlayer.instance.playSound(AudioPlayer.instance.CARDS_REVEALING);

                // The local seat's highlight plays at most once per game, because the flag is
                // cleared only on JOINED.
                if (!getIsCardsAreOpen() && chairNumber == myChairNo && openAnimate) {
                    pokerHand.cardHighLightAnimation(0.4f);
                    setIsCardsAreOpen(true);
                }

                openAnimate = true;

                showPack(false);

                stateText.text = "OPENCARDS";
            }
                break;
            // A joined seat waits in dimmed observer colours with its hand hidden. Its entrance
            // animates only if animatePlayerState is still true.
            case PlayerStates.JOINED: {
                pokerHand.gameObject.SetActive(false);
                showPack(false);
                showScore(true);
                observerColor();
                joinAnimation(this.animatePlayerState);
                setIsCardsAreOpen(false);
                ResetPlayerForNewGame();
                stateText.text = "JOINED";

            }
                break;
            // Clears this chair's all-in bet display on the table before the seat fades out.
            case PlayerStates.LEFT: {
                pokerHand.gameObject.SetActive(false);
                TableContents.instance.BetViewAllInReset(chairNumber);
                showPack(false);
                showScore(false);
                setNormalColor();
                pokerHand.setCardPosition();
                leaveAnimation();
                ResetPlayerForNewGame();
                stateText.text = "LEFT";
            }
                break;
        }
        currentState = state;
        postStateChange();
    }

    /// <summary>
    /// Clears the dealer icon and win flags. The highlight is killed only when the seat was not
    /// folded. Because setState updates the state last, a seat that joins straight after folding
    /// keeps its highlight untouched here.
    /// </summary>
    public void ResetPlayerForNewGame() {

        showDealerIcon(false, false);
        IsUnhandledPotWinner = false;
        AmiAWinner = false;
        Reset_Prilador();
        if (getState() != PlayerStates.FOLD) {
            pokerHand.killHighLightAnimation();
        }
    }

    /// <summary>
    /// Builds two test card strings from a number prefix and a suffix, defaulting to "c". Seat 3
    /// with "h" gives "10h" and "11h". A chair outside 0 to 4 passes an empty list.
    /// </summary>
    public void setCardDummyData(string type) {
        if (type == null || type.Length == 0) {
            type = "c";
        }
        var openCardsData = new List<String>();
        if (chairNumber == 0) {
            openCardsData.Add("1" + type);
            openCardsData.Add("2" + type);
        } else if (chairNumber == 1) {
            openCardsData.Add("4" + type);
            openCardsData.Add("5" + type);
        } else if (chairNumber == 2) {
            openCardsData.Add("7" + type);
            openCardsData.Add("8" + type);
        } else if (chairNumber == 3) {
            openCardsData.Add("10" + type);
            openCardsData.Add("11" + type);
        } else if (chairNumber == 4) {
            openCardsData.Add("12" + type);
            openCardsData.Add("13" + type);
        }
        pokerHand.setOpenCardsData(openCardsData);
    }

    /// <summary>
    /// Moving the helper object to x = 10 over the delay acts as a timer. When it ends, the hand
    /// closes with animation. This needs init to have created dummyGameObject.
    /// </summary>
    void closeOpenCards(float delay) {
        dummyGameObject.transform.DOMoveX(10, delay).OnComplete(() => {
            pokerHand.setState(PokerHand.HandCardStates.CLOSED, true);
        });
    }

    /// <summary>
    /// The particle animator is turned off and on so that its trigger starts from a fresh state.
    /// The 1s scale tween on the stars then serves as a wait before the pot animation. If the stars
    /// are already at scale 1, nothing visible changes.
    /// </summary>
    private void playParticles(PokerMessage.PotWinners potWinners) {

        if (particleAnimation != null) {
            particleAnimation.gameObject.SetActive(false);
            particleAnimation.gameObject.SetActive(true);
            particleAnimation.SetTrigger("startAnim");
        }

        showRayEffect(true, 0f);

        starAnimation.transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.Linear).OnComplete(() => {
            ShowPotAnim_prilador(potWinners);
        });
    }
   
    /// <summary>
    /// Returns null when the particle animator or its object is missing.
    /// </summary>
    CanvasGroup getBubbleParticlesCg() {
        CanvasGroup bubbleParticlesCg = null;
        if (particleAnimation != null && particleAnimation.gameObject != null) {
            bubbleParticlesCg = particleAnimation.gameObject.GetComponent<CanvasGroup>();
        }
        return bubbleParticlesCg;
    }

    /// <summary>
    /// Fades the particle group to alpha 0 over 0.5s, then stops the particles. Nothing here puts
    /// the alpha back up.
    /// </summary>
    public void fadeOutParticles() {
        CanvasGroup bubbleParticlesCg = getBubbleParticlesCg();
        DOTween.To(() => { return bubbleParticlesCg.alpha;
        },
        x => {
             bubbleParticlesCg.alpha = x;
        },
        0, 0.5f).OnComplete(() => {
            stopParticles();
        })
        .SetEase(Ease.Linear);
    }

    /// <summary>
    /// Acts only while the particle object is active, so repeated calls after the ray sequence or a
    /// fade do nothing.
    /// </summary>
    private void stopParticles() {
        if (particleAnimation != null && particleAnimation.gameObject.activeSelf) {
            particleAnimation.SetTrigger("stopAnim");
            particleAnimation.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Greys the images and uses a darker yellow (0.72, 0.76, 0) for the chip text, the same as
    /// observerColor. It then folds the hand and shows the pack badge.
    /// </summary>
    public void packAnimation(bool animate) {

        for (int i = 0; i < itemsTobeDimmedImages.Count; i++) {
            itemsTobeDimmedImages[i].GetComponent<Image>().color = Color.gray;
        }
        for (int j = 0; j < itemsTobeDimmedText.Count; j++) {
            if (j == 0) {
                Color tempColor = new Color();
                tempColor.r = 0.72f;
                tempColor.g = 0.76f;
                tempColor.b = 0f;
                tempColor.a = 1f;
                itemsTobeDimmedText[j].GetComponent<Text>().color = tempColor;
            } else {
                itemsTobeDimmedText[j].GetComponent<Text>().color = Color.gray;
            }
        }

        pokerHand.packAnimation(animate);
        showPack(true);
    }

    /// <summary>
    /// Records that the local seat's reveal highlight has played in this game; JOINED clears it.
    /// </summary>
    private bool isCardsAreOpen = false;
    void setIsCardsAreOpen(bool isCardsOpen) {
        isCardsAreOpen = isCardsOpen;
    }
    bool getIsCardsAreOpen() {
        return isCardsAreOpen;
    }

    /// <summary>
    /// Uses the same dim colours as packAnimation, but leaves the hand and pack badge alone.
    /// </summary>
    public void observerColor() {
        for (int j = 0; j < itemsTobeDimmedImages.Count; j++) {
            itemsTobeDimmedImages[j].GetComponent<Image>().color = Color.gray;
        }
        for (int j = 0; j < itemsTobeDimmedText.Count; j++) {
            if (j == 0) {
                Color tempColor = new Color();
                tempColor.r = 0.72f;
                tempColor.g = 0.76f;
                tempColor.b = 0f;
                tempColor.a = 1f;
                itemsTobeDimmedText[j].GetComponent<Text>().color = tempColor;
            } else {
                itemsTobeDimmedText[j].GetComponent<Text>().color = Color.gray;
            }
        }
    }

    /// <summary>
    /// Restores white images, bright yellow (0.94, 1, 0) chip text and white for the other texts,
    /// and passes the reset on to the hand.
    /// </summary>
    public void setNormalColor() {

        for (int j = 0; j < itemsTobeDimmedImages.Count; j++) {
            itemsTobeDimmedImages[j].GetComponent<Image>().color = Color.white;
        }
        for (int j = 0; j < itemsTobeDimmedText.Count; j++) {
            if (j == 0) {
                Color tempColor = new Color();
                tempColor.r = 0.94f;
                tempColor.g = 1f;
                tempColor.b = 0f;
                tempColor.a = 1f;
                itemsTobeDimmedText[j].GetComponent<Text>().color = tempColor;
            } else {
                itemsTobeDimmedText[j].GetComponent<Text>().color = Color.white;
            }
        }

        pokerHand.setNormalColor();
    }

    /// <summary>
    /// These are kept so that defaultJoinedState can kill them before snapping the seat into place.
    /// </summary>
    Sequence leaveseq;
    Sequence joinseq;
    Sequence joinseq1;

    /// <summary>
    /// Shrinks the background to half size and fades the group out over 0.5s, then deactivates the
    /// object. An inactive seat skips this entirely.
    /// </summary>
    private void leaveAnimation() {
        if (gameObject.activeSelf) {
            leaveseq = DOTween.Sequence();
            leaveseq.Append(profilebg.transform.DOScale(new Vector3(.5f, .5f, 1f), 0.5f).SetEase(Ease.Linear));
            leaveseq.Insert(0, DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 0f, 0.5f).OnComplete(() => {
                gameObject.SetActive(false);
            }).SetEase(Ease.Linear));
        }
    }


    /// <summary>
    /// Asks the dealer object to deactivate this chair's card backs, but only when the profiles
    /// reference and its card dealer both exist.
    /// </summary>
    public void clearCardThrowLayerNew() {
        if (pokerPlayerProfiles != null && pokerPlayerProfiles.cardDealing != null) {
            pokerPlayerProfiles.cardDealing.DeactivateCardBack(chairNumber);
        }
    }

    public void clearCardThrowLayer() {

        if (pokerPlayerProfiles != null && pokerPlayerProfiles.cardDealing != null) {
            pokerPlayerProfiles.cardDealing.DeactivateCardBack(chairNumber);
        }
    }


    /// <summary>
    /// Killing the pending sequences stops their completion callbacks, such as the leave tween's
    /// SetActive(false), from hiding a seat that is now being shown. It then snaps every element to
    /// full scale and opacity.
    /// </summary>
    public void defaultJoinedState() {

        if (joinseq != null)
            joinseq.Kill();

        if (joinseq1 != null)
            joinseq1.Kill();
        if (leaveseq != null)
            leaveseq.Kill();

        gameObject.SetActive(true);
        showScore(true);
        canvasGroup.alpha = 1f;
        profilebg.transform.localScale = new Vector3(1f, 1f);
        scorebg.transform.localScale = new Vector3(1f, 1f);
        ScoreBgCanvasGroup.alpha = 1f;

    }

    /// <summary>
    /// The entrance animates only when animate is true and the seat was inactive. With animate
    /// false, the object is activated first, so the active branch just snaps into place. The
    /// background scales in with a 0.3s fade, and then the score panel pops in over 0.2s.
    /// </summary>
    public void joinAnimation(bool animate) {
        if (!animate)
        {
            gameObject.SetActive(true);
        }
        
        if (gameObject.activeSelf) {
            defaultJoinedState();
        }
        else
        {
            showScore(false);
            gameObject.SetActive(true);
            canvasGroup.alpha = 0f;
            profilebg.transform.localScale = new Vector3(0f, 0f, 1f);

            joinseq = DOTween.Sequence();
            joinseq.Append(profilebg.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.Linear));
            joinseq.Insert(0, DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1f, 0.3f).OnComplete(() => {
                showScore(true);
                // The score panel starts at zero scale and alpha, so its pop-in begins only after
                // the main fade completes.
                CanvasGroup scorebgCanvasGroup = ScoreBgCanvasGroup;
                scorebg.transform.localScale = new Vector3(0f, 0f, 1f);
                scorebgCanvasGroup.alpha = 0f;
                joinseq1 = DOTween.Sequence();
                joinseq1.Append(scorebg.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.Linear));
                joinseq1.Insert(0, DOTween.To(() => scorebgCanvasGroup.alpha, x => scorebgCanvasGroup.alpha = x, 1f, 0.2f)).SetEase(Ease.Linear);
            }).SetEase(Ease.Linear));
        }
    }

    [SerializeField]
    private PokerPlayerProfiles pokerPlayerProfiles;
    /// <summary>
    /// An index from 0 to 4 into CHAIR_POS, PACKPOS, CHECKPOS and CHECKALIGNUPPOS.
    /// </summary>
    public int chairNumber = 0;
    public PokerHand pokerHand;
    public Image scorebg;
    public CanvasGroup ScoreBgCanvasGroup;
    public Image pack;
    public LabelTick playerChips;
    public CanvasGroup canvasGroup;
    /// <summary>
    /// The local player always sits in chair 2. setTurn compares against
    /// GamePlayConstants.MY_SEAT_POS instead.
    /// </summary>
    public static readonly int myChairNo = 2;

    public static float DUMMYVALUE = -1000;

    public bool IsUnhandledPotWinner;
    public TurnTimer turnTimer;

    private int selectingVariationAnimCount;
    private float animCounter;
    private AnimatorStateInfo animatorStateInfo;
    private string selectingVariationBaseStr = "Selecting a Variation";
    private string selectingVariationUpdateStr = "";
    private float animInterval = 0.125f;

    private List<Image> itemsTobeDimmedImages = new List<Image>();
    private List<Text> itemsTobeDimmedText = new List<Text>();
    /// <summary>
    /// The multiplier applied to opponents' sizes, offsets and fonts in init.
    /// </summary>
    private float scalingFactor = 0.9f;
    private bool animatePlayerState = true;

    private long storeWinAmountTemp = 0;
    public long getStoreWinAmountTemp() {
        return storeWinAmountTemp;
    }
    public void setStoreWinAmountTemp(long storeWinAmountTemp) {
        this.storeWinAmountTemp = storeWinAmountTemp;
    }

    private long refundTemp = 0;
    public void setStoreRefundTemp(long refundTemp) {
        this.refundTemp = refundTemp;
    }
    public long getStoreRefundTemp() {
        return refundTemp;
    }

    private GameObject dummyGameObject;

    /// <summary>
    /// One seat position per chair, set on this object in addProfileBG; chair 2's entry sits lowest
    /// on screen.
    /// </summary>
    public static readonly Vector2[] CHAIR_POS = new Vector2[] {
        new Vector2 (297f, 160f),
        new Vector2 (476f, -37f),
        new Vector2 (-3f, -188f),
        new Vector2 (-467f, -37f),
        new Vector2 (-276f, 160f)
    };

    public static readonly Vector2[] STATICBETPOS = new Vector2[] {
        new Vector2 (-111f, -71f),
        new Vector2 (-115f, 57f),
        new Vector2 (140f, 69f),
        new Vector2 (113f, 48f),
        new Vector2 (116f, -77f)
    };

    /// <summary>
    /// The pack badge base position per chair; showPack offsets it when the hand is open.
    /// </summary>
    public static readonly Vector2[] PACKPOS = new Vector2[] {
        new Vector2 (-94f, -29f),
        new Vector2 (-94f, -17f),
        new Vector2 (123f, -14f),
        new Vector2 (93f, -15f),
        new Vector2 (96f, -29f)
    };


    /// <summary>
    /// The values are explicit. currentState starts as LEFT, which is also the state Start enters.
    /// </summary>
    public enum PlayerStates {
        JOINED = 0,
        LEFT = 1,
        OPENCARDS = 2,
        DEALME = 3,
        FOLD = 4,
        BLIND = 5
    }

    PlayerStates currentState = PlayerStates.LEFT;
    public Image profileMask;
    public Text stateText;
    public Animator starAnimation;
    public Animator particleAnimation;

    public Image profilebg;

    public static readonly float PLAYERBETSPEED = 1f;



    public Text playername;
    private long playerID = 0L;

    public long getPlayerID() {
        return playerID;
    }
    public void setPlayerId(long playerID) {
        this.playerID = playerID;
    }

    public GameObject chatgrp;
    public Image chatImg;
    public Text chatText;

    public Image rayeffect;

    public bool ShouldIcallFirst = false;

    public bool AmiAWinner = false;

    public Image dealerIcon;
    public Image playerprofile;
    public Image chip;

    public Image checkGroup;

    [NonSerialized]
    bool isTurn = false;

    private int winTypeIndex;

    private float configTurnTime;

    #region Scorbg
    /// <summary>
    /// Shows the final cards and Gets the winning cards to highlight
    /// </summary>
    /// <param name="WinningCards"> Winning cards to highlight</param> 
    public void HighLightFinalCards(List<string> WinningCards, bool IsReconnected) {
        // The dealer icon is hidden for the final showdown. An empty list skips highlighting but
        // still hides the icon.
        ParentController.showLog("ThisPlayerWinner");
        dealerIcon.gameObject.SetActive(false);
        if (WinningCards.Count != 0) {
            pokerHand.HighLightHandCards(WinningCards, IsReconnected);
        }
    }
#endregion
    /// <summary>
    /// Index 0 is empty, so entries 1 to 6 line up with a one-based index.
    /// </summary>
    private string[] WINTEXTS = new string[]{ "", "Trio", "Pure Run", "Normal Run", "Color", "Pair", "High Card" };

    #region ShowWinning_Star

    /// <summary>
    /// Shows the star animation
    /// </summary>
    /// <param name="potWinners"> List of Pot winner</param> 
    public void ShowWinning_Stars_Prilador( PokerMessage.PotWinners potWinners) {
        
        // Banner animations on the community cards stop first, and the sound depends on whether
        // this is the local seat. The star animator is rebound and re-enabled so that "Mine" plays
        // from the start. It then waits 0.5s, and playParticles adds another 1s before the pot
        // animation.
        PokerGameController.Instance.TableCtrl.getCommunityCards().StopBannerAnimsDeactivate();
        Debug.Log("ShowWinning_Stars_Prilador");

        if (chairNumber != myChairNo) {
            AudioPlayer.instance.playSound(AudioPlayer.instance.OPPONENT_WIN);
        }else
            AudioPlayer.instance.playSound(AudioPlayer.instance.GAME_WIN); 

        starAnimation.Rebind();
        starAnimation.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(true);
        starAnimation.SetTrigger("Mine");

        starAnimation.transform.DOScale (new Vector3 (1, 1, 1), 0.5f).SetEase (Ease.Linear).OnComplete (() => {
            playParticles (potWinners);
        });

    }
    #endregion

    /// <summary>
    /// Reads the count from the chip label, so it reflects what was last set there.
    /// </summary>
    public long getChip() {
        return playerChips.getCurrentChipCount();
    }


    /// <summary>
    /// Like setChips, but it also zeroes the stored win amount.
    /// </summary>
    public void setChip(long chips) {
        playerChips.setTick(chips, true, false);
        setStoreWinAmountTemp(0);
    }

    #region ShowPotAnim
    public void ShowPotAnim_prilador(PokerMessage.PotWinners potWinners) {
        //Terminate all animations on Community Cards
        PokerGameController.Instance.TableCtrl.getCommunityCards().StopBannerAnimsDeactivate();
        // The table controller runs the pot-to-player animation for this seat with the pot amount
        // and no delay.
        PokerGameController.Instance.TableCtrl.showPlayerBetAnimation(PokerTableController.ANIM_TYPE_POT_PLAYER, this, potWinners.potAmount, 0f, potWinners);
    }


    #endregion

    bool noLimitPlayerChanges = false;
    /// <summary>
    /// Sets the win chips.
    /// </summary>
    public void setWinChips() {
        // The flag makes TriggerPotWin fire once per time the flag is set, because it is cleared
        // right after the call.
        if (ShouldIcallFirst) {
            Debug.Log("Set win chips TriggerPotWin called");
            PokerGameController.Instance.TriggerPotWin();
            ShouldIcallFirst = false;
        }
    }

    /// <summary>
    /// Sets the open cards data.
    /// </summary>
    /// <param name="openCardsData">Open cards data.</param>
    public void setOpenCardsData(List<String> openCardsData) {
        pokerHand.setOpenCardsData(openCardsData);
    }

    bool openAnimate = true;
    /// <summary>
    /// Sets the open cards data.
    /// </summary>
    /// <param name="openCardsData">Open cards data.</param>
    public void setOpenCardsDataPrilador(List<String> openCardsData, bool ShouldAnimate) {
        // The flag must be stored before setState, because the OPENCARDS case reads it.
        openAnimate = ShouldAnimate;
        pokerHand.setOpenCardsData(openCardsData);
        setState(PlayerStates.OPENCARDS);
    }


    /// <summary>
    /// Resets the on resume.
    /// </summary>
    public void ResetOnResume() {
        // Hides any chat bubble and lets the hand reset itself after a resume.
        chatgrp.SetActive(false);
        pokerHand.ResetOnResume();
    }



    public void setPlayerName(string playerName) {
        // Names longer than nameLength are cut: "Alexandria" (10 characters) becomes "Alexandri".
        if (playerName.Length > nameLength) {
            playerName = playerName.Substring(0, nameLength);
        }
        playername.text = playerName;
    }

    public int getWinTypeIndex() {
        return winTypeIndex;
    }

    public void setWinTypeIndex(int winTypeIndex) {
        this.winTypeIndex = winTypeIndex;
    }


    public bool isturn() {
        return isTurn;
    }
    /// <summary>
    /// Any running timer animation and audio channel 1 are stopped on every call, so passing false
    /// just ends the turn display. isMyTurn uses MY_SEAT_POS, not myChairNo.
    /// </summary>
    public void setTurn(bool isTurn, float configTurnTime) {
        this.isTurn = isTurn;
        this.configTurnTime = configTurnTime;
        if (turnTimer != null) {
            turnTimer.killAnim();
            AudioPlayer.instance.stopSound(1);
            if (isTurn) {
                bool isMyTurn = (GamePlayConstants.MY_SEAT_POS == chairNumber);
                turnTimer.animateTurn(configTurnTime, 0, isMyTurn);
            }
            
        }
    }

    public void fixTurn(long pausetime) {
        // The remaining time is config minus elapsed minus pause seconds. The milliseconds are
        // divided as integers: 2500 ms counts as 2, so with config 20 and 5 done the result is 13.
        // That 13 also becomes the new configTurnTime.
        this.setTurn(this.isTurn, configTurnTime - (turnTimer.getTimeDone() + (pausetime / 1000)));
    }

    /// <summary>
    /// Null or whitespace hides the bubble. Otherwise CancelInvoke restarts the countdown, so each
    /// new message stays for a full 5s.
    /// </summary>
    public void showChatText(string message) {
        if ((message == null) || (message.Trim().Length == 0)) {
            chatgrp.gameObject.SetActive(false);
        } else {
            chatgrp.gameObject.SetActive(true);
            chatText.text = message;
            CancelInvoke("HideChat");
            Invoke("HideChat", 5);
        }
    }

    void HideChat() {
        chatgrp.gameObject.SetActive(false);
    }

    /// <summary>
    /// When animated, the icon starts at 5x scale and transparent, then shrinks to 1 while fading
    /// in over 0.4s. It then bounces to 1.5 and back in 0.1s steps, 0.6s in all. Without animation
    /// it snaps to full scale and opacity.
    /// </summary>
    public void showDealerIcon(bool value, bool animate) {
        dealerIcon.gameObject.SetActive(value);
        if (animate) {
            dealerIcon.transform.localScale = new Vector3(5f, 5f);
            GamePlayUtils.Instance.setAlpha(dealerIcon, 0f);
            Sequence seq = DOTween.Sequence();
            seq.Append(dealerIcon.transform.DOScale(Vector3.one, 0.4f));
            seq.Join(DOTween.ToAlpha(()=> dealerIcon.color, x=> dealerIcon.color = x, 1f, 0.4f));
            seq.Append(dealerIcon.transform.DOScale(new Vector3(1.5f, 1.5f, 1f), 0.1f));
            seq.Append(dealerIcon.transform.DOScale(Vector3.one, 0.1f));
        } else {
            dealerIcon.transform.localScale = Vector3.one;
            GamePlayUtils.Instance.setAlpha(dealerIcon, 1f);
        }
    }

    /// <summary>
    /// Restores the icon's scale and alpha whether or not it is active, undoing any interrupted
    /// entrance tween.
    /// </summary>
    void dealerResume() {
        dealerIcon.transform.localScale = Vector3.one;
        GamePlayUtils.Instance.setAlpha(dealerIcon, 1f);
    }

    /// <summary>
    /// Sets the player view images.
    /// </summary>
    public void setPlayerImage(bool show, Sprite sprite) {
        // When show is false the sprite is left unchanged.
        playerprofile.gameObject.SetActive(show);
        if (show) {
            playerprofile.sprite = sprite;
        }
    }

    #region PRILADOR
    public void Reset_Prilador() {
    }

    public long getJackPotValue() {
        return jackPotValue;
    }

    public void setJackPotValue(long jackPotValue) {
        this.jackPotValue = jackPotValue;
    }

    private long jackPotValue = 0;
    /// <summary>
    /// The maximum number of characters that setPlayerName keeps.
    /// </summary>
    private readonly int nameLength = 9;
    BetView betView;

    //----------------------------------------------------------------------------------- util

    private readonly string CLASSNAME = "PlayerView";
    /// <summary>
    /// Prefixes the message with a millisecond timestamp and the class label.
    /// </summary>
    void showLog(string msg) {
        Debug.Log(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }

    #endregion

    /// <summary>
    /// All the No Limitr realted Containers are set in Player View
    /// </summary>
    public void setNoLimitRelated() {
        // Opponent seats hide their score panel, and the flag records the change; the local seat
        // is left as it is.
        if (chairNumber != myChairNo) {
            noLimitPlayerChanges = true;
            showScore(false);
        }
    }

    /// <summary>
    /// Check badge positions per chair; CHECKALIGNUPPOS is the raised variant.
    /// </summary>
    private Vector3[] CHECKPOS = new[]{
        new Vector3(-119f,-133f),
        new Vector3(-115f,-116f),
        new Vector3(-135f,35f),
        new Vector3(104f,-116f),
        new Vector3(30f,-133f)
    };

    private Vector3[] CHECKALIGNUPPOS = new[]{
       new Vector3(-110f,-123f),
       new Vector3(-167f,-72),
       new Vector3(-124f,81f),
       new Vector3(104f,67f),
       new Vector3(40f,-129f)
   };

    /// <summary>
    /// Show Check for a perticular seat
    /// </summary>
    /// <param name="isVisible">If set to <c>true</c> is visible.</param>
    public void showCheckLable(bool isVisible, bool isCheckUpAlign = false) {
        // Positions are set even while hidden, so the next show appears in the right place.
        checkGroup.gameObject.SetActive(isVisible);

        if (isCheckUpAlign) {
            checkGroup.transform.localPosition = CHECKALIGNUPPOS[chairNumber];
        } else {
            checkGroup.transform.localPosition = CHECKPOS[chairNumber];
        }
    }

    public BetView getBetView() {
        return betView;
    }

    public void setBetView(BetView betView) {
        this.betView = betView;
    }

    /// <summary>
    /// Restores the view once the user reconnects.
    /// </summary>
    public void resume() {
        // LEFT and JOINED are rebuilt through setState, JOINED without its entrance animation.
        // DEALME and BLIND only snap their scales and alpha back. OPENCARDS restores only the
        // background scale, and FOLD changes nothing besides the dealer icon.
        if (getState() == PlayerStates.LEFT) {
            setState(PlayerStates.LEFT);
        } else if (getState() == PlayerStates.JOINED) {
            playerStateAnimate(false);
            setState(PlayerStates.JOINED);
        } else if (getState() == PlayerStates.DEALME) {
            canvasGroup.alpha = 1f;
            profilebg.transform.localScale = new Vector3(1f, 1f, 1f);
            scorebg.transform.localScale = new Vector3(1f, 1f, 1f);
            ScoreBgCanvasGroup.alpha = 1f;
        } else if (getState() == PlayerStates.BLIND) {
            canvasGroup.alpha = 1f;
            profilebg.transform.localScale = new Vector3(1f, 1f, 1f);
            scorebg.transform.localScale = new Vector3(1f, 1f, 1f);
            ScoreBgCanvasGroup.alpha = 1f;
        } else if (getState() == PlayerStates.OPENCARDS) {
            profilebg.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        dealerResume();
    }
}
