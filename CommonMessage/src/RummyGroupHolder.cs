/*
 * Places a coloured holder bar under each group of hand cards, drawing views from
 * RummyGroupHolderPrefab's static pool, which is filled by the eight prefab copies made in Awake.
 * init must run before groupCreation, because createCardGroupViews reads the model that init
 * stores. groupCreation either slides every holder down, rebuilds the layout and raises the
 * holders one by one before turning card touches back on, or it rebuilds the layout and snaps the
 * holders straight into place.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RummyGroupHolder : MonoBehaviour
{
    private RummyHandCardsModel model;

    void Awake()
    {
        GameObject prefab = GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/RummyGroupHolder", false);

        // Each copy adds itself to the pool in its own Awake, so these copies are what spawn hands
        // out.
        for (int i = 0; i < 8; i++)
        {
            GameObject obj = Instantiate(prefab);
            obj.transform.SetParent(transform.transform, false);
            obj.name = "RummyGroupHolder" + i;
        }
    }

    void Start()
    {
        transform.localPosition = new Vector3(0, GameData.BOTTOM_END);
    }

    public void init()
    {
        model = RummyHandCardsModel.Instance;
    }

    public void groupCreation(bool animate)
    {
        if (animate)
        {
            float duration = GamePlayUtils.Instance.hasChildren(gameObject) ? 0.1f : 1;
            float openDuration = 0.2f;
            Sequence seq = DOTween.Sequence();
            foreach (Transform child in gameObject.transform)
            {
                // Join runs all the drops at once. Moving by 1.01 times the child's own height
                // puts it just past its height below its resting line.
                seq.Join(child.DOLocalMoveY(-child.GetComponent<RectTransform>().rect.height * 1.01f, duration, true).SetEase(Ease.OutQuad));
            }
            seq.OnComplete(() =>
            {
                createCardGroupViews();
                
                Sequence seq2 = DOTween.Sequence();
                foreach (Transform child in gameObject.transform)
                {
                    if (child != null)
                    {
                        // Append makes the holders rise one after another, 0.2 s each. Card
                        // touches come back on only after the last holder has risen.
                        seq2.Append(child.DOLocalMoveY(0, openDuration, true).SetEase(Ease.OutQuad));
                    }
                }
                seq2.AppendCallback(() =>
                {
                    RummyHandCards.Instance.cardsTouchEnabled = true;
                    blinkHolders();
                });
            });
        }
        else
        {
            createCardGroupViews();
            
            foreach (Transform child in gameObject.transform)
            {
                Vector3 position = child.localPosition;
                position.y = 0;
                child.localPosition = position;
            }
            blinkHolders();
        }
    }

    private void createCardGroupViews()
    {
        int cardCount = 0;
        float cardGap = model.getCardGap();

        int size = model.getHandCards().Count;
        int index = 0;

        float startX = RummyGameData.CARD_START_X + RummyGameData.Instance.cardWidth * 0.04f;

        RummyGroupHolderPrefab.deactiveAll();

        int groupIndex = 1;
        foreach (List<RummySingleCard> list in model.getHandCards())
        {
            bool isValid = model.isValidSet(index);

            int gap = 3;

            bool leftScreenEdge = index == 0;
            bool rightScreenEdge = index == size - 1;

            // The first and last groups stretch to the screen edges. An inner span starts at the
            // left edge of its first card. Example: with cardGap 50, cardCount 3 and a group of 4,
            // the span runs from base + 150 to base + 350, where base is startX - 3 - cardWidth/2,
            // so the width is 200, the group size times cardGap.
            float cstartX = leftScreenEdge ? GameData.LEFT_END : startX - gap + cardCount * cardGap - RummyGameData.Instance.cardWidth / 2;
            float cendX = rightScreenEdge ? GameData.RIGHT_END : startX - gap - RummyGameData.Instance.cardWidth / 2 + (cardCount + list.Count) * cardGap;

            // index and cardCount advance only when spawn returned a view.
            if (createGroupHolder(isValid, cstartX, cendX, leftScreenEdge, rightScreenEdge))
            {
                index++;
                cardCount += list.Count;
                groupIndex++;
            }
        }
    }

    private void blinkHolders()
    {
    }

    private bool createGroupHolder(bool isValidSet, float startX, float endX, bool leftScreenEdge, bool rightScreenEdge)
    {
        Vector3 position = new Vector3(startX, 0);
        float width = endX - startX;
        RummyGroupHolderPrefab view = RummyGroupHolderPrefab.spawn(isValidSet, position, width, leftScreenEdge, rightScreenEdge);
        return view != null;
    }

    public void clearEverything()
    {
        RummyGroupHolderPrefab.deactiveAll();
    }

}
